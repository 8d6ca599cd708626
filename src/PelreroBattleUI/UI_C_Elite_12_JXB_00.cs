/*
 * Wraps C_Elite_12_JXB_00, the second child of JXB. It has five images and three transitions named
 * Start_A, Start_B and Idle_A instead of a Show and Idle pair.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXB_00 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n16;
		public FairyGUI.GImage m_JXB_03;
		public FairyGUI.GImage m_JXB_02;
		public FairyGUI.GImage m_JXB_01;
		public FairyGUI.GImage m_JXB_00;
		public FairyGUI.Transition m_Start_A;
		public FairyGUI.Transition m_Start_B;
		public FairyGUI.Transition m_Idle_A;
		public const string URL = "ui://rkteh6xhixq0b2f0";

		public static UI_C_Elite_12_JXB_00 CreateInstance()
		{
			return (UI_C_Elite_12_JXB_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXB_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n16 = (FairyGUI.GImage)GetChildAt(0);
			// The JXB_03 to JXB_00 images are indexed 1 to 4 in descending name order, so m_JXB_03
			// is child 1 and m_JXB_00 is child 4.
			m_JXB_03 = (FairyGUI.GImage)GetChildAt(1);
			m_JXB_02 = (FairyGUI.GImage)GetChildAt(2);
			m_JXB_01 = (FairyGUI.GImage)GetChildAt(3);
			m_JXB_00 = (FairyGUI.GImage)GetChildAt(4);
			m_Start_A = GetTransitionAt(0);
			m_Start_B = GetTransitionAt(1);
			m_Idle_A = GetTransitionAt(2);
		}
	}
}
