/*
 * Shows a keyboard graphic whose key buttons are matched to KeyCodes by name, lights up keys that
 * have an action bound, and lets the player rebind an action by clicking its key and then pressing
 * a new one. Reload clears all key state and handlers, rebuilds the KeyCode-to-button map through
 * FindMatchKeyCode, then adds hover and click handlers for each bound key. A click sets the edited
 * action through EnterSettingMode, and OnUpdate accepts only a key that has a button on this
 * keyboard and no binding yet. The restore button opens the config window's default-settings box.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Config_Shortcut_Keyboard : GComponent
	{
		public FairyGUI.GGraph m_n50;
		public FairyGUI.GTextField m_Text_title;
		public UI_C_Keyboard m_C_Keyboard;
		public UI_C_Config_Shortcut_Keyboard_Function m_C_Function;
		public UI_Btn_Shortcut_Restore m_Btn_Restore;
		public const string URL = "ui://jsuuai76ppqbb2ou";

		public static UI_C_Config_Shortcut_Keyboard CreateInstance()
		{
			return (UI_C_Config_Shortcut_Keyboard)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Shortcut_Keyboard");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n50 = (FairyGUI.GGraph)GetChildAt(0);
			m_Text_title = (FairyGUI.GTextField)GetChildAt(1);
			m_C_Keyboard = (UI_C_Keyboard)GetChildAt(2);
			m_C_Function = (UI_C_Config_Shortcut_Keyboard_Function)GetChildAt(3);
			m_Btn_Restore = (UI_Btn_Shortcut_Restore)GetChildAt(4);
		}

		/// <summary>
		/// Read fresh on every access, so it always reflects the latest saved bindings.
		/// </summary>
		Dictionary<string, UnityEngine.KeyCode> m_HotKeyDict => Main.Game.Data.systemSetting.setting.GetAllSettings();

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Clearing first keeps handlers from stacking if this runs again on the same object.
			m_Btn_Restore.onClick.Clear();
			m_Btn_Restore.onClick.Add(() =>
			{
				UICenter.PlaySE("OnConfig_Select");
				UICenter.View_Game_Main.m_C_Config.m_C_Windows.SetBox_DefaultSetting();
				UICenter.View_Game_Main.m_C_Config.m_C_Windows.Show();
			});
		}

		/// <summary>
		/// Reload must fill m_KeyboardUIDict before the hotkey loop below, since only keys found in
		/// it receive handlers.
		/// </summary>
		public void Reload()
		{
			m_IsSetHotKeyMode = false;
			// Clearing the map drops entries for buttons renamed or removed since the last Reload.
			m_KeyboardUIDict.Clear();
			m_C_Function.Hide();

			#region Keyboard 按鈕全部設定成待用
			for (int i = 0; i < m_C_Keyboard.numChildren; i++)
			{
				// A child that is not a GButton becomes null, fails the is-check and is skipped,
				// as does any button not implementing IUIKeyBoard.
				var btn = m_C_Keyboard.GetChildAt(i) as GButton;
				if(btn is IUIKeyBoard)
				{
					var keyUI = btn as IUIKeyBoard;
					keyUI.SetOff();
					keyUI.SetUnselected();
					btn.selected = false;
					// Removing the old handlers stops each Reload from adding a second hover or
					// click handler to the same key.
					btn.onRollOver.Clear();
					btn.onRollOut.Clear();
					btn.onClick.Clear();

					FindMatchKeyCode(keyUI);
				}
			}
			#endregion

			#region 設置快捷鍵到按鈕Listener上
			// A binding whose key has no button on the keyboard gets no handler and cannot be
			// edited here.
			foreach (var pair in m_HotKeyDict)
			{
				var action = pair.Key;
				var keycode = pair.Value;
				if (m_KeyboardUIDict.TryGetValue(keycode, out var keyUI))
				{
					//有指定keyCode的按鈕才能使用
					keyUI.SetOn();
					//註冊滑鼠懸浮的事件
					((GObject)keyUI).onRollOver.Add(() =>
					{
						// action and keycode are copied per pass, so each key's tooltip shows its
						// own binding.
						m_C_Function.SetText(action, keycode);
						m_C_Function.Show();
					});
					//註冊滑鼠離開的事件
					((GObject)keyUI).onRollOut.Add(() =>
					{
						m_C_Function.Hide();
					});
					//註冊按下按鈕的事件
					((GObject)keyUI).onClick.Add(() =>
					{
						keyUI.SetSelected();
						EnterSettingMode(action);
					});
				}

			}
			#endregion
		}

		#region 按到按鈕後進入的輸入模式
		bool m_IsSetHotKeyMode = false;
		string editingHotKeySubject;
		protected override void OnUpdate()
		{
			base.OnUpdate();
			if (m_IsSetHotKeyMode)
			{
				if (Input.anyKeyDown)
				{
					// Checks against m_KeyboardUIDict, so only keys drawn on this keyboard can be
					// chosen; after any press the view reloads, which ends the selected look
					// through Reload.
					foreach (UnityEngine.KeyCode kcode in Enum.GetValues(typeof(UnityEngine.KeyCode)))
						if (Input.GetKeyDown(kcode) && m_KeyboardUIDict.ContainsKey(kcode) && !m_HotKeyDict.Values.Contains(kcode))
						{
							Main.Game.Data.systemSetting.setting.SetDictionary(editingHotKeySubject, kcode);
							UnityEngine.Debug.Log(kcode.ToString());
							break;
						}

					UICenter.View_Game_Main.m_C_Config.Reload_Hotkey();

					m_IsSetHotKeyMode = false;
				}
			}
		}
		#endregion

		#region 用keyCode編號找到對應的keyUI，關聯起來
		/// <summary>
		/// Filled by FindMatchKeyCode during Reload; it is empty until the first Reload.
		/// </summary>
		Dictionary<KeyCode, IUIKeyBoard> m_KeyboardUIDict = new Dictionary<KeyCode, IUIKeyBoard>();
		/// <summary>
		/// A button named "KeyCode_Space" maps to KeyCode.Space; a name with no matching KeyCode
		/// adds nothing, and a later button with the same name overwrites the earlier one.
		/// </summary>
		private void FindMatchKeyCode(IUIKeyBoard keyUI)
		{
			foreach (var keycode in Enum.GetNames(typeof(KeyCode)))
				if (((GObject)keyUI).name == "KeyCode_" + keycode)
					m_KeyboardUIDict[(UnityEngine.KeyCode)Enum.Parse(typeof(KeyCode), keycode)] = keyUI;
		}
		#endregion

		#region 設置待輸入的快捷鍵動作
		/// <summary>
		/// Only records the action and turns on set mode; the key is chosen in OnUpdate on a later
		/// press.
		/// </summary>
		private void EnterSettingMode(string subject)
		{
			editingHotKeySubject = subject;
			m_IsSetHotKeyMode = true;
		}
		#endregion

		#region 找到可用的keyCode清單
		/// <summary>
		/// Returns the keys in m_KeyboardUIDict in the dictionary's enumeration order; the list is
		/// empty before the first Reload.
		/// </summary>
		public List<KeyCode> GetKeyboardList()
		{
			var result = new List<KeyCode>();
			foreach (var pair in m_KeyboardUIDict)
				result.Add(pair.Key);
			return result;
		}
		#endregion
	}
}
