/*
 * Typed wrapper for a FairyGUI button with two graph children, a text field and the five standard
 * up, over and down transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_Get : GButton {
		public const string URL = "ui://rkteh6xhdfeheb";

		public Controller m_button;
		public GGraph m_Size;
		public GGraph m_C_Btn_Get;
		public GTextField m_n7;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;

		public static UI_Btn_Get CreateInstance() {
			return (UI_Btn_Get)UIPackage.CreateObject("PelreroBattleUI", "Btn_Get");
		}

		public override void ConstructFromXML(XML xml) {
			// The base call must come first because it creates the controller, children and
			// transitions that the lookups below read by index.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Size = (GGraph)GetChildAt(0);
			m_C_Btn_Get = (GGraph)GetChildAt(1);
			m_n7 = (GTextField)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
