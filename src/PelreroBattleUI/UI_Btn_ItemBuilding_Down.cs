/*
 * Typed wrapper for a FairyGUI button with one graph child and two transitions, over-to-down and
 * down-to-over-up. UI_Btn_ItemBuilding holds one of these as its m_C_Down child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_ItemBuilding_Down : GButton {
		public const string URL = "ui://rkteh6xhppqbb2pm";

		public Controller m_button;
		public GGraph m_C_Down;
		public Transition m_OverToDown;
		public Transition m_DownToOverUp;

		public static UI_Btn_ItemBuilding_Down CreateInstance() {
			return (UI_Btn_ItemBuilding_Down)UIPackage.CreateObject("PelreroBattleUI", "Btn_ItemBuilding_Down");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_C_Down = (GGraph)GetChildAt(0);
			m_OverToDown = GetTransitionAt(0);
			m_DownToOverUp = GetTransitionAt(1);
		}
	}
}
