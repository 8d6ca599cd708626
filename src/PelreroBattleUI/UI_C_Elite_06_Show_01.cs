/*
 * Assembles the boss figure from a right leg, a body, a left leg and a hand component. These are
 * cached by position, together with an Idle transition, once the base class has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_01 : GComponent
	{
		public UI_C_Elite_06_Show_Leg_R m_n56;
		public UI_C_Elite_06_Show_Body_00 m_n51;
		public UI_C_Elite_06_Show_Leg_L m_n48;
		public UI_C_Elite_06_Show_Body_00_Hand m_n57;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hl";

		public static UI_C_Elite_06_Show_01 CreateInstance()
		{
			return (UI_C_Elite_06_Show_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The display order puts the right leg first and the hand last, so the hand draws
			// above the body and the legs.
			m_n56 = (UI_C_Elite_06_Show_Leg_R)GetChildAt(0);
			m_n51 = (UI_C_Elite_06_Show_Body_00)GetChildAt(1);
			m_n48 = (UI_C_Elite_06_Show_Leg_L)GetChildAt(2);
			m_n57 = (UI_C_Elite_06_Show_Body_00_Hand)GetChildAt(3);
			m_Idle = GetTransitionAt(0);
		}
	}
}
