/*
 * Runs the battle task bar: it binds its buttons, copies the text-display setting onto every
 * button each frame, and shows a delayed tooltip for the button under the pointer. Roll-over
 * handlers only record the hovered button in newObj. Each frame, OnUpdate calls CheckHovel, which
 * compares newObj with the previous frame's oldObj to time the hover. Once the pointer has stayed
 * on one button for two seconds, the tooltip text comes from m_BtnDict and the tooltip moves to
 * that button.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using System.Collections.Generic;
    using UnityEngine;
    using Utility;
    using Utility.GameSystem.LocalizationSystem;
    using Pelrero.Gameplay;

    public class UI_C_TaskBar : GComponent
    {
        public Controller m_State;
        public GGraph m_TaskBar;
        public UI_Btn_Recipe m_Btn_Recipe;
        public UI_Btn_Overview m_Btn_Overview;
        public UI_Btn_Equip m_Btn_Equip;
        public UI_Btn_Building m_Btn_Building;
        public UI_Btn_Card m_Btn_Card;
        public UI_Btn_Rank m_Btn_Rank;
        public UI_Btn_Start m_Btn_Start;
        public UI_Btn_Shop m_Btn_Shop;
        public UI_C_EndlessQuit m_Btn_EndLessQuit;
        public UI_C_NewGearAnimeManager m_C_NewGearAnimeManager_Equipment;
        public UI_C_NewGearAnimeManager m_C_NewGearAnimeManager_Building;
        public UI_Btn_Monster m_Btn_Monster;
        public UI_C_ToolTip_TaskBar m_C_ToolTip_TaskBar;
        public Transition m_Hide;
        public Transition m_Show;
        public Transition m_HideBattleMainUI;
        public Transition m_ShowBattleMainUI;
        public const string URL = "ui://rkteh6xhavern";
        [Reset]
        private float hoverTimer;
        [Reset]
        private Dictionary<FairyGUI.GObject, (string, string)> m_BtnDict = new Dictionary<FairyGUI.GObject, (string, string)>();
        /// <summary>
        /// newObj holds the button hovered now, or null when none is; oldObj holds its value from
        /// the previous frame.
        /// </summary>
        private FairyGUI.GObject newObj;
        private FairyGUI.GObject oldObj;

        public static UI_C_TaskBar CreateInstance()
        {
            return (UI_C_TaskBar) UIPackage.CreateObject("PelreroBattleUI", "C_TaskBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = base.GetControllerAt(0);
            this.m_TaskBar = (GGraph) base.GetChildAt(0);
            this.m_Btn_Recipe = (UI_Btn_Recipe) base.GetChildAt(1);
            this.m_Btn_Overview = (UI_Btn_Overview) base.GetChildAt(2);
            this.m_Btn_Equip = (UI_Btn_Equip) base.GetChildAt(3);
            this.m_Btn_Building = (UI_Btn_Building) base.GetChildAt(4);
            this.m_Btn_Card = (UI_Btn_Card) base.GetChildAt(5);
            this.m_Btn_Rank = (UI_Btn_Rank) base.GetChildAt(6);
            this.m_Btn_Start = (UI_Btn_Start) base.GetChildAt(7);
            this.m_Btn_Shop = (UI_Btn_Shop) base.GetChildAt(8);
            this.m_Btn_EndLessQuit = (UI_C_EndlessQuit) base.GetChildAt(9);
            this.m_C_NewGearAnimeManager_Equipment = (UI_C_NewGearAnimeManager) base.GetChildAt(10);
            this.m_C_NewGearAnimeManager_Building = (UI_C_NewGearAnimeManager) base.GetChildAt(11);
            this.m_Btn_Monster = (UI_Btn_Monster) base.GetChildAt(12);
            this.m_C_ToolTip_TaskBar = (UI_C_ToolTip_TaskBar) base.GetChildAt(13);
            this.m_Hide = base.GetTransitionAt(0);
            this.m_Show = base.GetTransitionAt(1);
            this.m_HideBattleMainUI = base.GetTransitionAt(2);
            this.m_ShowBattleMainUI = base.GetTransitionAt(3);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Init();
        }

        protected override void OnUpdate()
        {
            int index;
            base.OnUpdate();
            this.CheckHovel();
            // The state index is 0 when the setting asks for taskbar text and 1 otherwise; it is
            // reapplied to all ten buttons every frame, so a settings change shows up on the next
            // update.
            if (Main.Game.Data.systemSetting.displayTaskbarText)
            {
                index = 0;
            }
            else
            {
                index = 1;
            }
            this.m_Btn_Start.m_State.SetSelectedIndex(index);
            this.m_Btn_EndLessQuit.m_State.SetSelectedIndex(index);
            this.m_Btn_Building.m_State.SetSelectedIndex(index);
            this.m_Btn_Card.m_State.SetSelectedIndex(index);
            this.m_Btn_Equip.m_State.SetSelectedIndex(index);
            this.m_Btn_Overview.m_State.SetSelectedIndex(index);
            this.m_Btn_Rank.m_State.SetSelectedIndex(index);
            this.m_Btn_Recipe.m_State.SetSelectedIndex(index);
            this.m_Btn_Shop.m_State.SetSelectedIndex(index);
            this.m_Btn_Monster.m_State.SetSelectedIndex(index);
        }

        private void Init()
        {
            // Clearing first stops Dictionary.Add from throwing on a duplicate key if Init runs
            // more than once.
            this.m_BtnDict.Clear();
            this.m_BtnDict.Add(this.m_Btn_Monster, ("Taskbar_Enemy", "enemy"));
            this.m_BtnDict.Add(this.m_Btn_Recipe, ("TaskBar_Recipe", "recipe"));
            this.m_BtnDict.Add(this.m_Btn_Overview, ("TaskBar_Overview", "overview"));
            this.m_BtnDict.Add(this.m_Btn_Equip, ("TaskBar_Equip", "gear"));
            this.m_BtnDict.Add(this.m_Btn_Building, ("TaskBar_Building", "construct"));
            this.m_BtnDict.Add(this.m_Btn_Card, ("TaskBar_Supply", "card"));
            this.m_BtnDict.Add(this.m_Btn_Rank, ("TaskBar_Rank", "rank"));
            this.m_BtnDict.Add(this.m_Btn_Shop, ("TaskBar_Shop", "shop"));
            this.m_BtnDict.Add(this.m_Btn_EndLessQuit, ("TaskBar_EndlessQuit", "endlessQuit"));
            this.m_BtnDict.Add(this.m_Btn_Start, ("TaskBar_StartGame", "startNextWave"));
            // Only these ten buttons record hover, so the tooltip can appear only for them.
            this.SetHoverObject(this.m_Btn_Start);
            this.SetHoverObject(this.m_Btn_EndLessQuit);
            this.SetHoverObject(this.m_Btn_Building);
            this.SetHoverObject(this.m_Btn_Card);
            this.SetHoverObject(this.m_Btn_Equip);
            this.SetHoverObject(this.m_Btn_Overview);
            this.SetHoverObject(this.m_Btn_Rank);
            this.SetHoverObject(this.m_Btn_Recipe);
            this.SetHoverObject(this.m_Btn_Shop);
            this.SetHoverObject(this.m_Btn_Monster);
        }

        /// <summary>
        /// These handlers only store or clear the hovered object; all timing happens in CheckHovel
        /// on the frame update.
        /// </summary>
        private void SetHoverObject(FairyGUI.GObject obj)
        {
            obj.onRollOver.Add(() => {
                this.newObj = obj;
            });
            obj.onRollOut.Add(() => {
                this.newObj = null;
            });
        }

        private void CheckHovel()
        {
            // The timer grows only while the same non-null button was also hovered on the previous
            // frame; any change, including leaving, resets it and sets tooltip state 0. Because
            // oldObj is updated at the end, the first frame of a hover still resets, and counting
            // starts on the next frame.
            if ((this.newObj != null) && (this.newObj == this.oldObj))
            {
                this.hoverTimer += Time.deltaTime;
            }
            else
            {
                this.hoverTimer = 0f;
                this.m_C_ToolTip_TaskBar.m_State.SetSelectedIndex(0);
            }
            // Once the timer reaches two seconds (about 120 frames at 60 fps), content and
            // position are refreshed on every frame while the hover lasts, and state 1 shows the
            // tooltip.
            if (this.hoverTimer >= 2f)
            {
                this.SetTooltipContent();
                this.SetTooltipPosition();
                this.m_C_ToolTip_TaskBar.m_State.SetSelectedIndex(1);
            }
            this.oldObj = this.newObj;
        }

        private void SetTooltipContent()
        {
            Dictionary<string, KeyCode> settings = Main.Game.Data.systemSetting.setting.GetAllSettings();
            string key = this.m_BtnDict.TryGetValue<FairyGUI.GObject, (string, string)>(this.newObj, false).Item1;
            string settingKey = this.m_BtnDict.TryGetValue<FairyGUI.GObject, (string, string)>(this.newObj, false).Item2;
            this.m_C_ToolTip_TaskBar.m_Text_ToolTip_Title.text = LocalizationCenter.GetText("Misc", key, "Name");
            this.m_C_ToolTip_TaskBar.m_Text_ToolTip.text = LocalizationCenter.GetText("Misc", key, "Title");
            KeyCode keyCode = KeyCode.None;
            // When a key is bound to this action, its name from BattleShortcutSetting.ToStr fills
            // the title's "val" variable; with no binding, no variable is set.
            if (settings.TryGetValue(settingKey, out keyCode))
            {
                this.m_C_ToolTip_TaskBar.m_Text_ToolTip_Title.SetVar("val", BattleShortcutSetting.ToStr(keyCode));
            }
        }

        private void SetTooltipPosition()
        {
            // The position is copied unchanged, because the tooltip and the buttons are all
            // children of this component and share its coordinate space.
            this.m_C_ToolTip_TaskBar.position = this.newObj.position;
        }
    }
}
