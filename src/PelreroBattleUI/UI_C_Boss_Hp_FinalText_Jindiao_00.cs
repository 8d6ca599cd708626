/*
 * Binds a component holding one UI_C_Boss_Hp_FinalText_Jindiao_M and two other custom components,
 * plus Walk and Idle transitions. This is the middle level between UI_C_Boss_Hp_FinalText_Jindiao
 * and UI_C_Boss_Hp_FinalText_Jindiao_M.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_Hp_FinalText_Jindiao_00 : GComponent
	{
		public UI_C_Boss_Hp_FinalText_Jindiao_M m_n8;
		public UI_Component10 m_n15;
		public UI_Component11 m_n16;
		public Transition m_Walk;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhp9slb250";

		public static UI_C_Boss_Hp_FinalText_Jindiao_00 CreateInstance()
		{
			return (UI_C_Boss_Hp_FinalText_Jindiao_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_Jindiao_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n8 = (UI_C_Boss_Hp_FinalText_Jindiao_M)GetChildAt(0);
			// Children 1 and 2 must be UI_Component10 and UI_Component11 in that order. Swapping
			// them throws on the first cast.
			m_n15 = (UI_Component10)GetChildAt(1);
			m_n16 = (UI_Component11)GetChildAt(2);
			m_Walk = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
