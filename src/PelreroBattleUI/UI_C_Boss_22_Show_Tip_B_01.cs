/*
 * Binds a component with six child components in two groups of three, named R and L, plus one idle
 * transition. All are looked up by position after base construction.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Show_Tip_B_01 : FairyGUI.GComponent
	{
		public UI_Tip_B_R00_00 m_Tip0_R00;
		public UI_Tip_B_R01 m_Tip0_R01;
		public UI_Tip_B_R02_00 m_Tip0_R02;
		public UI_Tip_B_L00_00 m_Tip0_L00;
		public UI_Tip_B_L01 m_Tip0_L01;
		public UI_Tip_B_L02_00 m_Tip0_L02;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb20f";

		public static UI_C_Boss_22_Show_Tip_B_01 CreateInstance()
		{
			return (UI_C_Boss_22_Show_Tip_B_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Show_Tip_B_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The R group fills indices 0 to 2 and the L group fills indices 3 to 5. The field
			// order must match the child order exactly, or a cast throws.
			m_Tip0_R00 = (UI_Tip_B_R00_00)GetChildAt(0);
			m_Tip0_R01 = (UI_Tip_B_R01)GetChildAt(1);
			m_Tip0_R02 = (UI_Tip_B_R02_00)GetChildAt(2);
			m_Tip0_L00 = (UI_Tip_B_L00_00)GetChildAt(3);
			m_Tip0_L01 = (UI_Tip_B_L01)GetChildAt(4);
			m_Tip0_L02 = (UI_Tip_B_L02_00)GetChildAt(5);
			// There is a single transition, so index 0 is the only valid transition index here.
			m_Idle = GetTransitionAt(0);
		}
	}
}
