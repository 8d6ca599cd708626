/*
 * Binds a container of two UI_C_Boss_Hp_FinalText_B_Dengdai_1 instances and two transitions. Each
 * nested instance carries its own image and twenty-two sub-parts.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_Hp_FinalText_B_Dengdai_0 : GComponent
	{
		public UI_C_Boss_Hp_FinalText_B_Dengdai_1 m_n71;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_1 m_n72;
		public Transition m_Idle;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhp9slb24w";

		public static UI_C_Boss_Hp_FinalText_B_Dengdai_0 CreateInstance()
		{
			return (UI_C_Boss_Hp_FinalText_B_Dengdai_0)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_B_Dengdai_0");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n71 = (UI_C_Boss_Hp_FinalText_B_Dengdai_1)GetChildAt(0);
			m_n72 = (UI_C_Boss_Hp_FinalText_B_Dengdai_1)GetChildAt(1);
			// Unlike most components here, m_Idle is transition 0 and m_Show is transition 1.
			// Copying the usual Show-first order would swap the two animations.
			m_Idle = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
	}
}
