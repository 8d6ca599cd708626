/*
 * Fills one achievement card from an AchievementSetting and keeps it in step with the game's
 * achievement progress. SetMessage stores the setting in m_Setting, writes the name, icon,
 * description and award rows, and then calls SetState and ShowProgressBar. Both of those read
 * m_Setting, so they only work after SetMessage has run. SetState chooses a page of the m_State
 * controller from the unlock status and unlock type. ShowProgressBar and SetRecord read the
 * current and maximum progress from Game.Achievements.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;
using Pelrero;
using Pelrero.AchievementSystem;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_Achievement_Message : GComponent
    {
        // 最上层控制器，隐藏/显示所有面板

        public Controller m_Type;

        // 信息框状态控制器

        public Controller m_State;
        /// <summary>
        /// Page indices of the m_State controller. The values must match the page order in the
        /// package.
        /// </summary>
        private class MessageBoxState
        {
            public const int Progress = 0;
            public const int Record = 1;
            public const int Uncomplete = 2;
            public const int Completed = 3;
        }

        public GImage m_Img_BackGround;
        public UI_C_BuildingMessage_Loader_Icon m_Loader_Icon;
        public GGraph m_n47;
        public GTextField m_Text_NotUnlock;
        public GTextField m_Text_Name;
        public GList m_List_Content;
        public UI_C_Upgrade_MaxLevelTip m_n48;
        public GGraph m_Img_Record;
        public GTextField m_Text_Record;
        public GTextField m_Text_Line_Name;
        public UI_Bar_Progress m_Bar_Progress;
        public GTextField m_Text_Line_Name_Record;
        public GTextField m_Text_Line_Name_UnComplete;
        public Transition m_Lock;
        public Transition m_UnLock;
        public Transition m_Get;
        public Transition m_Progress;
        public Transition m_Record;
        public Transition m_UnComplete;

        // 通用部分

        public const string URL = "ui://jsuuai76hj9817r";

        /// <summary>
        /// Looked up through Main.Game on every access, not cached, so it always reflects the
        /// current game object.
        /// </summary>
        private Game Game => Main.Game;

        /// <summary>
        /// Set only by SetMessage. Until then it is null, and SetState, ShowProgressBar and
        /// SetRecord would dereference it.
        /// </summary>
        private AchievementSetting m_Setting = null;

        public static UI_C_Achievement_Message CreateInstance()
        {
            return (UI_C_Achievement_Message)UIPackage.CreateObject("PelreroUI", "C_Achievement_Message");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers, children and transitions are bound by index in the package's layout
            // order. An explicit cast fails at runtime if the child at an index has a different
            // type.
            this.m_Type = this.GetControllerAt(0);
            this.m_State = this.GetControllerAt(1);
            this.m_Img_BackGround = (FairyGUI.GImage)this.GetChildAt(0);
            this.m_Loader_Icon = (UI_C_BuildingMessage_Loader_Icon)this.GetChildAt(1);
            this.m_n47 = (FairyGUI.GGraph)this.GetChildAt(2);
            this.m_Text_NotUnlock = (FairyGUI.GTextField)this.GetChildAt(3);
            this.m_Text_Name = (FairyGUI.GTextField)this.GetChildAt(4);
            this.m_List_Content = (FairyGUI.GList)this.GetChildAt(5);
            this.m_n48 = (UI_C_Upgrade_MaxLevelTip)this.GetChildAt(6);
            this.m_Img_Record = (FairyGUI.GGraph)this.GetChildAt(7);
            this.m_Text_Record = (FairyGUI.GTextField)this.GetChildAt(8);
            this.m_Text_Line_Name = (FairyGUI.GTextField)this.GetChildAt(9);
            this.m_Bar_Progress = (UI_Bar_Progress)this.GetChildAt(10);
            this.m_Text_Line_Name_Record = (FairyGUI.GTextField)this.GetChildAt(11);
            this.m_Text_Line_Name_UnComplete = (FairyGUI.GTextField)this.GetChildAt(12);
            this.m_Lock = this.GetTransitionAt(0);
            this.m_UnLock = this.GetTransitionAt(1);
            this.m_Get = this.GetTransitionAt(2);
            this.m_Progress = this.GetTransitionAt(3);
            this.m_Record = this.GetTransitionAt(4);
            this.m_UnComplete = this.GetTransitionAt(5);
        }

        // 单个信息框

        public void SetMessage(AchievementSetting setting)
        {
            // Stored first because SetState, ShowProgressBar and SetRecord all read the setting
            // from this field rather than from a parameter.
            m_Setting = setting;

            m_Text_Name.text = m_Setting.GetLocalName();
            m_Loader_Icon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(setting.Icon);
            (m_List_Content.GetChildAt(0) as UI_C_Upgrade_Achievement_Target).m_Text_Explain.text = m_Setting.GetLocalDescription();
            (m_List_Content.GetChildAt(1) as UI_C_Upgrade_Achievement_Award).SetAwardDetail(setting);

            // SetState runs before the bar is filled. For the Record page it also writes
            // m_Text_Record.
            SetState();
            ShowProgressBar();
        }

        public void Show ()
        {
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }

        /// <summary>
        /// true selects page 0 of m_Type and false selects page 1.
        /// </summary>
        public void HideMessageDetail (bool boolean)
        {
            if (boolean == true)
            {
                m_Type.selectedIndex = 0;
            }
            else
            {
                m_Type.selectedIndex = 1;
            }
        }

        // 控制详情

        public void SetState()
        {
            // Checks run in order, so an unlocked achievement always shows Completed whatever its
            // unlock type or ShowProgress flag.
            if (Game.Achievements.IsUnlocked(m_Setting.Key))
            {
                m_State.SetSelectedIndex(MessageBoxState.Completed);
            }
            else if (m_Setting.ShowProgress == false && m_Setting.UnlockType == Utility.GameSystem.UnlockSystem.UnlockableSetting.UnlockTypes.Gold)
            {
                // Chosen only for a locked Gold-type setting whose ShowProgress is false. Only
                // this branch fills the record text.
                m_State.SetSelectedIndex(MessageBoxState.Record);

                SetRecord();
            }
            else if (m_Setting.UnlockType == Utility.GameSystem.UnlockSystem.UnlockableSetting.UnlockTypes.Unlock)
            {
                // Reached for Unlock-type settings, and for Gold-type settings only when
                // ShowProgress is true is ruled out by the next branch.
                m_State.SetSelectedIndex(MessageBoxState.Uncomplete);
            }
            else
            {
                // Any remaining case, including Gold with ShowProgress true, shows the progress
                // page.
                m_State.SetSelectedIndex(MessageBoxState.Progress);
            }
        }
        

        public void ShowProgressBar()
        {
            AchievementCollection sys = Game.Achievements;
            SetProgressBar(sys.GetProgressCurrent(m_Setting), sys.GetProgressMax(m_Setting));
        }

        /// <summary>
        /// The default label prints whole numbers, for example value 12 and max 500 give "12/500".
        /// </summary>
        public void SetProgressBar(double value, double max)
        {
            this.m_Bar_Progress.m_Bar_Progress.max = max;
            this.m_Bar_Progress.m_Bar_Progress.value = value;
            this.m_Bar_Progress.m_title.text = string.Format("{0:0}/{1:0}", value, max);

            // Compares the max already written to the bar. From one million up, both numbers are
            // divided by 1000, so 250000 of 2000000 shows "250K/2000K".
            if (this.m_Bar_Progress.m_Bar_Progress.max >= 1000000)
            {
                this.m_Bar_Progress.m_title.text = string.Format("{0:0}K/{1}K", value/1000, max/1000);
            }
        }

        public void SetRecord()
        {
            // Shows the current progress value rounded to a whole number with no maximum. It is
            // used by the Record page.
            m_Text_Record.text = Game.Achievements.GetProgressCurrent(m_Setting).ToString("0");
        }
    }
}
