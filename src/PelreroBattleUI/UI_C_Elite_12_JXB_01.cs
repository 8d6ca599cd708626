/*
 * Wraps C_Elite_12_JXB_01, the first child of JXB. It holds four images and one nested JXB_02
 * component at child index 3, plus six L and R transitions in the same order JXB uses.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXB_01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n15;
		public FairyGUI.GImage m_n24;
		public FairyGUI.GImage m_n25;
		public UI_C_Elite_12_JXB_02 m_n17;
		public FairyGUI.GImage m_n26;
		public FairyGUI.Transition m_L_Show;
		public FairyGUI.Transition m_R_Show;
		public FairyGUI.Transition m_L_Idle;
		public FairyGUI.Transition m_R_Idle;
		public FairyGUI.Transition m_L_Start;
		public FairyGUI.Transition m_R_Start;
		public const string URL = "ui://rkteh6xhixq0b2ey";

		public static UI_C_Elite_12_JXB_01 CreateInstance()
		{
			return (UI_C_Elite_12_JXB_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXB_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n15 = (FairyGUI.GImage)GetChildAt(0);
			m_n24 = (FairyGUI.GImage)GetChildAt(1);
			m_n25 = (FairyGUI.GImage)GetChildAt(2);
			// The nested JXB_02 sits between images, so only index 3 may hold that type. Its own
			// transitions are separate objects from the six cached here.
			m_n17 = (UI_C_Elite_12_JXB_02)GetChildAt(3);
			m_n26 = (FairyGUI.GImage)GetChildAt(4);
			m_L_Show = GetTransitionAt(0);
			m_R_Show = GetTransitionAt(1);
			m_L_Idle = GetTransitionAt(2);
			m_R_Idle = GetTransitionAt(3);
			m_L_Start = GetTransitionAt(4);
			m_R_Start = GetTransitionAt(5);
		}
	}
}
