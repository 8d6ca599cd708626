/*
 * Wraps C_Elite_12_JXZ_L, caching a JXZ_LR_00 child at index 0 and a JXZ_M child at index 1. Its
 * six transitions follow the same L and R order of Show, Idle and Start that JXB uses.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXZ_L : FairyGUI.GComponent
	{
		public UI_C_Elite_12_JXZ_LR_00 m_n38;
		public UI_C_Elite_12_JXZ_M m_n35;
		public FairyGUI.Transition m_L_Show;
		public FairyGUI.Transition m_R_Show;
		public FairyGUI.Transition m_L_Idle;
		public FairyGUI.Transition m_R_Idle;
		public FairyGUI.Transition m_L_Start;
		public FairyGUI.Transition m_R_Start;
		public const string URL = "ui://rkteh6xhnxrvp0";

		public static UI_C_Elite_12_JXZ_L CreateInstance()
		{
			return (UI_C_Elite_12_JXZ_L)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXZ_L");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n38 = (UI_C_Elite_12_JXZ_LR_00)GetChildAt(0);
			// The second child must be built as a JXZ_M, or the cast throws InvalidCastException.
			m_n35 = (UI_C_Elite_12_JXZ_M)GetChildAt(1);
			m_L_Show = GetTransitionAt(0);
			m_R_Show = GetTransitionAt(1);
			m_L_Idle = GetTransitionAt(2);
			m_R_Idle = GetTransitionAt(3);
			m_L_Start = GetTransitionAt(4);
			m_R_Start = GetTransitionAt(5);
		}
	}
}
