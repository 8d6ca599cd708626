/*
 * Binds a component holding one nested child component and one transition. Both are read by index
 * once the base construction has built them.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Show_Tip_0_B : FairyGUI.GComponent
	{
		public UI_C_Boss_22_Show_Tip_0_B_00 m_n16;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb20q";

		public static UI_C_Boss_22_Show_Tip_0_B CreateInstance()
		{
			return (UI_C_Boss_22_Show_Tip_0_B)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Show_Tip_0_B");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// This call must come first, because it creates the children and transitions that the
			// lookups below read.
			base.ConstructFromXML(xml);

			m_n16 = (UI_C_Boss_22_Show_Tip_0_B_00)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
