/*
 * Binds a container holding two instances of UI_C_Boss_FinalText_B_Caibao_01 and three
 * transitions. Each nested instance keeps its own images and transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_FinalText_B_Caibao_00 : GComponent
	{
		public UI_C_Boss_FinalText_B_Caibao_01 m_n21;
		public UI_C_Boss_FinalText_B_Caibao_01 m_n39;
		public Transition m_Show;
		public Transition m_Idle_Start;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhp9slb24t";

		public static UI_C_Boss_FinalText_B_Caibao_00 CreateInstance()
		{
			return (UI_C_Boss_FinalText_B_Caibao_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_FinalText_B_Caibao_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n21 = (UI_C_Boss_FinalText_B_Caibao_01)GetChildAt(0);
			// Both fields share one class but are separate objects, so playing a transition on one
			// does not affect the other.
			m_n39 = (UI_C_Boss_FinalText_B_Caibao_01)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			// m_Idle_Start sits at index 1, between m_Show and m_Idle. Adding a transition in the
			// package before it would shift both of the later bindings.
			m_Idle_Start = GetTransitionAt(1);
			m_Idle = GetTransitionAt(2);
		}
	}
}
