/*
 * Drives the monster side of the next-round panel: a pooled list of enemy rows, a boss cutscene
 * followed by a boss HP bar, and a strip of upcoming boss waves. Monster_Update compares the live
 * monster count with the count from its previous call, rebuilds the rows when the two differ, and
 * then pushes each monster into its row. Boss_Set either goes straight to OnHideEnd or plays a
 * cutscene through the cutscene component on the main battle view. CutSceneEnd and OnHideEnd then
 * release the video player, build the HP bar and clear Battle.IsPlayingCutScene. BossUI_Init has
 * to run before BossUI_Update, because the update reads the strip's children using the same
 * indices as Battle.StageBattleLogic.BossWaves.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using Utility.GameSystem.Miscellaneous;
using Pelrero;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
    public partial class UI_C_NextRound_Monster : GComponent
    {
        public Controller m_State;
        public GList m_List_Enemys;
        public UI_BossHp_Size m_BossHPManager;
        public GGraph m_Img_BackGround;
        public GList m_List_BosssShow;
        public UI_C_NextRound_Timer m_C_Timer;
        public UI_C_NextRound_Endless m_C_EndlessReward;
        public Transition m_Show;
        public Transition m_Anim;
        public Transition m_ShowEndless;
        public Transition m_ShowBoss;
        public Transition m_ShowBossHp;
        public Transition m_HideBossHp;
        public Transition m_BossToTimer;
        public Transition m_EndlessToTimer;
        public Transition m_TimerToBoss;
        public Transition m_TimerToEndless;

        /// <summary>
        /// This is the package resource URL; CreateInstance looks the component up by package and
        /// component name instead.
        /// </summary>
        public const string URL = "ui://rkteh6xhaverg";

        public static UI_C_NextRound_Monster CreateInstance()
        {
            return (UI_C_NextRound_Monster)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_Monster");
        }

        /// <summary>
        /// Fields are bound by their position in the package definition, so reordering children or
        /// transitions in the editor changes what each index returns, and a child of another type
        /// makes its cast throw.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = base.GetControllerAt(0);
            m_List_Enemys = (GList)base.GetChildAt(0);
            m_BossHPManager = (UI_BossHp_Size)base.GetChildAt(1);
            m_Img_BackGround = (GGraph)base.GetChildAt(2);
            m_List_BosssShow = (GList)base.GetChildAt(3);
            m_C_Timer = (UI_C_NextRound_Timer)base.GetChildAt(4);
            m_C_EndlessReward = (UI_C_NextRound_Endless)base.GetChildAt(5);
            m_Show = base.GetTransitionAt(0);
            m_Anim = base.GetTransitionAt(1);
            m_ShowEndless = base.GetTransitionAt(2);
            m_ShowBoss = base.GetTransitionAt(3);
            m_ShowBossHp = base.GetTransitionAt(4);
            m_HideBossHp = base.GetTransitionAt(5);
            m_BossToTimer = base.GetTransitionAt(6);
            m_EndlessToTimer = base.GetTransitionAt(7);
            m_TimerToBoss = base.GetTransitionAt(8);
            m_TimerToEndless = base.GetTransitionAt(9);
        }

        /// <summary>
        /// The battle is read from Main.Battle on every access, so this follows whichever battle is
        /// current rather than one captured at construction.
        /// </summary>
        Battle Battle => Main.Battle;

        /// <summary>
        /// The cutscene component belongs to the main battle view, not to this panel; OnUpdate,
        /// Boss_Set, CutSceneEnd and OnHideEnd all reach it through here.
        /// </summary>
        UI_C_BossCG CutScenePlayer => UICenter.View_Battle_Main.m_C_BossCG;

        #region Monster
        /// <summary>
        /// The enemy list starts visible and empty; Boss_Set may hide it later.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            m_List_Enemys.visible = true;
            m_List_Enemys.RemoveChildrenToPool();
        }

        /// <summary>
        /// Maps each monster object to the row Monster_Reload created for it, and Monster_Update
        /// walks these pairs to refresh the rows.
        /// </summary>
        Dictionary<Monster, UI_C_NextRound_MonsterItem> m_MonsterUIDict = new Dictionary<Monster, UI_C_NextRound_MonsterItem>();
        /// <summary>
        /// While a video plays with the cutscene showing, the close button's time line drains as 1
        /// - clockTime / length, so 3 s into a 12 s clip gives 0.75. Nothing happens when no player
        /// is held or the cutscene is hidden.
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (m_player == null || CutScenePlayer.visible == false)
            {
                return;
            }
            if (m_player.videoPlayer.isPlaying)
            {
                CutScenePlayer.m_Btn_Close.m_Line_Time.fillAmount = 1f - (float)(m_player.videoPlayer.clockTime / m_player.videoClip.length);
            }
        }
        /// <summary>
        /// Rows are rebuilt from scratch: old rows go back to the pool, the map is emptied, and one
        /// pooled row is added per monster in MonsterLogic.Monsters order. If the same monster
        /// appeared twice, Dictionary.Add would throw.
        /// </summary>
        public void Monster_Reload()
        {
            m_List_Enemys.RemoveChildrenToPool();
            m_MonsterUIDict.Clear();
            foreach (Monster monster in Battle.MonsterLogic.Monsters)
            {
                var monsterItem = m_List_Enemys.AddItemFromPool(UI_C_NextRound_MonsterItem.URL) as UI_C_NextRound_MonsterItem;
                m_MonsterUIDict.Add(monster, monsterItem);
            }
        }
        /// <summary>
        /// Holds the count seen by the previous Monster_Update. It starts at 0, so the first call
        /// with any monsters triggers a reload.
        /// </summary>
        private int oldMonsterAmount;
        private int newMonsterAmount;

        /// <summary>
        /// Rows are rebuilt only when the count changes. If one monster leaves and another arrives
        /// between two calls, the count stays the same and the existing rows and keys are kept.
        /// SetMonster then runs on every row, rereading icon, buff state, speed and HP.
        /// </summary>
        public void Monster_Update()
        {
            newMonsterAmount = Battle.MonsterLogic.Monsters.Count;
            if (oldMonsterAmount != newMonsterAmount)
            {
                Monster_Reload();
            }
            oldMonsterAmount = newMonsterAmount;

            foreach (KeyValuePair<Monster, UI_C_NextRound_MonsterItem> p in m_MonsterUIDict)
            {
                Monster monster = p.Key;
                UI_C_NextRound_MonsterItem monsterItem = p.Value;

                monsterItem.SetMonster(monster);
            }
        }

        /// <summary>
        /// Rows go back to the pool, but m_MonsterUIDict and oldMonsterAmount are left as they are,
        /// so the next Monster_Update rebuilds only if the count differs from the last one seen.
        /// </summary>
        public void Monster_Clear()
        {
            m_List_Enemys.RemoveChildrenToPool();
        }
        #endregion

        #region Boss
        public void UpdateUINextBoss() { }

        /// <summary>
        /// Holds the boss whose HP bar is shown; Boss_Set sets it and Boss_Clear clears it.
        /// </summary>
        Monster m_boss;

        /// <summary>
        /// Holds the HP bar attached under m_BossHPManager, or null. OnHideEnd creates a bar only
        /// while this is null, so Boss_Clear must run before a new boss can get its own bar.
        /// </summary>
        IBossHPUI m_bossHPUI;

        /// <summary>
        /// Holds the wave number at which BossUI_Update last recomputed the strip's selection.
        /// </summary>
        int m_prevWaveNumber;
        /// <summary>
        /// Holds the pooled video player of the current cutscene; it is null when none is held, and
        /// OnHideEnd despawns it.
        /// </summary>
        FairyGuiVideoPlayer m_player;
        /// <summary>
        /// Holds the index into BossWaves of the boss chosen as first alive at the last
        /// reselection, or -1 if all were finished then.
        /// </summary>
        int m_firstAliveBossWaveIndex;

        /// <summary>
        /// If boss cutscenes are off in the system settings, the boss is null, or it has no
        /// cutscene, the enemy list is hidden and OnHideEnd runs at once, so the HP bar appears
        /// without video. Otherwise the Show transition plays, then Start, and Start's "Play" hook
        /// starts the video. Either reaching the clip's end or pressing close leads to CutSceneEnd,
        /// and IsPlayingCutScene stays true until OnHideEnd.
        /// </summary>
        public void Boss_Set(Monster boss)
        {
            m_boss = boss;

            if (!Main.Game.Data.systemSetting.playBossCg || boss?.Setting.BossCutscene == null)
            {
                m_List_Enemys.visible = false;
                OnHideEnd();
                return;
            }

            if (m_boss != null && m_boss.Setting.BossCutscene != null)
            {
                m_player = CutScenePlayer.GetVideoPlayer(m_boss.Setting.BossCutscene);
                CutScenePlayer.SetBossName(m_boss.Setting.GetLocalName());

                CutScenePlayer.visible = true;
                CutScenePlayer.m_Show.Play(() =>
                {
                    CutScenePlayer.m_Start.Play();
                    CutScenePlayer.m_Start.SetHook("Play", () =>
                    {
                        // The hook only fires after the Show and Start transitions. By then a
                        // close click may already have ended the cutscene and OnHideEnd may have
                        // nulled m_player.
                        if (m_player == null)
                        {
                            return;
                        }
                        var p = m_player.videoPlayer;
                        p.loopPointReached += videoPlayer => CutSceneEnd();
                        p.Play();
                    });
                });
                Battle.IsPlayingCutScene = true;
                // The enemy list is hidden here only for bosses whose bar type is not None, so
                // bar-less bosses keep it visible during the cutscene.
                if (m_boss.Setting.HPBarType != HPBarTypes.None)
                {
                    m_List_Enemys.visible = false;
                }
                CutScenePlayer.m_Btn_Close.enabled = true;
                // Clearing first keeps a single close handler across repeated Boss_Set calls; the
                // handler disables the button so a second click does nothing.
                CutScenePlayer.m_Btn_Close.onClick.Clear();
                CutScenePlayer.m_Btn_Close.onClick.Add(() =>
                {
                    CutScenePlayer.m_Btn_Close.enabled = false;
                    CutSceneEnd();
                });
            }
        }

        /// <summary>
        /// Both the close button and the end of the clip call this. Once OnHideEnd has nulled
        /// m_player, any later call returns early.
        /// </summary>
        void CutSceneEnd()
        {
            if (m_player == null)
            {
                return;
            }
            m_player.videoPlayer.Stop();
            CutScenePlayer.m_Hide.Play(OnHideEnd);
        }

        /// <summary>
        /// Hides the cutscene and returns the player to the pool; on the skip path from Boss_Set,
        /// m_player has not been set by that call. A bar is built and shown for the current boss
        /// only if none exists yet, and Boss_CreateHPBar yields null for type None.
        /// IsPlayingCutScene is cleared on both paths.
        /// </summary>
        void OnHideEnd()
        {
            CutScenePlayer.visible = false;
            Utility.PoolSystem.SimplePools.Despawn(m_player);
            m_player = null;

            if (m_boss != null && m_bossHPUI == null)
            {
                m_bossHPUI = Boss_CreateHPBar(m_boss.Setting.HPBarType);
                if (m_bossHPUI != null)
                {
                    m_bossHPUI.SetMonster(m_boss);
                    m_bossHPUI.Show();
                }
            }
            Battle.IsPlayingCutScene = false;
        }

        /// <summary>
        /// Hides the bar, forgets the boss and disposes the bar, which lets the next OnHideEnd
        /// build a fresh one.
        /// </summary>
        public void Boss_Clear()
        {
            m_bossHPUI?.Hide();
            m_boss = null;
            Boss_DisposeHPBar();
        }

        public void Boss_UpdateUI()
        {
            if (m_bossHPUI == null)
            {
                return;
            }
            if (m_boss != null)
            {
                m_bossHPUI.UpdateUI();
            }
        }

        /// <summary>
        /// Maps the bar type to a concrete bar component, stores it in m_bossHPUI and also returns
        /// it. None gives null, and any type not listed throws NotImplementedException. The bar is
        /// attached to m_BossHPManager through the main battle view's path, and the GObject cast
        /// requires each bar type to be a GObject.
        /// </summary>
        IBossHPUI Boss_CreateHPBar(HPBarTypes type)
        {
            switch (type)
            {
                case HPBarTypes.None:
                    m_bossHPUI = null;
                    break;
                case HPBarTypes.Elite_01:
                    m_bossHPUI = UI_C_BossHp_Elite_01.CreateInstance();
                    break;
                case HPBarTypes.Elite_02:
                    m_bossHPUI = UI_C_BossHp_Elite_02.CreateInstance();
                    break;
                case HPBarTypes.Elite_03:
                    m_bossHPUI = UI_C_BossHp_Elite_03.CreateInstance();
                    break;
                case HPBarTypes.Elite_04:
                    m_bossHPUI = UI_C_BossHp_Elite_04.CreateInstance();
                    break;
                case HPBarTypes.Elite_05:
                    m_bossHPUI = UI_C_BossHp_Elite_05.CreateInstance();
                    break;
                case HPBarTypes.Elite_06:
                    m_bossHPUI = UI_C_BossHp_Elite_06.CreateInstance();
                    break;
                case HPBarTypes.Elite_07:
                    m_bossHPUI = UI_C_BossHp_Elite_07.CreateInstance();
                    break;
                case HPBarTypes.Elite_08:
                    m_bossHPUI = UI_C_BossHp_Elite_08.CreateInstance();
                    break;
                case HPBarTypes.Elite_09:
                    m_bossHPUI = UI_C_BossHp_Elite_09.CreateInstance();
                    break;
                case HPBarTypes.Elite_10:
                    m_bossHPUI = UI_C_BossHp_Elite_10.CreateInstance();
                    break;
                case HPBarTypes.Elite_11:
                    m_bossHPUI = UI_C_BossHp_Elite_11.CreateInstance();
                    break;
                case HPBarTypes.Elite_12:
                    m_bossHPUI = UI_C_BossHp_Elite_12.CreateInstance();
                    break;
                case HPBarTypes.Elite_13:
                    m_bossHPUI = UI_C_BossHp_Elite_13.CreateInstance();
                    break;
                case HPBarTypes.Boss_14:
                    m_bossHPUI = UI_C_BossHp_Elite_14.CreateInstance();
                    break;
                case HPBarTypes.Boss_15:
                    m_bossHPUI = UI_C_BossHp_Boss_15.CreateInstance();
                    break;
                case HPBarTypes.Boss_16:
                    m_bossHPUI = UI_C_BossHp_Boss_16.CreateInstance();
                    break;
                case HPBarTypes.Boss_17:
                    m_bossHPUI = UI_C_BossHp_Boss_17.CreateInstance();
                    break;
                case HPBarTypes.Boss_18:
                    m_bossHPUI = UI_C_BossHp_Boss_18.CreateInstance();
                    break;
                case HPBarTypes.Boss_19:
                    m_bossHPUI = UI_C_BossHp_Boss_19.CreateInstance();
                    break;
                case HPBarTypes.Boss_20:
                    m_bossHPUI = UI_C_BossHp_Boss_20.CreateInstance();
                    break;
                case HPBarTypes.Boss_21:
                    m_bossHPUI = UI_C_BossHp_Boss_21.CreateInstance();
                    break;
                case HPBarTypes.Boss_22:
                    m_bossHPUI = UI_C_BossHp_Boss_22.CreateInstance();
                    break;
                case HPBarTypes.Polux:
                    m_bossHPUI = UI_C_BossHp_Boss_23.CreateInstance();
                    break;
                case HPBarTypes.Vari:
                    m_bossHPUI = UI_C_BossHp_Boss_24.CreateInstance();
                    break;
                case HPBarTypes.DamageTest:
                    m_bossHPUI = UI_C_BossHp_FinalTest.CreateInstance();
                    break;
                default:
                    throw new NotImplementedException();
            }

            if (m_bossHPUI != null)
            {
                UICenter.View_Battle_Main.m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster.m_BossHPManager.AddChild((GObject)m_bossHPUI);
            }
            return m_bossHPUI;
        }
        /// <summary>
        /// The null-conditional skips Dispose when there is no bar.
        /// </summary>
        void Boss_DisposeHPBar()
        {
            ((GObject)m_bossHPUI)?.Dispose();
            m_bossHPUI = null;
        }

        #region Boss UI
        /// <summary>
        /// Resets wave tracking and adds one pooled entry per boss wave, in BossWaves order, each
        /// showing the icon of the wave's first monster, so every boss wave needs at least one
        /// WaveMonsters entry. BossUI_Update then fills in the counters and the selection.
        /// </summary>
        public void BossUI_Init()
        {
            m_prevWaveNumber = 0;
            m_List_BosssShow.RemoveChildrenToPool();
            var bossWaves = Battle.StageBattleLogic.BossWaves;
            for (int i = 0; i < bossWaves.Count; i++)
            {
                Battle.C_StageBattleLogic.WaveData waveData = bossWaves[i];
                var ui = (UI_C_NextRound_Monster_BossShow)m_List_BosssShow.AddItemFromPool(UI_C_NextRound_Monster_BossShow.URL);
                ui.SetBoss(waveData.setting.WaveMonsters[0].MonsterSetting);
            }
            BossUI_Update();
        }

        public void BossUI_Update()
        {
            int Current = Battle.StageBattleLogic.WaveNumber;

            // update boss during battle
            var bossWaves = Battle.StageBattleLogic.BossWaves;
            for (int i = 0; i < bossWaves.Count; i++)
            {
                Battle.C_StageBattleLogic.WaveData waveData = bossWaves[i];
                var ui = (UI_C_NextRound_Monster_BossShow)m_List_BosssShow.GetChildAt(i);
                ui.SetBoss(waveData.setting.WaveMonsters[0].MonsterSetting);
                // A finished wave passes -1, which shows the defeated state. Otherwise the value
                // is the number of waves left: a boss wave 10 at current wave 7 gives 3, shown as
                // "03", and 0 plays the under-attack animation.
                ui.SetRestWave(waveData.IsFinished ? -1 : waveData.waveNumber - Current);
            }

            // The selection is recomputed when nothing is selected yet, or when the wave number
            // has moved since the last reselection and the boss chosen then is now finished. With
            // boss entries 0, 1 and 2 and boss 0 defeated, the selection moves to 1 on the first
            // update whose wave number differs from m_prevWaveNumber. When all bosses are
            // finished, the last entry is selected.
            if (m_List_BosssShow.selectedIndex == -1 
                || (m_prevWaveNumber != Current 
                    && bossWaves.ValidIndex(m_firstAliveBossWaveIndex) 
                    && bossWaves[m_firstAliveBossWaveIndex].IsFinished))
            {
                int alive = GetFirstAliveBossIndex();
                SetSelected(alive == -1 ? m_List_BosssShow.numChildren - 1 : alive);
                m_firstAliveBossWaveIndex = alive;
                m_prevWaveNumber = Current;
            }
        }

        void SetSelected(int index)
        {
            m_List_BosssShow.selectedIndex = index;
        }

        /// <summary>
        /// Returns the first BossWaves index whose wave is not finished, or -1 when all are
        /// finished or the list is empty.
        /// </summary>
        int GetFirstAliveBossIndex()
        {
            var bossWaves = Battle.StageBattleLogic.BossWaves;
            for (int i = 0; i < bossWaves.Count; i++)
            {
                if (!bossWaves[i].IsFinished)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion
        #endregion
    }
}
