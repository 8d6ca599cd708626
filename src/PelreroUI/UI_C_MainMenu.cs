/*
 * Runs the main menu. ConstructFromXML binds its buttons, version text, settings window, two
 * controllers and seven transitions by index. ConstructFromResource then adds hover handlers so
 * that rolling over each of the three buttons selects its page of m_Btn_State. Show plays the show
 * transition and writes the application version into the version text. Hide has an empty body, and
 * the ToStart, ToConfig, ToQuit and config show and hide transitions are not played in this class.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_MainMenu : GComponent
	{
		public Controller m_Btn_State;
		public Controller m_ConfigState;
		public UI_C_MainMenu_Btn_BackGround m_n27;
		public UI_Btn_MainMenu_StartGame m_Btn_Start;
		public UI_Btn_MainMenu_StartGame m_Btn_Setting;
		public UI_Btn_MainMenu_StartGame m_Btn_Quit;
		public GTextField m_Text_Version;
		public GImage m_n23;
		public GImage m_n22;
		public UI_C_MainMenu_ConfigWindow m_C_ConfigWindow;
		public Transition m_Show;
		public Transition m_Hide;
		public Transition m_ToStart;
		public Transition m_ToConfig;
		public Transition m_ToQuit;
		public Transition m_Config_Show;
		public Transition m_Config_Hide;

		public const string URL = "ui://jsuuai76qhc8zz";

		public static UI_C_MainMenu CreateInstance()
		{
			return (UI_C_MainMenu)UIPackage.CreateObject("PelreroUI", "C_MainMenu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Btn_State = GetControllerAt(0);
			m_ConfigState = GetControllerAt(1);
			m_n27 = (UI_C_MainMenu_Btn_BackGround)GetChildAt(0);
			m_Btn_Start = (UI_Btn_MainMenu_StartGame)GetChildAt(1);
			m_Btn_Setting = (UI_Btn_MainMenu_StartGame)GetChildAt(2);
			m_Btn_Quit = (UI_Btn_MainMenu_StartGame)GetChildAt(3);
			m_Text_Version = (GTextField)GetChildAt(4);
			m_n23 = (GImage)GetChildAt(5);
			m_n22 = (GImage)GetChildAt(6);
			m_C_ConfigWindow = (UI_C_MainMenu_ConfigWindow)GetChildAt(7);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
			m_ToStart = GetTransitionAt(2);
			m_ToConfig = GetTransitionAt(3);
			m_ToQuit = GetTransitionAt(4);
			m_Config_Show = GetTransitionAt(5);
			m_Config_Hide = GetTransitionAt(6);
		}

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // The handlers are added here, after ConstructFromXML has bound the buttons. Start,
            // setting and quit map to controller indices 0, 1 and 2. Nothing here resets the
            // selection on roll-out, so it stays on the last hovered button.
            m_Btn_Start.onRollOver.Add(() =>
            {
                this.m_Btn_State.SetSelectedIndex(0);
            });
            m_Btn_Setting.onRollOver.Add(() =>
            {
                this.m_Btn_State.SetSelectedIndex(1);
            });
            m_Btn_Quit.onRollOver.Add(() =>
            {
                this.m_Btn_State.SetSelectedIndex(2);
            });
        }

        public void Show()
        {
            this.m_Show.Play();
			// The val variable receives Application.version, the player version string set in
			// Unity.
			m_Text_Version.SetVar("val", Application.version).FlushVars();
		}

        public void Hide()
        {
        }
    }
}
