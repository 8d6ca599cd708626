/*
 * A reusable confirmation dialog whose tip text and two click handlers are filled in by one of
 * three setup methods: giving up the level, exiting the app, or resetting hotkeys to defaults.
 * ConstructFromXML must run first, since it binds the children and transitions the other methods
 * use. Whichever setup ran last decides what Confirm does, while Cancel in all three just plays a
 * sound and hides.
 */
using Pelrero.Gameplay;
using FairyGUI;
using Newtonsoft.Json;
using UnityEngine;
using Utility;
using Utility.GameSystem.LocalizationSystem;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_MainUI_Config_Window : GComponent
    {
        public GGraph m_n67;
        public GImage m_n68;
        public UI_Btn_Config_Window m_Btn_Cancel;
        public UI_Btn_Config_Window m_Btn_Confirm;
        public GTextField m_Text_Tip;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhjw67zb2tb";

        public static UI_C_MainUI_Config_Window CreateInstance()
        {
            return (UI_C_MainUI_Config_Window)UIPackage.CreateObject("PelreroBattleUI", "C_MainUI_Config_Window");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are fetched by position, so this order (graph, image, cancel, confirm, tip
            // text, then transitions 0 and 1) must match the component's layout or a cast fails.
            m_n67 = (GGraph)GetChildAt(0);
            m_n68 = (GImage)GetChildAt(1);
            m_Btn_Cancel = (UI_Btn_Config_Window)GetChildAt(2);
            m_Btn_Confirm = (UI_Btn_Config_Window)GetChildAt(3);
            m_Text_Tip = (GTextField)GetChildAt(4);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
        }


        /// <summary>
        /// Resolved through Main.Battle on each access, so a Confirm click signals whichever battle
        /// is current when clicked, not when the handler was attached.
        /// </summary>
        private Battle Battle => Main.Battle;

        public void Show()
        {
            m_Show.Play();
        }
        public void Hide()
        {
            m_Hide.Play();
        }

        public void SetBox_Abandon() 
        {
            m_Text_Tip.text = LocalizationCenter.GetText("Misc", "config_Abandon", "Name");
            // The same buttons are reused by every setup, so handlers are cleared before adding;
            // otherwise a Confirm meant to quit would also run a give-up handler left from an
            // earlier setup.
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
                Battle.UIFSMLogic.SendSignal("ClickMenu_Config");
                Battle.FSMLogic.SendSignal("Level_GiveUp");
                Hide();
            });
        }

        public void SetBox_QuitGame()
        {
            m_Text_Tip.text = LocalizationCenter.GetText("Misc", "config_QuitGame", "Name");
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
                Main.FSM.SendSignal("ExitApp");
                Hide();
            });
        }

        public void SetBox_DefaultSetting()
        {
            m_Text_Tip.text = LocalizationCenter.GetText("Misc", "config_DefaultSetting", "Name");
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
                // Defaults are restored before the config panel reloads its hotkey display, so the
                // panel shows the reset values.
                Main.Game.Data.systemSetting.ShortcutKeySetting_Init();
                UICenter.View_Battle_Main.m_C_Config.Reload_Hotkey();
                Hide();
            });
        }
    }
}
