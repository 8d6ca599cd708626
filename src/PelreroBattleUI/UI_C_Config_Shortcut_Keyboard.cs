/*
 * Shows the shortcut settings as an on-screen keyboard and lets the player rebind a hot key.
 * Reload maps each keyboard button whose name is "KeyCode_" plus a KeyCode name into
 * m_KeyboardUIDict. It then turns on the buttons bound in the saved settings and attaches hover
 * and click handlers to them. A click stores the setting's subject and sets m_IsSetHotKeyMode.
 * OnUpdate then waits for the next key press, writes the new key to the settings when it is
 * allowed, and asks the config view to reload. GetKeyboardList returns nothing until Reload has
 * run.
 */
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Pelrero;
using Pelrero.Gameplay;


namespace PelreroBattleUI
{
    public class UI_C_Config_Shortcut_Keyboard: GComponent
    {
        public GGraph m_n50;
        public GTextField m_Text_title;
        public UI_C_Keyboard m_C_Keyboard;
        public UI_C_Config_Shortcut_Keyboard_Function m_C_Function;
        public UI_Btn_Shortcut_Restore m_Btn_Restore;
		public const string URL = "ui://rkteh6xhjw67zb2sq";
        
        /// <summary>
        /// Filled only by Reload through FindMatchKeyCode, so a key with no button on the keyboard
        /// can never be bound here.
        /// </summary>
        private Dictionary<KeyCode, IBattleUIKeyBoard> m_KeyboardUIDict = new Dictionary<KeyCode, IBattleUIKeyBoard>();
		/// <summary>
		/// Set by EnterSettingMode and cleared by Reload or after the next key press in OnUpdate;
		/// editingHotKeySubject names the setting that press will change.
		/// </summary>
		private bool m_IsSetHotKeyMode;
		private string editingHotKeySubject;
        
        public static UI_C_Config_Shortcut_Keyboard CreateInstance()
        {
            return (UI_C_Config_Shortcut_Keyboard)UIPackage.CreateObject("PelreroBattleUI", "C_Config_Shortcut_Keyboard");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_n50 = (GGraph)this.GetChildAt(0);
            m_Text_title = (GTextField)this.GetChildAt(1);
            m_C_Keyboard = (UI_C_Keyboard)this.GetChildAt(2);
            m_C_Function = (UI_C_Config_Shortcut_Keyboard_Function)this.GetChildAt(3);
            m_Btn_Restore = (UI_Btn_Shortcut_Restore)this.GetChildAt(4);
        }
        
        /// <summary>
        /// Calls GetAllSettings on every access; nothing is cached in this class.
        /// </summary>
        private Dictionary<string, KeyCode> m_HotKeyDict => Main.Game.Data.systemSetting.setting.GetAllSettings();
        
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
	        
	        m_Btn_Restore.onClick.Clear();
	        m_Btn_Restore.onClick.Add(() =>
	        {
		        UICenter.PlaySE("OnConfig_Select");
		        UICenter.View_Battle_Main.m_C_Config.m_C_Windows.SetBox_DefaultSetting();
		        UICenter.View_Battle_Main.m_C_Config.m_C_Windows.Show();
	        });
        }

        public void Reload()
        {
			m_IsSetHotKeyMode = false;
	        // Clearing first lets Reload run again without Dictionary.Add throwing on keys that
	        // are already mapped.
	        m_KeyboardUIDict.Clear();
	        m_C_Function.Hide();
	        
	        for (int i = 0; i < m_C_Keyboard.numChildren; ++i)
	        {
		        // A child that is not a GButton gives null here and fails the interface test, and
		        // so does a button without IBattleUIKeyBoard, so neither gets handlers.
		        GButton keyUI_Gobject = m_C_Keyboard.GetChildAt(i) as GButton;
		        if (keyUI_Gobject is IBattleUIKeyBoard)
		        {
			        IBattleUIKeyBoard keyUI = keyUI_Gobject as IBattleUIKeyBoard;
			        
			        keyUI.SetOff();
			        keyUI.SetUnselected();
			        keyUI_Gobject.selected = false;
			        // Handlers are cleared before any are added below, so repeated reloads don't
			        // stack them, and unbound keys end up with none.
			        keyUI_Gobject.onRollOver.Clear();
			        keyUI_Gobject.onRollOut.Clear();
			        keyUI_Gobject.onClick.Clear();

			        FindMatchKeyCode(keyUI);
		        }
	        }
	        
	        foreach (var item in m_HotKeyDict)
	        {
		        string subject = item.Key;
				KeyCode keyCode = item.Value;

		        if (m_KeyboardUIDict.TryGetValue(keyCode, out var keyUI))
		        {
					keyUI.SetOn(); 
			        
			        ((GObject)keyUI).onRollOver.Add(() =>
			        {
				        m_C_Function.SetText(subject, keyCode);
				        m_C_Function.Show();
			        });
			        
			        ((GObject)keyUI).onRollOut.Add(() =>
			        {
				        m_C_Function.Hide();
			        });
			        
			        ((GObject)keyUI).onClick.Add(() =>
			        {
				        // The click only marks the key and arms setting mode; the binding itself
				        // changes in OnUpdate on the next key press.
				        keyUI.SetSelected();
				        EnterSettingMode(subject);
			        });
		        }
	        }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // One key press ends setting mode whatever the key was. The first pressed KeyCode that
            // has a button and is not bound to any subject is saved for editingHotKeySubject;
            // otherwise nothing is written. For example, pressing a key already bound elsewhere
            // changes nothing, but Reload_Hotkey still runs and the mode still ends.
            if (m_IsSetHotKeyMode && Input.anyKeyDown)
            {
				// Find all KeyCode on .anyKeyDown
	            foreach (KeyCode newHotKey in System.Enum.GetValues(typeof(KeyCode)))  
	            {  
					if (Input.GetKeyDown(newHotKey))
					{
						if (m_KeyboardUIDict.ContainsKey(newHotKey))
						{
							if (!m_HotKeyDict.Values.Contains(newHotKey))
							{
								Main.Game.Data.systemSetting.setting.SetDictionary(editingHotKeySubject, newHotKey);
								Debug.Log(newHotKey.ToString());
								break;
							}
						}
						
					}
	            }
				
				UICenter.View_Battle_Main.m_C_Config.Reload_Hotkey();
				m_IsSetHotKeyMode = false;
            }
        }

        private void FindMatchKeyCode(IBattleUIKeyBoard keyUI)
        {
            foreach (var item in System.Enum.GetValues(typeof(KeyCode)))
            {
	            // Compares against "KeyCode_" plus the enum name, so a button named KeyCode_A maps
	            // to KeyCode.A; Add throws if two buttons map to the same KeyCode.
	            if (((GObject)keyUI).name == $"KeyCode_{item}")
	            {
		            m_KeyboardUIDict.Add((KeyCode)item, keyUI);
	            }
            }
        }

        private void EnterSettingMode(string subject)
        {
            editingHotKeySubject = subject;
            m_IsSetHotKeyMode = true;
        }
        
        public List<KeyCode> GetKeyboardList()
        {
	        // Lists the KeyCodes that have a button, in the dictionary's enumeration order.
	        List<KeyCode> keyCodeList = new List<KeyCode>();

	        foreach (var keyboard in m_KeyboardUIDict)
	        {
		        keyCodeList.Add(keyboard.Key);
	        }

	        return keyCodeList;
        }

    }
}
