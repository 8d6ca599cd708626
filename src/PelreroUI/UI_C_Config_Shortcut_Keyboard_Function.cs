/*
 * Tooltip panel on the shortcut keyboard that shows an action's localized name and its bound key.
 * Visibility is m_State index 1 for shown and 0 for hidden. The keyboard sets the text and shows
 * it when the pointer rolls over a bound key, and hides it on roll-out and on Reload.
 */
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Config_Shortcut_Keyboard_Function : FairyGUI.GComponent
	{
		public FairyGUI.Controller m_State;
		public FairyGUI.GGraph m_Size;
		public FairyGUI.GGraph m_n62;
		public FairyGUI.GTextField m_Text_Function;
		public FairyGUI.GGraph m_n64;
		public FairyGUI.GTextField m_Text_KeyCode;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Hide;
		public const string URL = "ui://jsuuai76k0zfb2p6";

		public static UI_C_Config_Shortcut_Keyboard_Function CreateInstance()
		{
			return (UI_C_Config_Shortcut_Keyboard_Function)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Shortcut_Keyboard_Function");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_State = GetControllerAt(0);
			m_Size = (FairyGUI.GGraph)GetChildAt(0);
			m_n62 = (FairyGUI.GGraph)GetChildAt(1);
			m_Text_Function = (FairyGUI.GTextField)GetChildAt(2);
			m_n64 = (FairyGUI.GGraph)GetChildAt(3);
			m_Text_KeyCode = (FairyGUI.GTextField)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}

		public void Show()
		{
			// Changes only the controller page; any linked show effect comes from the package's
			// page setup.
			m_State.SetSelectedIndex(1);
		}

		public void Hide()
		{
			m_State.SetSelectedIndex(0);
		}

		/// <summary>
		/// str is used as the localization key under the "Misc" table and the "Name" field, the
		/// same lookup the shortcut list uses for row names.
		/// </summary>
		public void SetText(string str, KeyCode hotKey)
		{
			m_Text_Function.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", str, "Name");
			m_Text_KeyCode.text = Pelrero.Gameplay.BattleShortcutSetting.ToStr(hotKey);
		}
	}
}
