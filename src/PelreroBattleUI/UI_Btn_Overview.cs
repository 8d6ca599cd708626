/*
 * Wraps the overview taskbar button from the PelreroBattleUI package. ConstructFromXML binds its
 * controllers, children and transitions by layout index, and ConstructFromResource adds hover and
 * click handlers. Hovering writes the overview shortcut text from the system settings into the
 * shared tooltip's val variable. Clicking plays the taskbar sound and sends ClickTopMenu_Overview
 * to the battle UI state machine. CancelSelect clears the selected flag and plays the down-to-up
 * transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Btn_Overview : GButton
    {
        // 静态初始化
        public FairyGUI.Controller m_button;
        public FairyGUI.Controller m_State;
        public FairyGUI.GGraph m_n7;
        public FairyGUI.GGraph m_n12;
        public FairyGUI.GLoader m_TaskBar_Loader_Overview;
        public FairyGUI.GTextField m_n11;
        public FairyGUI.Transition m_UpToOver;
        public FairyGUI.Transition m_OverToUp;
        public FairyGUI.Transition m_OverToSelectedOver;
        public FairyGUI.Transition m_SelectedOverToDown;
        public FairyGUI.Transition m_DownToUp;
        public FairyGUI.Transition m_Guide;
        public FairyGUI.Transition m_ShowText;
        public FairyGUI.Transition m_HideText;
        public FairyGUI.Transition m_DTOS;
        public const string URL = "ui://rkteh6xhaverp";
        public static UI_Btn_Overview CreateInstance()
        {
            return (UI_Btn_Overview)UIPackage.CreateObject("PelreroBattleUI", "Btn_Overview");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices follow the component's layout order; any reorder there must be matched here
            // or casts fail while the object is built.
            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_n7 = (GGraph)GetChildAt(0);
            m_n12 = (GGraph)GetChildAt(1);
            m_TaskBar_Loader_Overview = (GLoader)GetChildAt(2);
            m_n11 = (GTextField)GetChildAt(3);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToSelectedOver = GetTransitionAt(2);
            m_SelectedOverToDown = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_Guide = GetTransitionAt(5);
            m_ShowText = GetTransitionAt(6);
            m_HideText = GetTransitionAt(7);
            m_DTOS = GetTransitionAt(8);
        }

        // 自定义添加  
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            onRollOver.Add(() =>
            {
                // Each hover overwrites the shared title variable, so the tooltip shows whichever
                // button was hovered last.
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title("val", Pelrero.Gameplay.BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.overview));
            });
            onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                // Only the signal name reaches the state machine; opening the overview is decided
                // there.
                Main.Battle.UIFSMLogic.SendSignal("ClickTopMenu_Overview");
            });
        }
        public void Select()
        {
        }
        public void CancelSelect()
        {
            // Assigning selected in code is not a click, so no signal is sent; the transition
            // replays the release look.
            selected = false;
            m_DownToUp.Play();
        }
    }
}
