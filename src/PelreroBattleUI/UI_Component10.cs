/*
 * Wraps Component10 from the PelreroBattleUI package. It binds child 0 as a
 * UI_C_Boss_Hp_FinalText_Jindiao_R and transitions 0 to 4 as the five idle fields, in the order
 * AB00, A, AB01, B, BA.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component10 : GComponent
	{
		public UI_C_Boss_Hp_FinalText_Jindiao_R m_n15;
		public Transition m_Idle_AB00;
		public Transition m_Idle_A;
		public Transition m_Idle_AB01;
		public Transition m_Idle_B;
		public Transition m_Idle_BA;
		public const string URL = "ui://rkteh6xhp9slb24r";

		public static UI_Component10 CreateInstance()
		{
			return (UI_Component10)UIPackage.CreateObject("PelreroBattleUI", "Component10");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n15 = (UI_C_Boss_Hp_FinalText_Jindiao_R)GetChildAt(0);
			m_Idle_AB00 = GetTransitionAt(0);
			m_Idle_A = GetTransitionAt(1);
			m_Idle_AB01 = GetTransitionAt(2);
			m_Idle_B = GetTransitionAt(3);
			m_Idle_BA = GetTransitionAt(4);
		}
	}
}
