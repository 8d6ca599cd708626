/*
 * Wraps a single Hand_L00 child and an Idle transition, both read by position after the base class
 * has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Body_00_Hand : GComponent
	{
		public UI_C_Elite_06_Show_Hand_L00 m_n55;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hv";

		public static UI_C_Elite_06_Show_Body_00_Hand CreateInstance()
		{
			return (UI_C_Elite_06_Show_Body_00_Hand)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Body_00_Hand");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 0 must hold a UI_C_Elite_06_Show_Hand_L00, or the cast throws.
			m_n55 = (UI_C_Elite_06_Show_Hand_L00)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
