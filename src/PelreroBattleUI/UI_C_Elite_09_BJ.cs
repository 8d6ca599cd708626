/*
 * Exposes two UI_Component27 children and two transitions of the Elite 09 background component,
 * bound by index after the base class builds them.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_09_BJ : FairyGUI.GComponent
	{
		public UI_Component27 m_n15;
		public UI_Component27 m_n28;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2ee";

		public static UI_C_Elite_09_BJ CreateInstance()
		{
			return (UI_C_Elite_09_BJ)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_BJ");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Both children share one class, so they differ only by position, 0 and 1.
			m_n15 = (UI_Component27)base.GetChildAt(0);
			m_n28 = (UI_Component27)base.GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
