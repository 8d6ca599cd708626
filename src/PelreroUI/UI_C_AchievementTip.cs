/*
 * Shows unlocked but unrewarded achievements one at a time, granting each reward as its tip
 * appears. UnrewardAchievements_Set fills the queue from every achievement setting, and
 * OnAchievementUnlock appends to it. ShowAchievement_Start plays the Show transition and then
 * pulls the first entry. ShowNextAchievementTip dequeues a setting, grants and marks its reward,
 * fills the item child and plays the show-achievement transition, whose WaitForClick hook lets
 * OnUpdate advance on the next left click. An empty queue ends the sequence with the hide
 * transitions.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

#pragma warning disable 1591

namespace PelreroUI
{
    public class UI_C_AchievementTip : GComponent
    {
        public GGraph m_n0;
        public GGraph m_n1;
        public UI_C_AchievementTip_Item m_C_AchivenmentTip_item;
        public Transition m_ShowAchievement;
        public Transition m_HideAchievement;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://jsuuai76io0ob2ko";

        private enum Phase
        {
            Default,
            WaitForClick,
        }

        /// <summary>
        /// Starts as Default. Only the transition hook sets it to WaitForClick, and each new tip
        /// resets it to Default, so a click during the show animation is ignored.
        /// </summary>
        private Phase phase;

        public static UI_C_AchievementTip CreateInstance()
        {
            return (UI_C_AchievementTip)UIPackage.CreateObject("PelreroUI", "C_AchievementTip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children and transitions are bound by index, so these casts depend on the child and
            // transition order in the package component; reordering them there breaks the casts or
            // swaps the transitions.
            m_n0 = (GGraph)GetChildAt(0);
            m_n1 = (GGraph)GetChildAt(1);
            m_C_AchivenmentTip_item = (UI_C_AchievementTip_Item)GetChildAt(2);
            m_ShowAchievement = GetTransitionAt(0);
            m_HideAchievement = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
        }

        Pelrero.Gameplay.Game Game => Main.Game;

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // Polled every frame. While waiting, a left mouse press advances to the next tip,
            // which resets the phase first, so one press advances only once.
            if (phase == Phase.WaitForClick
                && UnityEngine.Input.GetMouseButtonDown(0))
            {
                ShowNextAchievementTip();
            }
        }

        /// <summary>
        /// Rebuilds the queue from scratch: each setting that is unlocked and not yet rewarded is
        /// enqueued, in the order the settings list yields them. Clearing first keeps repeated
        /// calls from adding duplicates.
        /// </summary>
        public void UnrewardAchievements_Set()
        {
            m_unrewardAchievements.Clear();
            // The spawned list is released when the using block ends, after the scan.
            using (var settings = Utility.Buffers.SpawnList(Utility.SettingSystem.SettingCenter.GetSettings<Pelrero.AchievementSystem.AchievementSetting>()))
            {
                foreach (var setting in settings)
                {
                    var isUnlocked = Game.Achievements.IsUnlocked(setting.Key);
                    var isRewarded = Game.Achievements.Data.IsRewarded(setting.Key);
                    if (isUnlocked && !isRewarded)
                        m_unrewardAchievements.Enqueue(setting);
                }
                UnityEngine.Debug.Log(m_unrewardAchievements.Count);
            }
        }

        /// <summary>
        /// Appends the setting as given, with no duplicate check against entries already queued.
        /// </summary>
        public void OnAchievementUnlock(Pelrero.AchievementSystem.AchievementSetting setting)
        {
            m_unrewardAchievements.Enqueue(setting);
        }

        /// <summary>
        /// Does nothing on an empty queue, so the panel never opens without content; otherwise the
        /// first tip appears only after the Show transition finishes.
        /// </summary>
        public void ShowAchievement_Start()
        {
            if (m_unrewardAchievements.Count == 0)
                return;
            visible = true;
            m_Show.Play(() => ShowNextAchievementTip());
        }

        /// <summary>
        /// On an empty queue this ends the sequence instead of showing a tip, so the click after
        /// the last tip closes the panel.
        /// </summary>
        public void ShowNextAchievementTip()
        {
            if (m_unrewardAchievements.Count == 0)
            {
                ShowAchievement_End();
                return;
            }
            phase = Phase.Default;
            var setting = m_unrewardAchievements.Dequeue();
            // The reward is granted and the achievement marked rewarded as soon as it is shown,
            // before any click, so a later UnrewardAchievements_Set scan no longer picks it up.
            Game.Achievements.TryGainReward(setting);
            Game.Achievements.Data.SetRewarded(setting.Key, true);
            UnityEngine.Debug.Log(setting.GetLocalName());
            visible = true;
            m_C_AchivenmentTip_item.SetDetail(setting);
            // Sets the show transition's XY value to the centre of the main view's start
            // component; for example, a 1920x1080 start component places the tip at (960, 540).
            m_ShowAchievement.SetValue("XY", 0.5 * UICenter.View_Game_Main.m_C_Start.width, 0.5 * UICenter.View_Game_Main.m_C_Start.height);
            // The hook fires when the transition reaches its WaitForClick label; only after that
            // can OnUpdate advance.
            m_ShowAchievement.SetHook("WaitForClick", () => phase = Phase.WaitForClick);
            m_ShowAchievement.Play();
        }

        /// <summary>
        /// Both hide transitions start together, and the panel is hidden only when m_Hide
        /// completes.
        /// </summary>
        public void ShowAchievement_End()
        {
            m_HideAchievement.Play();
            m_Hide.Play(() => visible = false);
        }

        private void Blur(GObject obj, float value = 0f)
        {
            BlurFilter blurFilter = new BlurFilter();
            blurFilter.blurSize = value;
            obj.filter = blurFilter;
        }

        /// <summary>
        /// Pending settings, shown in first-in first-out order.
        /// </summary>
        private Queue<Pelrero.AchievementSystem.AchievementSetting> m_unrewardAchievements = new Queue<Pelrero.AchievementSystem.AchievementSetting>();
    }
}
