/*
 * Wraps C_Elite_12_JXB, which holds a JXB_01 child at index 0 and a JXB_00 child at index 1. It
 * also has six transitions in L and R pairs for Show, Idle and Start.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXB : FairyGUI.GComponent
	{
		public UI_C_Elite_12_JXB_01 m_n15;
		public UI_C_Elite_12_JXB_00 m_n16;
		public FairyGUI.Transition m_L_Show;
		public FairyGUI.Transition m_R_Show;
		public FairyGUI.Transition m_L_Idle;
		public FairyGUI.Transition m_R_Idle;
		public FairyGUI.Transition m_L_Start;
		public FairyGUI.Transition m_R_Start;
		public const string URL = "ui://rkteh6xhnxrvp1";

		public static UI_C_Elite_12_JXB CreateInstance()
		{
			return (UI_C_Elite_12_JXB)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXB");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n15 = (UI_C_Elite_12_JXB_01)GetChildAt(0);
			m_n16 = (UI_C_Elite_12_JXB_00)GetChildAt(1);
			// The order here is L_Show, R_Show, L_Idle, R_Idle, L_Start, R_Start at indexes 0 to
			// 5. JXB_02 uses a different order, so indexes cannot be copied between these classes.
			m_L_Show = GetTransitionAt(0);
			m_R_Show = GetTransitionAt(1);
			m_L_Idle = GetTransitionAt(2);
			m_R_Idle = GetTransitionAt(3);
			m_L_Start = GetTransitionAt(4);
			m_R_Start = GetTransitionAt(5);
		}
	}
}
