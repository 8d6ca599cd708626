/*
 * Types the boss show component, which nests a show part, an idle part and two A parts among three
 * plain images, and exposes its Show and Idle transitions. Fields are set by child order, so the
 * package layout decides what each one holds.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_Show: FairyGUI.GComponent
	{
		public UI_C_Boss_20_Show_B_Show m_n14;
		public UI_C_Boss_20_Show_B_Idle_00 m_n38;
		public FairyGUI.GImage m_n13;
		public FairyGUI.GImage m_n25;
		public FairyGUI.GImage m_n26;
		public UI_C_Boss_20_Show_A_01 m_n37;
		public UI_C_Boss_20_Show_A_00 m_n36;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public new const string URL = "ui://rkteh6xhg6p599";

		public static UI_C_Boss_20_Show CreateInstance()
		{
			return (UI_C_Boss_20_Show)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_Show");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n14 = (UI_C_Boss_20_Show_B_Show)GetChildAt(0);
			m_n38 = (UI_C_Boss_20_Show_B_Idle_00)GetChildAt(1);
			m_n13 = (FairyGUI.GImage)GetChildAt(2);
			m_n25 = (FairyGUI.GImage)GetChildAt(3);
			m_n26 = (FairyGUI.GImage)GetChildAt(4);
			// A_01 comes before A_00 in the child order, at index 5 and index 6.
			m_n37 = (UI_C_Boss_20_Show_A_01)GetChildAt(5);
			m_n36 = (UI_C_Boss_20_Show_A_00)GetChildAt(6);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
