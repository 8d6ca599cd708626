// FairyGUI binding of PelreroUI component C_MainUI_Config_Window (confirm box of the config page; missing from the sources), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;
using Utility.GameSystem.LocalizationSystem;

namespace PelreroUI
{
	/// <summary>
	/// Confirm box of the config page. One of the SetBox_ methods chooses its text and its confirm
	/// action, and the caller shows it with Show.
	/// </summary>
	public class UI_C_MainUI_Config_Window : GComponent
	{
		public GGraph m_n67;
		public GImage m_n68;
		public UI_Btn_Config_Window m_Btn_Cancel;
		public UI_Btn_Config_Window m_Btn_Confirm;
		public GTextField m_Text_Tip;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://jsuuai76r7m7zb2x2";

		public static UI_C_MainUI_Config_Window CreateInstance()
		{
			return (UI_C_MainUI_Config_Window)UIPackage.CreateObject("PelreroUI", "C_MainUI_Config_Window");
		}

		/// <summary>
		/// Children and transitions are fetched by index, so their order must match the component's
		/// layout.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n67 = (GGraph)GetChildAt(0);
			m_n68 = (GImage)GetChildAt(1);
			m_Btn_Cancel = (UI_Btn_Config_Window)GetChildAt(2);
			m_Btn_Confirm = (UI_Btn_Config_Window)GetChildAt(3);
			m_Text_Tip = (GTextField)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}

		public void Show()
		{
			m_Show.Play();
		}

		public void Hide()
		{
			m_Hide.Play();
		}

		/// <summary>
		/// Confirming sends the ExitApp signal to the main state machine.
		/// </summary>
		public void SetBox_QuitGame()
		{
			SetBox("config_QuitGame", () => Main.FSM.SendSignal("ExitApp"));
		}

		/// <summary>
		/// Confirming resets the shortcut keys, then reloads the hotkey display on the config page
		/// so it shows the reset values.
		/// </summary>
		public void SetBox_DefaultSetting()
		{
			SetBox("config_DefaultSetting", () =>
			{
				Main.Game.Data.systemSetting.ShortcutKeySetting_Init();
				UICenter.View_Game_Main.m_C_Config.Reload_Hotkey();
			});
		}

		/// <summary>
		/// The tip text comes from the Misc localization table. Both buttons are cleared before new
		/// handlers are added, so a box reused for another purpose never runs an earlier confirm
		/// action as well.
		/// </summary>
		void SetBox(string tipKey, EventCallback0 onConfirm)
		{
			m_Text_Tip.text = LocalizationCenter.GetText("Misc", tipKey, "Name");
			m_Btn_Cancel.onClick.Clear();
			m_Btn_Cancel.onClick.Add(() =>
			{
				UICenter.PlaySE("OnConfig_Select");
				Hide();
			});
			m_Btn_Confirm.onClick.Clear();
			m_Btn_Confirm.onClick.Add(() =>
			{
				UICenter.PlaySE("OnConfig_Select");
				// The click sound plays first, then the action, then the hide transition.
				onConfirm();
				Hide();
			});
		}
	}
}
