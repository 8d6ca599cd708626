/*
 * Typed wrapper for a FairyGUI button with a graph child, a loader child and eight transitions,
 * including a selected-over path, a Guide effect and text show and hide effects.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_EndLessQuit : GButton {
		public const string URL = "ui://rkteh6xhroijb2aj";

		public Controller m_button;
		public GGraph m_n7;
		public GLoader m_TaskBar_Loader_EndlessQuit;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToSelectedOver;
		public Transition m_SelectedOverToDown;
		public Transition m_DownToUp;
		public Transition m_Guide;
		public Transition m_ShowText;
		public Transition m_HideText;

		public static UI_Btn_EndLessQuit CreateInstance() {
			return (UI_Btn_EndLessQuit)UIPackage.CreateObject("PelreroBattleUI", "Btn_EndLessQuit");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n7 = (GGraph)GetChildAt(0);
			m_TaskBar_Loader_EndlessQuit = (GLoader)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			// This transition set differs from the plain up/over/down pattern. Index 2 goes to
			// selected-over and index 3 goes from selected-over to down, and there is no
			// down-to-over.
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToDown = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Guide = GetTransitionAt(5);
			m_ShowText = GetTransitionAt(6);
			m_HideText = GetTransitionAt(7);
		}
	}
}
