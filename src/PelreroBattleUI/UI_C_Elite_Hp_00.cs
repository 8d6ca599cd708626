/*
 * Exposes C_Elite_Hp_00, which nests two custom components, a UI_Component24 at index 0 and a
 * UI_C_Elite_Hp_00_L at index 1. Its Show and Idle transitions are bound after the base class
 * constructs them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_Hp_00 : GComponent
	{
		public UI_Component24 m_C_Hpbar;
		public UI_C_Elite_Hp_00_L m_n18;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2ca";

		public static UI_C_Elite_Hp_00 CreateInstance()
		{
			return (UI_C_Elite_Hp_00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_Hp_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// These casts succeed only if the package creates the children as these exact classes.
			m_C_Hpbar = (UI_Component24)GetChildAt(0);
			m_n18 = (UI_C_Elite_Hp_00_L)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
