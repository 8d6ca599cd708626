/*
 * Wraps C_Elite_12_JXB_02, nested in JXB_01, and caches a JXB_03 child, a JXB_02_L child and six L
 * and R transitions.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXB_02 : FairyGUI.GComponent
	{
		public UI_C_Elite_12_JXB_03 m_n17;
		public UI_C_Elite_12_JXB_02_L m_n14;
		public FairyGUI.Transition m_L_Idle;
		public FairyGUI.Transition m_R_Idle;
		public FairyGUI.Transition m_L_Show;
		public FairyGUI.Transition m_R_Show;
		public FairyGUI.Transition m_L_Start;
		public FairyGUI.Transition m_R_Start;
		public const string URL = "ui://rkteh6xhixq0b2ex";

		public static UI_C_Elite_12_JXB_02 CreateInstance()
		{
			return (UI_C_Elite_12_JXB_02)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXB_02");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n17 = (UI_C_Elite_12_JXB_03)GetChildAt(0);
			m_n14 = (UI_C_Elite_12_JXB_02_L)GetChildAt(1);
			// Here Idle comes first: L_Idle and R_Idle are indexes 0 and 1, Show is 2 and 3, and
			// Start is 4 and 5. This differs from the Show-first order of JXB and JXB_01.
			m_L_Idle = GetTransitionAt(0);
			m_R_Idle = GetTransitionAt(1);
			m_L_Show = GetTransitionAt(2);
			m_R_Show = GetTransitionAt(3);
			m_L_Start = GetTransitionAt(4);
			m_R_Start = GetTransitionAt(5);
		}
	}
}
