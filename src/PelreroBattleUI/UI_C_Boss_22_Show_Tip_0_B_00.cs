/*
 * Binds a component with one nested child component and one idle transition. Both are read by
 * position after base construction.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Show_Tip_0_B_00 : FairyGUI.GComponent
	{
		public UI_C_Boss_22_Show_Tip_0_B_01 m_n16;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb20s";

		public static UI_C_Boss_22_Show_Tip_0_B_00 CreateInstance()
		{
			// The cast succeeds only if this type is registered as the extension for the package
			// item. Otherwise it throws.
			return (UI_C_Boss_22_Show_Tip_0_B_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Show_Tip_0_B_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n16 = (UI_C_Boss_22_Show_Tip_0_B_01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
