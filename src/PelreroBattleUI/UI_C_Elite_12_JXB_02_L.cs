/*
 * Wraps C_Elite_12_JXB_02_L, the second child of JXB_02. It has three images and three transitions
 * named as A and B variants instead of L and R.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXB_02_L : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n14;
		public FairyGUI.GImage m_n20;
		public FairyGUI.GImage m_n21;
		public FairyGUI.Transition m_Idle_A;
		public FairyGUI.Transition m_Start_B;
		public FairyGUI.Transition m_Start_A;
		public const string URL = "ui://rkteh6xhtpf5b2fm";

		public static UI_C_Elite_12_JXB_02_L CreateInstance()
		{
			return (UI_C_Elite_12_JXB_02_L)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXB_02_L");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n14 = (FairyGUI.GImage)GetChildAt(0);
			m_n20 = (FairyGUI.GImage)GetChildAt(1);
			m_n21 = (FairyGUI.GImage)GetChildAt(2);
			// The order is Idle_A 0, Start_B 1, Start_A 2, which differs from JXB_00's order of
			// Start_A, Start_B, Idle_A even though the names match.
			m_Idle_A = GetTransitionAt(0);
			m_Start_B = GetTransitionAt(1);
			m_Start_A = GetTransitionAt(2);
		}
	}
}
