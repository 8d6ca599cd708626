/*
 * Wraps the recipe taskbar button from the PelreroBattleUI package. ConstructFromXML binds its
 * controllers, children and transitions by layout index, and ConstructFromResource adds hover and
 * click handlers. Hovering writes the recipe shortcut text from the system settings into the
 * shared tooltip's val variable. Clicking plays the taskbar sound and sends ClickTopMenu_Recipe to
 * the battle UI state machine. CancelSelect clears the selected flag and plays the down-to-up
 * transition so the button looks released.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Btn_Recipe : GButton
    {
        // 静态初始化
        public   FairyGUI.Controller m_button;
        public      FairyGUI.Controller m_State;
        public      FairyGUI.GGraph m_n7;
        public      FairyGUI.GGraph m_n11;
        public      FairyGUI.GLoader m_TaskBar_Loader_Recipe;
        public      FairyGUI.GTextField m_n10;
        public      FairyGUI.Transition m_UpToOver;
        public      FairyGUI.Transition m_OverToUp;
        public      FairyGUI.Transition m_OverToSelectedOver;
        public      FairyGUI.Transition m_SelectedOverToDown;
        public      FairyGUI.Transition m_DownToUp;
        public      FairyGUI.Transition m_DownToSelectedOver;
        public      FairyGUI.Transition m_SelectedOverToOver;
        public      FairyGUI.Transition m_Guide;
        public      FairyGUI.Transition m_ShowText;
        public      FairyGUI.Transition m_HideText;
        public const string URL = "ui://rkteh6xhavero";
        public static UI_Btn_Recipe CreateInstance()
        {
            return (UI_Btn_Recipe)UIPackage.CreateObject("PelreroBattleUI", "Btn_Recipe");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Indices must match the component's layout order; if a child is reordered, the cast
            // throws during construction.
            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_n7 = (GGraph)GetChildAt(0);
            m_n11 = (GGraph)GetChildAt(1);
            m_TaskBar_Loader_Recipe = (GLoader)GetChildAt(2);
            m_n10 = (GTextField)GetChildAt(3);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToSelectedOver = GetTransitionAt(2);
            m_SelectedOverToDown = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_DownToSelectedOver = GetTransitionAt(5);
            m_SelectedOverToOver = GetTransitionAt(6);
            m_Guide = GetTransitionAt(7);
            m_ShowText = GetTransitionAt(8);
            m_HideText = GetTransitionAt(9);
        }


        // 自定义添加  
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            onRollOver.Add(() =>
            {
                // The tooltip title is shared with the other taskbar buttons, so every hover
                // replaces val with this button's text.
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title("val", Pelrero.Gameplay.BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.recipe));
            });
            onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                // The button only reports the click by signal name; the state machine decides
                // which view opens.
                Main.Battle.UIFSMLogic.SendSignal("ClickTopMenu_Recipe");
            });
        }
        public void Select()
        {
        }
        public void CancelSelect()
        {
            // Assigning selected in code is not a click, so no signal is sent again; the
            // transition plays the release animation.
            selected = false;
            m_DownToUp.Play();
        }
    }
}
