/*
 * Wraps C_Elite_11_Show_XianShiQi, which has two images, a text field and Show and Idle
 * transitions, all taken by position after the base build.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_XianShiQi : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n23;
		public FairyGUI.GImage m_n26;
		public FairyGUI.GTextField m_Text_HP;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2je";

		public static UI_C_Elite_11_Show_XianShiQi CreateInstance()
		{
			return (UI_C_Elite_11_Show_XianShiQi)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_XianShiQi");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n23 = (FairyGUI.GImage)GetChildAt(0);
			m_n26 = (FairyGUI.GImage)GetChildAt(1);
			// m_Text_HP is the one GTextField child here; the cast throws InvalidCastException if
			// child 2 is built as any other kind of object.
			m_Text_HP = (FairyGUI.GTextField)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
