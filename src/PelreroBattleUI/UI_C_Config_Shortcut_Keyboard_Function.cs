/*
 * Hover tooltip for the shortcut keyboard. SetText fills in a localized subject name and the key's
 * label. Show and Hide only switch the m_State controller to index 1 or 0. The keyboard panel
 * calls SetText then Show on roll-over, and Hide on roll-out.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_Config_Shortcut_Keyboard_Function: GComponent
    {
        public Controller m_State;
        public GGraph m_Size;
        public GGraph m_n62;
        public GTextField m_Text_Function;
        public GGraph m_n64;
        public GTextField m_Text_KeyCode;
        public Transition m_Show;
        public Transition m_Hide;
		public const string URL = "ui://rkteh6xhjw67zb2sy";

        public static UI_C_Config_Shortcut_Keyboard_Function CreateInstance()
        {
            return (UI_C_Config_Shortcut_Keyboard_Function)UIPackage.CreateObject("PelreroBattleUI", "C_Config_Shortcut_Keyboard_Function");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_State = this.GetControllerAt(0);
            m_Size = (GGraph)this.GetChildAt(0);
            m_n62 = (GGraph)this.GetChildAt(1);
            m_Text_Function = (GTextField)this.GetChildAt(2);
            m_n64 = (GGraph)this.GetChildAt(3);
            m_Text_KeyCode = (GTextField)this.GetChildAt(4);
            m_Show = this.GetTransitionAt(0);
            m_Hide = this.GetTransitionAt(1);
        }

        public void Show()
        {
			m_State.SetSelectedIndex(1);
        }
        
        public void Hide()
        {
			m_State.SetSelectedIndex(0);
        }

        public void SetText(string str, KeyCode hotKey)
        {
	        // The subject string is passed as the lookup key, together with the "Misc" and "Name"
	        // arguments.
	        m_Text_Function.text = (Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", str, "Name"));
	        // The key label comes from BattleShortcutSetting.ToStr, not from KeyCode.ToString.
	        m_Text_KeyCode.text = BattleShortcutSetting.ToStr(hotKey);
        }
    }
}
