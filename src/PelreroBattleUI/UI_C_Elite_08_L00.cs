/*
 * Binds a PelreroBattleUI package component, exposing its nested UI_C_Elite_08_L01 child and five
 * transitions as fields after the base class builds them from XML.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_08_L00 : FairyGUI.GComponent
	{
		public UI_C_Elite_08_L01 m_n19;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_1F;
		public FairyGUI.Transition m_2F;
		public FairyGUI.Transition m_3F;
		public const string URL = "ui://rkteh6xhphifb2ax";

		public static UI_C_Elite_08_L00 CreateInstance()
		{
			// The cast throws if the package item named here is not registered as this class.
			return (UI_C_Elite_08_L00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_08_L00");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n19 = (UI_C_Elite_08_L01)base.GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_1F = GetTransitionAt(2);
			m_2F = GetTransitionAt(3);
			m_3F = GetTransitionAt(4);
		}
	}
}
