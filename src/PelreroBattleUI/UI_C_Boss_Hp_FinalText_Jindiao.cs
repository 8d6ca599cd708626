/*
 * Binds a component with a single nested UI_C_Boss_Hp_FinalText_Jindiao_00 child and Show and Idle
 * transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_Hp_FinalText_Jindiao : GComponent
	{
		public UI_C_Boss_Hp_FinalText_Jindiao_00 m_n8;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhp9slb24z";

		public static UI_C_Boss_Hp_FinalText_Jindiao CreateInstance()
		{
			return (UI_C_Boss_Hp_FinalText_Jindiao)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_Jindiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 must be created as UI_C_Boss_Hp_FinalText_Jindiao_00, which in turn binds
			// its own children.
			m_n8 = (UI_C_Boss_Hp_FinalText_Jindiao_00)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
