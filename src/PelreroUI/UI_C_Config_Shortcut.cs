/*
 * Builds a list of hotkey rows from the current settings and lets the player rebind one by
 * clicking its row and then pressing a key. Reload rebuilds the rows from pooled items and arms
 * each click handler; a click turns on set mode, and OnUpdate then waits for the next key press. A
 * pressed key is saved only if it is in the list given through SetAvailableKeyCodes and not bound
 * to another action. After any key press, bound or not, the config view reloads its hotkey display
 * and set mode ends.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelreroUI
{
	public class UI_C_Config_Shortcut : FairyGUI.GComponent
	{
		public FairyGUI.GList m_List_Shortcut;
		public FairyGUI.GGraph m_n50;
		public FairyGUI.GTextField m_Text_title;
		public const string URL = "ui://jsuuai76na5n18v";

		public static UI_C_Config_Shortcut CreateInstance()
		{
			return (UI_C_Config_Shortcut)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Shortcut");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_List_Shortcut = (FairyGUI.GList)GetChildAt(0);
			m_n50 = (FairyGUI.GGraph)GetChildAt(1);
			m_Text_title = (FairyGUI.GTextField)GetChildAt(2);
		}

		/// <summary>
		/// Read fresh from the settings on every access, so the duplicate check in OnUpdate sees
		/// bindings made since the last Reload.
		/// </summary>
		Dictionary<string, UnityEngine.KeyCode> m_HotKeyDict => Main.Game.Data.systemSetting.setting.GetAllSettings();
		List<UnityEngine.KeyCode> m_AvailableKeyCodes;
		/// <summary>
		/// OnUpdate calls Contains on this list, so it must be set before the player presses a key
		/// in set mode.
		/// </summary>
		public void SetAvailableKeyCodes(List<UnityEngine.KeyCode> list) => m_AvailableKeyCodes = list;


		public void Reload()
		{
			// Returns old rows to the pool so repeated Reloads reuse item objects instead of
			// piling up rows.
			m_List_Shortcut.RemoveChildrenToPool();
			foreach (var pair in Main.Game.Data.systemSetting.setting.GetAllSettings())
			{
				var itemUI = (UI_C_Config_Shortcut_Item)m_List_Shortcut.AddItemFromPool(UI_C_Config_Shortcut_Item.URL);
				itemUI.m_Text_Shortcut_Name.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", pair.Key, "Name");
				itemUI.m_Text_Shortcut_Key.text = Pelrero.Gameplay.BattleShortcutSetting.ToStr(pair.Value);
				itemUI.m_Text_Shortcut_Key_Wink.text = Pelrero.Gameplay.BattleShortcutSetting.ToStr(pair.Value);

				itemUI.m_Type.SetSelectedIndex(0);

				// Pooled items keep their old handlers, so clearing first stops one click from
				// firing handlers left over from earlier Reloads.
				itemUI.onClick.Clear();

				// The lambda captures this row's pair, so each row edits its own action key;
				// m_Type index 1 marks the row as waiting for input.
				itemUI.onClick.Add(() =>
				{
					UICenter.PlaySE("OnConfig_Select");

					m_IsSetHotKeyMode = true;
					itemUI.m_Type.SetSelectedIndex(1);
					editingHotKeySubject = pair.Key;
				});

			}

			// Shrinks or grows the list to its rows so the panel height follows the number of
			// settings.
			m_List_Shortcut.ResizeToFit();
		}

		bool m_IsSetHotKeyMode = false;
		string editingHotKeySubject;
		protected override void OnUpdate()
		{
			base.OnUpdate();
			if(m_IsSetHotKeyMode)
			{
				if(UnityEngine.Input.anyKeyDown)
				{
					// Scans every KeyCode and takes the first one pressed this frame that passes
					// both checks; a key bound to any action, including the one being edited, is
					// ignored.
					foreach (UnityEngine.KeyCode kcode in Enum.GetValues(typeof(UnityEngine.KeyCode)))
						if(UnityEngine.Input.GetKeyDown(kcode) && m_AvailableKeyCodes.Contains(kcode) && !m_HotKeyDict.Values.Contains(kcode))
						{
							Main.Game.Data.systemSetting.setting.SetDictionary(editingHotKeySubject, kcode);
							UnityEngine.Debug.Log(kcode.ToString());
							break;
						}

					// Runs on every key press in set mode, so a rejected key still leaves set mode
					// and refreshes the view.
					UICenter.View_Game_Main.m_C_Config.Reload_Hotkey();

					m_IsSetHotKeyMode = false;
				}
			}
		}

	}
}
