/*
 * Typed wrapper for a FairyGUI button with the same two children as UI_Btn_EndLessQuit, but with
 * the plain up/over/down transitions plus text show and hide transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_EndLessQuit_unable : GButton {
		public const string URL = "ui://rkteh6xhroijb2aq";

		public Controller m_button;
		public GGraph m_n7;
		public GLoader m_TaskBar_Loader_EndlessQuit;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_ShowText;
		public Transition m_HideText;

		public static UI_Btn_EndLessQuit_unable CreateInstance() {
			return (UI_Btn_EndLessQuit_unable)UIPackage.CreateObject("PelreroBattleUI", "Btn_EndLessQuit_unable");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n7 = (GGraph)GetChildAt(0);
			m_TaskBar_Loader_EndlessQuit = (GLoader)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			// With no Guide transition, the text transitions sit at indices 5 and 6, one lower
			// than in UI_Btn_EndLessQuit.
			m_ShowText = GetTransitionAt(5);
			m_HideText = GetTransitionAt(6);
		}
	}
}
