/*
 * Caches a Show_2R child and six transitions in fields once the base class has built the component
 * from its package layout.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_05_Show_1X : GComponent
	{
		public UI_C_Elite_05_Show_2R m_Show_2R;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_State_0;
		public Transition m_State_1;
		public Transition m_State_2;
		public Transition m_State_3;

		public const string URL = "ui://rkteh6xhixq0b2du";

		public static UI_C_Elite_05_Show_1X CreateInstance()
		{
			return (UI_C_Elite_05_Show_1X)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_Show_1X");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Show_2R = (UI_C_Elite_05_Show_2R)GetChildAt(0);
			// Transitions are fetched by index, so the layout must keep Show first and the four
			// State transitions last, at 0 through 5 as here.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_State_0 = GetTransitionAt(2);
			m_State_1 = GetTransitionAt(3);
			m_State_2 = GetTransitionAt(4);
			m_State_3 = GetTransitionAt(5);
		}
	}
}
