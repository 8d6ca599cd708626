/*
 * Binds a component with six child components, three named L and three named R, plus one idle
 * transition. The six children are typed wrappers, each with its own images and transition.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Tip_0_B_01_M2 : FairyGUI.GComponent
	{
		public UI_C_Boss_22_Tip_0_B_01_M2_L1 m_n22;
		public UI_C_Boss_22_Tip_0_B_01_M2_L2 m_n23;
		public UI_C_Boss_22_Tip_0_B_01_M2_L3 m_n24;
		public UI_C_Boss_22_Tip_0_B_01_M2_R3 m_n25;
		public UI_C_Boss_22_Tip_0_B_01_M2_R1 m_n26;
		public UI_C_Boss_22_Tip_0_B_01_M2_R2 m_n27;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb20v";

		public static UI_C_Boss_22_Tip_0_B_01_M2 CreateInstance()
		{
			return (UI_C_Boss_22_Tip_0_B_01_M2)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Tip_0_B_01_M2");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The child order does not follow the field names. Indices 0 to 2 are L1, L2 and L3.
			// Index 3 is R3, and R1 and R2 follow at indices 4 and 5.
			m_n22 = (UI_C_Boss_22_Tip_0_B_01_M2_L1)GetChildAt(0);
			m_n23 = (UI_C_Boss_22_Tip_0_B_01_M2_L2)GetChildAt(1);
			m_n24 = (UI_C_Boss_22_Tip_0_B_01_M2_L3)GetChildAt(2);
			m_n25 = (UI_C_Boss_22_Tip_0_B_01_M2_R3)GetChildAt(3);
			m_n26 = (UI_C_Boss_22_Tip_0_B_01_M2_R1)GetChildAt(4);
			m_n27 = (UI_C_Boss_22_Tip_0_B_01_M2_R2)GetChildAt(5);
			// This transition belongs to this component only. Each of the six children exposes its
			// own separate idle transition.
			m_Idle = GetTransitionAt(0);
		}
	}
}
