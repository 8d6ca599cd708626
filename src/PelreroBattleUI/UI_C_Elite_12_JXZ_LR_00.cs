/*
 * Wraps C_Elite_12_JXZ_LR_00, the first child of JXZ_L, and caches its one JXZ_LR_01 child and six
 * transitions by position.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXZ_LR_00 : FairyGUI.GComponent
	{
		public UI_C_Elite_12_JXZ_LR_01 m_12_JXZ_R_R;
		public FairyGUI.Transition m_R_Show;
		public FairyGUI.Transition m_L_Show;
		public FairyGUI.Transition m_L_Idle;
		public FairyGUI.Transition m_R_Idle;
		public FairyGUI.Transition m_L_Start;
		public FairyGUI.Transition m_t5;
		public const string URL = "ui://rkteh6xhnhw2b2fj";

		public static UI_C_Elite_12_JXZ_LR_00 CreateInstance()
		{
			return (UI_C_Elite_12_JXZ_LR_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXZ_LR_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_12_JXZ_R_R = (UI_C_Elite_12_JXZ_LR_01)GetChildAt(0);
			// Unlike JXZ_L, the order starts with R_Show before L_Show. The sixth transition, at
			// index 5, is bound as m_t5, and there is no R_Start field.
			m_R_Show = GetTransitionAt(0);
			m_L_Show = GetTransitionAt(1);
			m_L_Idle = GetTransitionAt(2);
			m_R_Idle = GetTransitionAt(3);
			m_L_Start = GetTransitionAt(4);
			m_t5 = GetTransitionAt(5);
		}
	}
}
