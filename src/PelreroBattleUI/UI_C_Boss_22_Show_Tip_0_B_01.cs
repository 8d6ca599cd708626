/*
 * Binds a component with three nested child components and one transition. Each is read by
 * position after base construction has filled the child and transition lists.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Show_Tip_0_B_01 : FairyGUI.GComponent
	{
		public UI_C_Boss_22_Tip_0_B_01_M0 m_n16;
		public UI_C_Boss_22_Tip_0_B_01_M1 m_n17;
		public UI_C_Boss_22_Tip_0_B_01_M2 m_n20;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb20r";

		public static UI_C_Boss_22_Show_Tip_0_B_01 CreateInstance()
		{
			return (UI_C_Boss_22_Show_Tip_0_B_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Show_Tip_0_B_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices 0 to 2 must hold the three child types in exactly this order. A mismatch
			// makes the explicit cast throw InvalidCastException.
			m_n16 = (UI_C_Boss_22_Tip_0_B_01_M0)GetChildAt(0);
			m_n17 = (UI_C_Boss_22_Tip_0_B_01_M1)GetChildAt(1);
			m_n20 = (UI_C_Boss_22_Tip_0_B_01_M2)GetChildAt(2);
			m_Idle = GetTransitionAt(0);
		}
	}
}
