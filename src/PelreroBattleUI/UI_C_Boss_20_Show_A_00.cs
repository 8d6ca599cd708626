/*
 * Types the A_00 part: three body images named left, right and middle, a nested A_01 component,
 * two more images and one Idle transition.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_Show_A_00: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_Idle_Body_L;
		public FairyGUI.GImage m_Idle_Body_R;
		public FairyGUI.GImage m_Idle_Body_M;
		public UI_C_Boss_20_Show_A_01 m_n15;
		public FairyGUI.GImage m_n36;
		public FairyGUI.GImage m_n37;
		public FairyGUI.Transition m_Idle;
		public new const string URL = "ui://rkteh6xhv0t6b1z8";

		public static UI_C_Boss_20_Show_A_00 CreateInstance()
		{
			return (UI_C_Boss_20_Show_A_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_Show_A_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The named body images take the first three indices, so reordering them in the
			// package changes which image each name points to.
			m_Idle_Body_L = (FairyGUI.GImage)GetChildAt(0);
			m_Idle_Body_R = (FairyGUI.GImage)GetChildAt(1);
			m_Idle_Body_M = (FairyGUI.GImage)GetChildAt(2);
			m_n15 = (UI_C_Boss_20_Show_A_01)GetChildAt(3);
			m_n36 = (FairyGUI.GImage)GetChildAt(4);
			m_n37 = (FairyGUI.GImage)GetChildAt(5);
			m_Idle = GetTransitionAt(0);
		}
	}
}
