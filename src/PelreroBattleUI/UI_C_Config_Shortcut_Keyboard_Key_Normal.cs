/*
 * Keyboard key button driven by the shortcut keyboard through IBattleUIKeyBoard. Compared with the
 * lock and space keys it adds m_n59, m_Img_Ban and the m_Wink and m_Ban transitions, and none of
 * the methods here use them. m_State is index 1 for a bound key and 0 otherwise. m_Type is index 1
 * while the key is clicked for rebinding and 0 otherwise. Reload sets both to 0 first, then calls
 * SetOn for keys found in the settings.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Config_Shortcut_Keyboard_Key_Normal: GButton, IBattleUIKeyBoard
    {
        public Controller m_button;
        public Controller m_State;
        public Controller m_Type;
        public GGraph m_Img_BackGround;
        public UI_C_Config_Shortcut_Keyboard_Keyz_Over m_Img_Over;
        public GGraph m_Img_Line;
        public GImage m_n53;
        public GTextField m_Text_KeyCode;
        public GGraph m_n59;
        public GGraph m_Img_Ban;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToOver;
        public Transition m_DownToUp;
        public Transition m_Null;
        public Transition m_Function;
        public Transition m_Wink;
        public Transition m_Ban;
		public const string URL = "ui://rkteh6xhjw67zb2ss";

        public static UI_C_Config_Shortcut_Keyboard_Key_Normal CreateInstance()
        {
            return (UI_C_Config_Shortcut_Keyboard_Key_Normal)UIPackage.CreateObject("PelreroBattleUI", "C_Config_Shortcut_Keyboard_Key_Normal");
        }
        /// <summary>
        /// Indices follow the package layout of seven children, three controllers and nine
        /// transitions; any reordering there breaks the explicit casts.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = this.GetControllerAt(0);
            m_State = this.GetControllerAt(1);
            m_Type = this.GetControllerAt(2);
            m_Img_BackGround = (GGraph)this.GetChildAt(0);
            m_Img_Over = (UI_C_Config_Shortcut_Keyboard_Keyz_Over)this.GetChildAt(1);
            m_Img_Line = (GGraph)this.GetChildAt(2);
            m_n53 = (GImage)this.GetChildAt(3);
            m_Text_KeyCode = (GTextField)this.GetChildAt(4);
            m_n59 = (GGraph)this.GetChildAt(5);
            m_Img_Ban = (GGraph)this.GetChildAt(6);
            m_UpToOver = this.GetTransitionAt(0);
            m_OverToUp = this.GetTransitionAt(1);
            m_OverToSelectedOver = this.GetTransitionAt(2);
            m_SelectedOverToOver = this.GetTransitionAt(3);
            m_DownToUp = this.GetTransitionAt(4);
            m_Null = this.GetTransitionAt(5);
            m_Function = this.GetTransitionAt(6);
            m_Wink = this.GetTransitionAt(7);
            m_Ban = this.GetTransitionAt(8);
        }
        
        /// <summary>
        /// Called by Reload for each key whose KeyCode appears in the saved hot-key settings.
        /// </summary>
        public void SetOn()
        {
	        m_State.SetSelectedIndex(1);
        }

        public void SetOff()
        {
	        m_State.SetSelectedIndex(0);
        }

        /// <summary>
        /// Called on click, just before setting mode is entered for the key's subject.
        /// </summary>
        public void SetSelected()
        {
	        m_Type.SetSelectedIndex(1);
        }

        public void SetUnselected()
        {
	        m_Type.SetSelectedIndex(0);
        }
    }
}
