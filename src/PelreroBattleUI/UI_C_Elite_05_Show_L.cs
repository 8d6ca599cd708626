/*
 * Holds one Show_L01 child and its Show and Idle transitions; Show_2R uses two instances of this
 * class.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_05_Show_L : GComponent
	{
		public UI_C_Elite_05_Show_L01 m_Show_L01;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhixq0b2dj";

		public static UI_C_Elite_05_Show_L CreateInstance()
		{
			return (UI_C_Elite_05_Show_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_Show_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The child at index 0 must be a UI_C_Elite_05_Show_L01, or the cast throws.
			m_Show_L01 = (UI_C_Elite_05_Show_L01)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
