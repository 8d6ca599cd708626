/*
 * Wraps a Leg_L01 child and its Idle transition for the left leg, both fetched by position after
 * the base class constructs the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Leg_L : GComponent
	{
		public UI_C_Elite_06_Show_Leg_L01 m_n48;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hm";

		public static UI_C_Elite_06_Show_Leg_L CreateInstance()
		{
			return (UI_C_Elite_06_Show_Leg_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Leg_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n48 = (UI_C_Elite_06_Show_Leg_L01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
