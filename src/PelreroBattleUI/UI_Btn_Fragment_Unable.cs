/*
 * Typed wrapper for a FairyGUI button with a graph child, a loader child and five up/over/down
 * transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_Fragment_Unable : GButton {
		public const string URL = "ui://rkteh6xho6a1b26e";

		public Controller m_button;
		public GGraph m_Overview_Fragment_Btn_Plugin;
		public GLoader m_n52;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;

		public static UI_Btn_Fragment_Unable CreateInstance() {
			return (UI_Btn_Fragment_Unable)UIPackage.CreateObject("PelreroBattleUI", "Btn_Fragment_Unable");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Overview_Fragment_Btn_Plugin = (GGraph)GetChildAt(0);
			// Unlike the other fragment buttons, the second child here is a GLoader rather than a
			// GTextField, so this cast fails if the package holds text at that index.
			m_n52 = (GLoader)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
