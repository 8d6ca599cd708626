/*
 * Wraps C_Elite_11_Show_Hand1. It caches its first child as an image, its second as a nested Hand2
 * component, and its transitions 0 and 1 as Show and Idle.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand1 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n18;
		public UI_C_Elite_11_Show_Hand2 m_n5;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2j8";

		public static UI_C_Elite_11_Show_Hand1 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand1)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n18 = (FairyGUI.GImage)GetChildAt(0);
			m_n5 = (UI_C_Elite_11_Show_Hand2)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
