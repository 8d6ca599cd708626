// FairyGUI binding of PelreroUI component C_Config (the config page of the main menu; missing from the sources), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_C_Config : GComponent
	{
		public Controller m_Type;
		public Controller m_State;
		public Controller m_Window;
		public GLoader m_n71;
		public GImage m_n50;
		public GImage m_n65;
		public GList m_List_Setting;
		public UI_Btn_Config_Maker m_Btn_Quit;
		public UI_Btn_Config_Maker m_Btn_BackMainMenu;
		public UI_Btn_Config_Maker m_C_Config_Quit;
		public GGraph m_Img_Window_BackGround;
		public UI_C_MainUI_Config_Window m_C_Windows;
		public Transition m_Maker_Show;
		public Transition m_Maker_Hide;
		public Transition m_Idle;
		public Transition m_MainMenu;
		public Transition m_Battle;
		public Transition m_MainMenuConfig;
		public Transition m_GameMenuConfig;
		public Transition m_Show;
		public Transition m_Hide;
		public Transition m_Window_Show;
		public Transition m_Window_Hide;
		public const string URL = "ui://jsuuai76na5n18x";

		public static UI_C_Config CreateInstance()
		{
			return (UI_C_Config)UIPackage.CreateObject("PelreroUI", "C_Config");
		}

		/// <summary>
		/// Binds fields by position: controllers, children and transitions are read by index, so
		/// the indices must follow the component's order in the package. A reordered child makes
		/// its cast throw InvalidCastException.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Type = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_Window = GetControllerAt(2);
			m_n71 = (GLoader)GetChildAt(0);
			m_n50 = (GImage)GetChildAt(1);
			m_n65 = (GImage)GetChildAt(2);
			m_List_Setting = (GList)GetChildAt(3);
			m_Btn_Quit = (UI_Btn_Config_Maker)GetChildAt(4);
			m_Btn_BackMainMenu = (UI_Btn_Config_Maker)GetChildAt(5);
			m_C_Config_Quit = (UI_Btn_Config_Maker)GetChildAt(6);
			m_Img_Window_BackGround = (GGraph)GetChildAt(7);
			m_C_Windows = (UI_C_MainUI_Config_Window)GetChildAt(8);
			m_Maker_Show = GetTransitionAt(0);
			m_Maker_Hide = GetTransitionAt(1);
			m_Idle = GetTransitionAt(2);
			m_MainMenu = GetTransitionAt(3);
			m_Battle = GetTransitionAt(4);
			m_MainMenuConfig = GetTransitionAt(5);
			m_GameMenuConfig = GetTransitionAt(6);
			m_Show = GetTransitionAt(7);
			m_Hide = GetTransitionAt(8);
			m_Window_Show = GetTransitionAt(9);
			m_Window_Hide = GetTransitionAt(10);
		}

		// 设置列表预置的四页
		UI_C_Config_Base m_Config_Base => m_List_Setting.GetChildAt(0) as UI_C_Config_Base;
		/// <summary>
		/// These pages are looked up on every access and not cached. The `as` cast yields null when
		/// the child at that index is of another type, and the calls in Setup then fail on it.
		/// </summary>
		UI_C_Config_GameSetting m_Config_Game => m_List_Setting.GetChildAt(1) as UI_C_Config_GameSetting;
		UI_C_Config_Shortcut_Keyboard m_Config_Keyboard => m_List_Setting.GetChildAt(2) as UI_C_Config_Shortcut_Keyboard;
		UI_C_Config_Shortcut m_Config_Shortcut => m_List_Setting.GetChildAt(3) as UI_C_Config_Shortcut;

		public override void ConstructFromResource()
		{
			// The base call builds the children and fills the fields through ConstructFromXML, so
			// m_C_Config_Quit can be used only after it returns. The click handler is added once
			// per instance.
			base.ConstructFromResource();
			m_C_Config_Quit.onClick.Add(() =>
			{
				UICenter.PlaySE("OnConfig_Select");
				m_C_Windows.SetBox_QuitGame();
				m_C_Windows.Show();
			});
		}

		public void Show()
		{
			// Made visible before the show transition plays so that the animation can be seen;
			// Hide clears visibility only in the completion callback, after the hide transition
			// has finished.
			visible = true;
			m_Show.Play();
		}

		public void Hide()
		{
			m_Hide.Play(() =>
			{
				visible = false;
			});
		}

		public void Setup()
		{
			// Wires the controls' handlers first, then loads the stored sound values into them.
			m_Config_Base.SetComboBoxes();
			m_Config_Base.InitBySetting();

			// Init must run before DrawList, because DrawList draws the rows from the snapshot
			// that Init takes.
			m_Config_Game.Init();
			m_Config_Game.DrawList();

			// The keyboard page is reloaded before its key list is passed to the shortcut page,
			// and the shortcut page reloads only after it has received that list.
			m_Config_Keyboard.Reload();
			m_Config_Shortcut.SetAvailableKeyCodes(m_Config_Keyboard.GetKeyboardList());
			m_Config_Shortcut.Reload();
		}

		public void Reload_Hotkey()
		{
			// Reloads both hotkey pages without passing the key list again, so the shortcut page
			// keeps the available keys it received in the last Setup.
			m_Config_Keyboard.Reload();
			m_Config_Shortcut.Reload();
		}
	}
}
