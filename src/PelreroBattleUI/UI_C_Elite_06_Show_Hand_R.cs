/*
 * Wraps the Hand_R_01 part of the boss's right hand and its Idle transition, both read by position
 * after the base class builds the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Hand_R : GComponent
	{
		public UI_C_Elite_06_Show_Hand_R_01 m_n51;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2ho";

		public static UI_C_Elite_06_Show_Hand_R CreateInstance()
		{
			return (UI_C_Elite_06_Show_Hand_R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Hand_R");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Typed as UI_C_Elite_06_Show_Hand_R_01, so the layout's first child must be bound to
			// that class.
			m_n51 = (UI_C_Elite_06_Show_Hand_R_01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
