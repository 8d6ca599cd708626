/*
 * Runs the battle's gameplay rules: core damage, money, supply level, level effects, wave-bound
 * achievements, damage reports, the wave timer, lifecycle hooks, per-frame input and the
 * variable-coin reward formula. Stage hooks such as OnWaveStart, OnWaveEnd and OnLevel_End forward
 * each phase to the sub-logics (StageBattleLogic, MonsterLogic, SystemPluginLogic, ShopLogic,
 * TurretLottery) and raise local events carrying the base wave number. Level statistics written
 * during waves feed EvalRewardVcoin and the battle result. OnLevel_End must therefore read them
 * before it calls Statistic_ClearLevel. StartRunning, ContinueRunning and StartRunningBuilding
 * each create the shared RootObject on first use, then set up the map, camera and state machines.
 */
using UnityEngine;
using FairyGUI;
using Utility.GameSystem.LocalizationSystem;

using Utility.GameSystem.LogicFramework;
using Pelrero.TurretSystem;
using Pelrero.EquipmentSystem;
using Pelrero.ConstructSystem;
using Pelrero.MonsterSystem;
using Pelrero.PerformSystem;
using Utility.GridSystem;
using Pelrero.AchievementSystem;
using Utility.GameSystem.AudioSystem;
using Utility.GameSystem.SaveSystem;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Utility.GameSystem.LogicFramework.Definition;
using Utility;

namespace Pelrero.Gameplay
{
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        #region CoreHP
        /// <summary>
        /// Applies damage to the shared core HP and plays hit or destroy feedback on every core
        /// construct. An available immunity charge ends the call before any event, HP change or
        /// feedback. Debug invincibility only sets damage to zero, so events and hit animations
        /// still run.
        /// </summary>
        public void CoreHP_ApplyDamage(int damage)
        {
            if (DebugCenter.DebugCenter.Setting.CoreInvincible)
            {
                damage = 0;
            }
            // Called before the HP change, so a hit absorbed by an immunity charge raises no
            // Core_OnApplyDamage event and no onCoreHPChange callback.
            if (Core_TryUseImmuneTimes())
            {
                return;
            }
            int prevCoreHp = CoreHP_Current;
            // The event gets the damage after the invincibility override but before HP is clamped,
            // so listeners may see more damage than the HP actually lost.
            this.LocalEvent("Core_OnApplyDamage").SetParams(damage).Execute();
            // Clamped at zero: with 3 HP and 5 damage, HP becomes 0, and the listeners below get
            // (3, 0).
            CoreHP_Current = Mathf.Max(0, CoreHP_Current - damage);
            onCoreHPChange?.Invoke(prevCoreHp, CoreHP_Current);
            foreach (Construct core in ConstructLogic.Constructs.Cores)
            {
                // Zero HP plays the destroy performer. Otherwise the core plays its hit effect and
                // queues a revive 0.7 seconds later on its own performer's task updater.
                if (CoreHP_Current == 0)
                {
                    core.InvokePerformerEvent("OnDestroy");
                }
                else
                {
                    core.InvokePerformerEvent("OnHit");
                    CoreMapObjectPerformerHelper.OnHitCore();

                    var task = Utility.TaskSystem.Tasks.WaitTime(0.7f);
                    task.E_OnSuccess.Add(() =>
                    {
                        core.InvokePerformerEvent("OnRevive");
                    });
                    // The wait task runs on this core's performer updater, so the revive event
                    // fires on the same performer that played the hit.
                    core.GetMapObjectPerformer().TaskUpdater.Add(task);
                }
            }
        }
        #endregion

        #region Money
        /// <summary>
        /// Every change to money goes through here, spends included, so the Battle_Sum_Money
        /// statistic is a net sum in which spending cancels income.
        /// </summary>
        public void Money_Add(double delta)
        {
            this.Money += delta;
            this.Statistic_Add("Battle_Sum_Money", delta);
        }

        public void Money_Set(double val)
        {
            this.Money = val;
        }

        /// <summary>
        /// Checks only range: the cost must be non-negative and no more than the current money.
        /// Money_EnableDebt plays no part here, unlike in Money_TrySpend.
        /// </summary>
        public bool Money_CanSpend(double cost)
        {
            return 0 <= cost && cost <= this.Money;
        }

        /// <summary>
        /// When debt is enabled, the cost is always deducted and money may go below zero. Otherwise
        /// a cost above the balance returns false and changes nothing.
        /// </summary>
        public bool Money_TrySpend(double cost)
        {
            if (!Money_EnableDebt && Money < cost)
            {
                return false;
            }
            Money_Add(-cost);
            return true;
        }

        /// <summary>
        /// 收益修正
        /// </summary>
        /// <param name="delta"></param>
        public void Money_AddWithFactor(double delta)
        {
            // Scales the income by Money_Factor and rounds up: 10 with a factor of 1.25 gives 12.5
            // and adds 13. Rounding up moves negative amounts toward zero, so -12.5 becomes -12.
            Money_Add(System.Math.Ceiling(delta * this.Money_Factor));
        }
        #endregion

        #region SupplyLevel
        /// <summary>
        /// 补给等级增加 <paramref name="delta"/> 级
        /// </summary>
        /// <param name="delta"></param>
        public int SupplyLevel_Add(int delta)
        {
            // Moves one level at a time in the direction of delta and checks that the target level
            // has a setting before each step. It returns the signed number of levels actually
            // moved. Example: level 2, settings up to 4, delta 5, returns 2 and leaves the level
            // at 4.
            if (delta == 0)
            {
                return 0;
            }
            var p = System.Math.Sign(delta);
            var r = 0;
            // Once a step fails, the level stops changing, so the remaining iterations check the
            // same missing setting and add nothing.
            for (var i = 0; i < System.Math.Abs(delta); i++)
            {
                if (SupplyLevel_CanUpgrade(p))
                {
                    r += p;
                    SupplyLevel += p;
                }
            }
            return r;
        }

        /// <summary>
        /// Only levels that have a SupplyLevelSetting are accepted. An unknown level returns false
        /// and leaves SupplyLevel unchanged.
        /// </summary>
        public bool SupplyLevel_Set(int val)
        {
            if (SupplyLevel_GetSetting(val) == null)
            {
                return false;
            }
            SupplyLevel = val;
            return true;
        }

        /// <summary>
        /// Counts up from 1 while the next level's setting exists, so it assumes levels run without
        /// gaps from 1. It returns 1 even when level 1 itself has no setting.
        /// </summary>
        public int SupplyLevel_GetMax()
        {
            var max = 1;
            while (SupplyLevel_GetSetting(max + 1) != null)
            {
                max += 1;
            }
            return max;
        }

        public SupplyLevelSetting SupplyLevel_GetSetting(int level)
        {
            // Settings are looked up by the level number as a string key. Passing false lets a
            // missing level come back as null, and the other supply-level methods rely on that
            // null to find the top level.
            return Utility.SettingSystem.SettingCenter.GetSetting<SupplyLevelSetting>(level.ToString(), false);
        }

        public SupplyLevelSetting SupplyLevel_GetCurrentSetting()
        {
            return SupplyLevel_GetSetting(SupplyLevel);
        }

        public double SupplyLevel_GetUpgradeCost()
        {
            return SupplyLevel_GetCurrentSetting().UpgradeCost;
        }

        /// <summary>
        /// Any signed delta can be checked; negative values test for downgrades.
        /// </summary>
        public bool SupplyLevel_CanUpgrade(int delta)
        {
            return SupplyLevel_GetSetting(SupplyLevel + delta) != null;
        }

        /// <summary>
        /// <para> 尝试升级补给等级 </para>
        /// <para> 1. 如果金钱充足, 消耗金钱, 补给等级升 1 级 </para>
        /// <para> 2. 如果没有更高的补给等级, 返回 false </para>
        /// <para> 3. 如果金钱不足, 返回 false </para>
        /// </summary>
        /// <returns></returns>
        public bool SupplyLevel_TryUpgradeWithMoney()
        {
            // Checks for a higher level before spending, so no money is taken at the top level.
            if (!SupplyLevel_CanUpgrade(1))
            {
                Debug.Log("补给等级已升至最高");
                return false;
            }

            var curLevelSetting = SupplyLevel_GetCurrentSetting();
            // The cost comes from the current level's setting, which means the price of leaving a
            // level. Money_TrySpend deducts it at once when it succeeds.
            var costMoney = Money_TrySpend(curLevelSetting.UpgradeCost);
            if (!costMoney)
            {
                Debug.Log("金钱不足");
                return false;
            }

            SupplyLevel += 1;

            return true;
        }
        #endregion

        #region LevelEffect
        /// <summary>
        /// Creates one LevelEffect from each setting and registers it in the order given.
        /// </summary>
        void LevelEffect_Init(IEnumerable<LevelEffectSetting> settings)
        {
            foreach (var setting in settings)
            {
                var levelEffect = LevelEffect.Spawn(setting);
                LevelEffect_InternalAdd(levelEffect);
            }
        }
        public void LevelEffect_InternalAdd(LevelEffect effect)
        {
            // The add callback runs before the effect joins m_levelEffects, so it does not yet see
            // the new effect in the list.
            OnAddLevelEffect(effect);
            m_levelEffects.Add(effect);
        }
        void LevelEffect_Clear()
        {
            // Each effect gets its remove callback and then goes back to its pool. The list is
            // emptied only after the loop, because removing while iterating would break the
            // foreach.
            foreach (var levelEffect in m_levelEffects)
            {
                OnRemoveLevelEffect(levelEffect);
                levelEffect.Despawn();
            }
            m_levelEffects.Clear();
        }
        #endregion

        #region Achievement
        /// <summary>
        /// 添加成就, 当关卡胜利时立即解锁
        /// </summary>
        /// <param name="setting"></param>
        public void Achievement_Wave_AddUnlockOnSuccess(AchievementSetting setting)
        {
            // The set is pending for the current wave only. It is unlocked in
            // Achievement_Wave_OnSuccess when the wave is won, and emptied at the end of every
            // wave whatever the result.
            m_achievementUnlockOnWaveSuccessSet.Add(setting);
        }

        void Achievement_Wave_Clear()
        {
            m_achievementUnlockOnWaveSuccessSet.Clear();
        }

        void Achievement_Wave_OnSuccess()
        {
            foreach (var setting in m_achievementUnlockOnWaveSuccessSet)
            {
                Game.Achievements.Unlock(setting.Key);
            }
        }
        #endregion

        #region DamageStatistic
        public void CollectWaveTurretDamageDataList(IList<DamageData> list)
        {
            // The pooled buffer is disposed by the using declaration when the method returns, so
            // only the new DamageData entries remain afterwards.
            using var turrets = Utility.Buffers.SpawnList<Turret>();
            ConstructLogic.CollectTurretOnMap(turrets);
            foreach (var turret in turrets)
            {
                // Uses each turret's damage from the last wave. The level variant below reads
                // LevelStatistic instead. Turrets no longer on the map are not listed.
                list.Add(new DamageData(turret.Setting.GetLocalShortName(), turret, turret.LastWaveStatistic.damage));
            }
        }

        public void CollectLevelTurretDamageDataList(IList<DamageData> list)
        {
            using var turrets = Utility.Buffers.SpawnList<Turret>();
            ConstructLogic.CollectTurretOnMap(turrets);
            foreach (var turret in turrets)
            {
                list.Add(new DamageData(turret.Setting.GetLocalShortName(), turret, turret.LevelStatistic.damage));
            }
        }

        /// <summary>
        /// Adds a single acid entry with no turret after the turret entries, and only if this
        /// wave's acid damage is positive.
        /// </summary>
        public void CollectWaveAllDamageDataList(IList<DamageData> list)
        {
            CollectWaveTurretDamageDataList(list);
            var acidDamage = Statistic_GetWave("Battle_Sum_AcidDamage");
            if (0 < acidDamage)
            {
                var acidName = LocalizationCenter.GetText("Misc", "Acid", "Name");
                list.Add(new DamageData(acidName, null, acidDamage));
            }
        }

        public void CollectLevelAllDamageDataList(IList<DamageData> list)
        {
            CollectLevelTurretDamageDataList(list);
            var acidDamage = Statistic_GetLevel("Battle_Sum_AcidDamage");
            if (0 < acidDamage)
            {
                var acidName = LocalizationCenter.GetText("Misc", "Acid", "Name");
                list.Add(new DamageData(acidName, null, acidDamage));
            }
        }
        #endregion

        #region WaveTimer
        /// <summary>
        /// 关卡开始计时
        /// </summary>
        public void StartTiming()
        {
            // Resets the timer to zero at each start, and switches the title's level-and-time
            // controller to state 1. EndTiming sets state 0.
            WaveTimer = 0;
            IsWaveTiming = true;
            UICenter.View_Battle_Main.m_C_Main_Title.m_C_LevelAndTime.m_State.SetSelectedIndex(1);
        }
        /// <summary>
        /// 关卡结束计时
        /// </summary>
        public void EndTiming()
        {
            IsWaveTiming = false;
            UICenter.View_Battle_Main.m_C_Main_Title.m_C_LevelAndTime.m_State.SetSelectedIndex(0);
        }
        #endregion

        #region EditorCheat
        public bool IsTutorialLevel()
        {
            var diff = Main.Game.DifficultyCurrent;
            // Counts as a tutorial only when the current difficulty's setting has the Guide type.
            return diff.Setting.Type == DifficultyTypes.Guide;
        }

        /// <summary>
        /// 即时通过当前关卡 (修改测试使用的方法)
        /// </summary>
        /// <param name="isWin"></param>
        public void Level_InstantFinish(bool isWin)
        {
            // The result is stored before the give-up signal, so whatever the state machine runs
            // on Level_GiveUp reads the chosen win flag.
            SetIsWin(isWin);
            FSMLogic.SendSignal("Level_GiveUp");
        }
        #endregion

        #region OldEquipment
        public void OldEquipment_Init()
        {
            // Subscribes once per call, so calling this twice would remove a destroyed equipment
            // twice.
            onEquipmentDestroy += OldEquipment_OnEquipmentDestroy;
        }

        public void OldEquipment_Add(Equipment equip)
        {
            if (equip == null)
            {
                Debug.LogWarning("param is null.");
                return;
            }
            m_oldEquipments.Add(equip);
        }

        /// <summary>
        /// Keeps m_oldEquipments free of equipment that has been destroyed.
        /// </summary>
        void OldEquipment_OnEquipmentDestroy(Equipment equip)
        {
            m_oldEquipments.Remove(equip);
        }
        #endregion

        #region CLifeCycle
        public void OnStageLevel_Enter()
        {
            // A battle restored from a save skips the new-level setup (initial items, recipes,
            // core HP) and only reloads the recipe UI.
            if (isLoadFromSave)
            {
                LevelLoad();
            }
            else
            {
                LevelNew();
            }
        }

        public void OnStageLevel_Exit()
        {
        }

        public void OnLevel_End()
        {
            // Must be built before Statistic_ClearLevel at the end of this method, because both
            // the reward and the endless wave count read level statistics.
            var battleResult = new BattleResult
            {
                isWin = IsWin,
                rewardMoney = EvalRewardVcoin(),
                finishedWaveNumber = FinishedWaveNumber,
                finishedEndlessWaveNumber = (int)Statistic_GetLevel("Battle_Sum_PassedWaveNumber_Endless"),
            };

            Main.Game.SetLastBattleResult(battleResult);
            if (battleResult.isWin)
            {
                Main.Game.Statistic_Add("Battle_Sum_Level_Win", 1);
                // Counts wins both in the global statistic and in the statistics of the current
                // difficulty setting.
                Main.Game.Statistic_Get(DifficultyCurrent.Setting).Sum_WinTimes += 1;
            }
            Debug.Log($"获得变量币: {battleResult.rewardMoney:0}");
            // The reward is added to the game's money, not to the battle's Money.
            Main.Game.AddMoney(battleResult.rewardMoney);

            onLevelEnd?.Invoke();
            this.LocalEvent("OnLevel_End").Execute();
            // The summary state is signalled before the achievements below run. The level effects
            // and statistics that they read are cleared only at the end of this method.
            FSMLogic.SendSignal("Enter_LevelSummary");

            Main.Game.LocalEvent("OnLevelEnd").Execute();

            Debug.Log("关卡结束");

            if (IsWin)
            {
                // Each of these calls passes a current value (money, plugin count, effect count)
                // with the achievement key.
                Game.Achievements.Unlock("14", Money);
                Game.Achievements.Unlock("15", SystemPluginLogic.OwnPluginNumber);
                var effectCount = LevelEffects.Count;
                Game.Achievements.Unlock("45", effectCount);
                Game.Achievements.Unlock("46", effectCount);
                Game.Achievements.Unlock("47", effectCount);
                if (Data.recipeSettings.Count == 1)
                {
                    Game.Achievements.Unlock("61");
                }
                var unlockMaster = Game.Achievements.IsUnlocked("65");
                if (!unlockMaster)
                {
                    // Only checked while achievement 65 is still locked. Owned turret constructs
                    // are grouped by setting, and any group of ten or more triggers the unlock.
                    using var constructRes = Utility.Buffers.SpawnList<Construct>();
                    ConstructLogic.CollectOwnTurretConstruct(constructRes);
                    var groupByConstructSet = constructRes.GroupBy(c => c.Setting);
                    foreach (var groupedConstructs in groupByConstructSet)
                    {
                        if (10 <= groupedConstructs.Count())
                        {
                            Game.Achievements.Unlock("65");
                        }
                    }
                }
                // Requires a full difficulty level of at least 3 and no equipment or plugin
                // fragment ids in the battle data.
                if (3 <= Game.Difficulty_GetCurrentFullLevel()
                    && Data.equipmentFragmentIds.IsEmpty()
                    && Data.pluginFragmentIds.IsEmpty())
                {
                    Game.Achievements.Unlock("69");
                }

                var acidTurretNumber = ConstructLogic.CountAcidTurretOnMap();
                Game.Achievements.Unlock("71", acidTurretNumber);
                Game.Achievements.Unlock("72", acidTurretNumber);
            }

            // Clears level statistics and effects, then saves. Saving last means the save holds
            // the post-level state.
            Statistic_ClearLevel();
            LevelEffect_Clear();
            SaveManager.SaveGame();
        }

        public void OnWaveStart()
        {
            // Path visibility is set from the new wave's setting before the sub-logics start the
            // wave.
            PathIndicator.SetVisiblePathType(StageBattleLogic.CurrentWaveSetting.GetPathType());

            StageBattleLogic.OnWaveStart();

            MonsterLogic.OnWaveStart();
            SystemPluginLogic.OnWaveStart();

            this.LocalEvent("OnWave_Start")
                .SetParams(StageBattleLogic.BaseWaveNumber)
                .Execute();

            // 炮塔开始波次
            foreach (var c in ConstructLogic.Constructs.Turrets)
            {
                c.Turret.OnWaveStart();
            }

            TurretLottery.OnWaveStart();
            // The return value is discarded. The call refreshes the VarCoinReward_* properties for
            // the new wave.
            EvalRewardVcoin();

            UICenter.View_Battle_Main.OnWaveStart();

            var waveData = StageBattleLogic.Wave_GetCurrentWaveData();
            var difficultyLevel = Difficulty_Level;
            // Endless-wave achievements are only checked from difficulty level 4 upward and only
            // during endless waves. They receive the endless wave number.
            if (4 <= difficultyLevel && waveData.type == C_StageBattleLogic.WaveTypes.Endless)
            {
                var endlessWaveNumber = StageBattleLogic.EndlessWaveNumber;
                Game.Achievements.Unlock("42", endlessWaveNumber);
                Game.Achievements.Unlock("43", endlessWaveNumber);
                Game.Achievements.Unlock("44", endlessWaveNumber);
            }
        }

        /// <summary>
        /// Order matters: losses damage the core first. Passed-wave statistics then count only if
        /// the core survived, then rewards and wave achievements are settled, and only then do
        /// sub-logics and listeners learn the wave is over.
        /// </summary>
        public void OnWaveEnd()
        {
            // Counts every finished wave, won or lost.
            FinishedWaveNumber += 1;
            var waveResult = StageBattleLogic.Wave_GetCurrentWaveResult();
            if (!waveResult.isWin)
            {
                // The wave's monster type picks the penalty. A type outside these three cases
                // causes no core damage.
                switch (StageBattleLogic.CurrentWaveSetting.GetMonsterType())
                {
                    case MonsterTypes.Ordinary:
                        CoreHP_ApplyDamage(CoreHP_Damage_OrdinaryWaveFail);
                        break;
                    case MonsterTypes.Elite:
                        CoreHP_ApplyDamage(CoreHP_Damage_EliteWaveFail);
                        break;
                    case MonsterTypes.Boss:
                        CoreHP_ApplyDamage(CoreHP_Damage_BossWaveFail);
                        break;
                }
            }
            // A lost wave that leaves HP above zero still counts as passed, because the condition
            // checks only HP and not the wave result.
            if (CoreHP_Current != 0)
            {
                var currentWaveData = StageBattleLogic.Wave_GetCurrentWaveData();
                switch (currentWaveData.setting.GetMonsterType())
                {
                    case MonsterTypes.Ordinary:
                        Statistic_Add("Battle_Sum_PassedWaveNumber_Ordinary", 1);
                        break;
                    case MonsterTypes.Elite:
                        Statistic_Add("Battle_Sum_PassedWaveNumber_Elite", 1);
                        break;
                    case MonsterTypes.Boss:
                        Statistic_Add("Battle_Sum_PassedWaveNumber_Boss", 1);
                        break;
                }

                if (currentWaveData.type == C_StageBattleLogic.WaveTypes.Base)
                {
                    Statistic_Add("Battle_Sum_PassedWaveNumber_Base", 1);
                }
                else if (currentWaveData.type == C_StageBattleLogic.WaveTypes.Endless)
                {
                    Statistic_Add("Battle_Sum_PassedWaveNumber_Endless", 1);
                }

                Statistic_Add("Battle_Sum_PassedWaveNumber_All", 1);
            }
            var waveData = StageBattleLogic.Wave_GetCurrentWaveData();
            // The fixed reward is paid once per wave data. The flag stops a second payout if the
            // same wave ends again.
            if (!waveData.isFixedRewardReceived)
            {
                GainWaveFixedReward(StageBattleLogic.CurrentWaveSetting);
                waveData.isFixedRewardReceived = true;
            }
            // The loot level bonus is granted on every wave end, including lost waves. The win
            // reward comes only with a win.
            GainWaveFinishLootLevelBonus();
            if (waveResult.isWin)
            {
                GainWaveWinReward(waveData.setting);
            }

            if (waveResult.isWin)
            {
                Achievement_Wave_OnSuccess();
            }
            // Pending achievements are cleared whether or not the wave was won, so none carry over
            // to the next wave.
            Achievement_Wave_Clear();

            MonsterLogic.OnWaveEnd();
            SystemPluginLogic.OnWaveEnd();
            gameCamera.DisableSpecialMode();
            this.LocalEvent("OnWave_End")
                .SetParams(StageBattleLogic.BaseWaveNumber)
                .Execute();
        }

        public void OnStageConstructStart()
        {
            this.LocalEvent("OnStageConstruct_Start")
                .SetParams(StageBattleLogic.BaseWaveNumber)
                .Execute();
            ShopLogic.OnStageConstructStart();
        }
        public void OnStageConstructEnd()
        {
            // Cancels any construction in progress before the end event and the shop and lottery
            // hooks.
            StageConstructLogic.OnCancel();

            this.LocalEvent("OnStageConstruct_End")
                .SetParams(StageBattleLogic.BaseWaveNumber)
                .Execute();
            ShopLogic.OnStageConstructEnd();
            TurretLottery.OnStageConstructEnd();
        }
        public void OnStageBattleStart()
        {
            // Wave statistics are reset before the timer starts and before the battle-start event,
            // so listeners see a clean wave.
            Statistic_ClearWave();
            StartTiming();
            ConstructLogic.OnStageBattleStart();
            this.LocalEvent("OnStageBattle_Start")
                .SetParams(StageBattleLogic.BaseWaveNumber)
                .Execute();

            onStageBattleStart?.Invoke();
        }
        public void OnStageBattleEnd()
        {
            EndTiming();
            this.LocalEvent("OnStageBattle_End")
                .SetParams(StageBattleLogic.BaseWaveNumber)
                .Execute();
        }
        #endregion
        public void OnLaterUpdate()
        {
            E_LaterUpdate?.Invoke(this, System.EventArgs.Empty);
        }

        #region Update
        private void OnMouseCoordChange(CubicGridCoord oldCoord, CubicGridCoord newCoord)
        {
            UICenter.View_Battle_Main.Placetip_Hide();
        }
        /// <summary>
        /// Runs once per frame. It tracks mouse cell changes, sends mouse signals when the pointer
        /// is not on UI (or UI is ignored), and maps the configured keys to time scale, floor and
        /// menu actions.
        /// </summary>
        public void UpdateInput()
        {
            var setting = Game.Data.systemSetting.setting;

            // event MouseEvent
            var currentMouseCoord = gameCamera.GetMouseCoord();
            // Moving to another cell hides the placement tip, then stores the new cell for the
            // next frame's comparison.
            if (currentMouseCoord != prevMouseCoord)
            {
                OnMouseCoordChange(prevMouseCoord, currentMouseCoord);
                prevMouseCoord = currentMouseCoord;
            }
            // MouseMove is sent every frame, even when the cell has not changed.
            SendFSMSignal("MouseMove", currentMouseCoord);
            // Left and right clicks go to the game only when ignoreUi is set or FairyGUI reports
            // no touch target. This keeps clicks on UI out of the world.
            if (MouseClickManager.Inst.ignoreUi || GRoot.inst.touchTarget == null)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    SendFSMSignal("MouseDown", currentMouseCoord);
                    onMouseButtonDown?.Invoke(currentMouseCoord, true);
                }
            }
            if (MouseClickManager.Inst.ignoreUi || GRoot.inst.touchTarget == null)
            {
                if (MouseClickManager.Inst.MouseRightBtnState == MouseClickManager.MouseRightBtnStates.RightButton_Click)
                {
                    SendFSMSignal("MouseRightDown", currentMouseCoord);
                    onMouseButtonDown?.Invoke(currentMouseCoord, false);
                }
            }

            // 快捷键
            if (Input.GetKeyDown(setting.speed1))
            {
                // The three speed keys set time scales of 1, 2 and 4. They work even when hotkeys
                // are disabled.
                Main.SetTimeScale(1);
            }
            if (Input.GetKeyDown(setting.speed2))
            {
                Main.SetTimeScale(2);
            }
            if (Input.GetKeyDown(setting.speed3))
            {
                Main.SetTimeScale(4);
            }

            if (IsHotkeyEnabled)
            {
                if (Input.GetKeyUp(setting.rotateConstruct))
                {
                    FSMLogic.SendSignal("Rotate");
                }
                if (Input.GetKeyUp(setting.removeAllSpawners))
                {
                    FSMLogic.SendSignal("RemoveAllSpawner");
                }
                if (Input.GetKeyDown(setting.ascentFloor))
                {
                    CurrentLevel += 1;
                }
                if (Input.GetKeyDown(setting.descentFloor))
                {
                    CurrentLevel -= 1;
                }
                // Keeps the floor within 0 to MapSize.z - 1. With 3 floors, pressing ascend on
                // floor 2 gives 3, which is clamped back to 2.
                CurrentLevel = Mathf.Clamp(CurrentLevel, 0, ConstructLogic.MapSize.z - 1);
                if (Input.GetKeyDown(setting.displayAllGears))
                {
                    UIFSMLogic.SendSignal("Click_TurretEquipment");
                }
                if (Input.GetKeyDown(setting.startNextWave))
                {
                    FSMLogic.SendSignal("StartWave");
                }

                if (Input.GetKeyDown(setting.enemy))
                {
                    UIFSMLogic.SendSignal("ClickTopMenu_Enemy");
                }
                if (Input.GetKeyDown(setting.recipe))
                {
                    UIFSMLogic.SendSignal("ClickTopMenu_Recipe");
                }
                if (Input.GetKeyDown(setting.overview))
                {
                    UIFSMLogic.SendSignal("ClickTopMenu_Overview");
                }
                if (Input.GetKeyDown(setting.gear))
                {
                    UIFSMLogic.SendSignal("ClickMenu_Equip");
                }
                if (Input.GetKeyDown(setting.construct))
                {
                    UIFSMLogic.SendSignal("ClickMenu_Building");
                }
                if (Input.GetKeyDown(setting.card))
                {
                    UIFSMLogic.SendSignal("ClickMenu_Lottery");
                }
                if (Input.GetKeyDown(setting.rank))
                {
                    UIFSMLogic.SendSignal("ClickMenu_Rank");
                }
                if (Input.GetKeyDown(setting.shop))
                {
                    UIFSMLogic.SendSignal("ClickMenu_Shop");
                }
            }

        }
        #endregion

        #region LogicMethod
        /// <summary>
        /// Statistics are initialised from the battle data first. The map is built next, so the
        /// camera range and construction logic can use its size. The FSMs start only after that,
        /// and the start events fire last.
        /// </summary>
        public void StartRunning()
        {
            if (RootObject == null)
            {
                RootObject = new GameObject("GameRoot");
            }
            Game.Statistic_BattleInit(Data.waveStatisticDict, Data.levelStatisticDict);
            ConstructLogic.InitMap();
            gameCamera.InitRange(ConstructLogic.MapSize.x, ConstructLogic.MapSize.y);
            StageConstructLogic.Init(RootObject.transform);
            InitPathIndicator();

            FSMLogic.Start();
            UIFSMLogic.Start();

            Main.Game.LocalEvent("OnBattleStart")
                .Execute();
            this.LocalEvent("OnBattleStart")
                .Execute();
        }
        /// <summary>
        /// Sets up a building-only view: camera depth 11, movement and scrolling locked, UI ignored
        /// for clicks, and the FSM started directly in the construct state. StopRunningBuilding
        /// restores depth 0 and movement.
        /// </summary>
        public void StartRunningBuilding()
        {
            if (RootObject == null)
            {
                RootObject = new GameObject("GameRoot");
            }
            gameCamera.Camera.depth = 11;
            gameCamera.enableMove = false;
            gameCamera.enableScroll = false;
            MouseClickManager.Inst.ignoreUi = true;
            gameCamera.InitRange(ConstructLogic.MapSize.x, ConstructLogic.MapSize.y);
            StageConstructLogic.Init(RootObject.transform);

            gameCamera.cameraDistance = 10f;
            FSMLogic.Start(FSMLogic.FSM.S_Construct);
        }
        /// <summary>
        /// Resumes without rebuilding the map, starting the UI FSM or raising OnBattleStart events,
        /// unlike StartRunning.
        /// </summary>
        public void ContinueRunning()
        {
            if (RootObject == null)
            {
                RootObject = new GameObject("GameRoot");
            }
            this.Game.Statistic_BattleInit(Data.waveStatisticDict, Data.levelStatisticDict);
            gameCamera.InitRange(ConstructLogic.MapSize.x, ConstructLogic.MapSize.y);
            StageConstructLogic.Init(RootObject.transform);
            InitPathIndicator();

            FSMLogic.Start();
        }
        public void StopRunning()
        {
            // The end events fire before the upgrade and achievement listeners are removed and
            // before battle statistics are cleared, so handlers can still read them.
            this.LocalEvent("OnBattleEnd")
                .Execute();
            Main.Game.LocalEvent("OnBattleEnd")
                .Execute();
            // 取消对游戏升级的监听
            OnRemoveGameUpgrades();
            // 取消对成就的监听
            OnRemoveAchievement();

            Game.Statistic_BattleClear();
        }
        public void StopRunningBuilding()
        {
            ConstructLogic.Map?.Clear();
            gameCamera.Camera.depth = 0;
            gameCamera.enableMove = true;
            gameCamera.enableScroll = true;
        }
        public void RefreshBuildingMap(Vector3Int mapSize)
        {
            ConstructLogic.Map?.Clear();
            ConstructLogic.InitMap(mapSize, null);
            // Centres the camera on the middle cell: a 5 by 7 map gives a focus point of (2, 0,
            // 3).
            gameCamera.focusPoint = new Vector3((mapSize.x - 1) / 2F, 0, (mapSize.y - 1) / 2F);
        }

        public void LevelNew()
        {
            Debug.Log("关卡开始");

            GainInitialItem();

            UICenter.View_Battle_Main.Recipe_Reload();

            TurretCraft.LoadIngredientItems();
            TurretCraft.LoadRecipe();

            CoreHP_Init();

            this.LocalEvent("OnLevel_Start")
                .Execute();
        }

        public void LevelLoad()
        {
            Debug.Log("使用战斗存档");

            UICenter.View_Battle_Main.Recipe_Reload();
        }
        #endregion

        /// <summary>
        /// debug
        /// </summary>
        public void StartWave()
        {
            SendFSMSignal("StartWave");
        }

        #region VarCoinRewardFormula
        [Reset]
        public double VarCoinReward_BaseWaveTotal { get; private set; }
        [Reset]
        public double VarCoinReward_PerEndlessWave { get; private set; }
        [Reset]
        public double VarCoinReward_Total { get; private set; }

        /// <summary>
        /// Reward = wave factor x 2^(difficulty-1) x lottery factor x temp factor (at least 1) x
        /// the golden-eagle factor, then multiplied by an endless factor. Example: 10 base waves at
        /// difficulty 3 with other factors 1 give 130 x 4 = 520.
        /// </summary>
        public double EvalRewardVcoin()
        {
            var baseWaveCount = (int)Statistic_GetLevel("Battle_Sum_PassedWaveNumber_Base");
            var difficulty = Difficulty_LevelFull;

            var waveFactor = CalWaveFactor(baseWaveCount);
            var difficultyFactor = CalDifficultyFactor(difficulty);
            var turretLotteryFactor = CalLotteryFactor();
            var tempFactor = CalTempFactor();

            VarCoinReward_BaseWaveTotal = waveFactor * difficultyFactor * turretLotteryFactor * tempFactor * VarCoin_GoldenEagleFactor;

            // The per-endless-wave value is 20% of the base total. This matches the 0.2 step in
            // the endless factor below.
            VarCoinReward_PerEndlessWave = VarCoinReward_BaseWaveTotal * 0.2;

            var endlessWaveCount = (int)Statistic_GetLevel("Battle_Sum_PassedWaveNumber_Endless");
            var endlessWaveFactor = 1d;
            if (StageBattleLogic.IsInEndless)
            {
                // Inside endless mode, the base total is scaled by 0.5 + 0.2 per endless wave
                // passed: 5 waves give 1.5. Outside endless mode the factor stays 1.
                endlessWaveFactor = 0.5 + 0.2 * endlessWaveCount;
            }

            VarCoinReward_Total = VarCoinReward_BaseWaveTotal * endlessWaveFactor;

            return VarCoinReward_Total;
        }

        public double CalWaveFactor(int wave)
        {
            // Each wave counts once, waves past 7 count twice and waves past 17 three times, all
            // times 10. Wave 20 gives (20 + 13 + 3) x 10 = 360.
            return (wave + System.Math.Max(0, wave - 7) + System.Math.Max(0, wave - 17)) * 10;
        }

        public double CalDifficultyFactor(int difficulty)
        {
            // Doubles with each difficulty step: difficulty 1 gives 1, difficulty 3 gives 4.
            return System.Math.Pow(2, difficulty - 1);
        }

        public double CalLotteryFactor()
        {
            return Game.VarCoin_LotteryFactor;
        }
        public double CalTempFactor()
        {
            // Values below 1 are raised to 1, so this factor can raise the reward but never lower
            // it.
            return System.Math.Max(1, Game.VarCoin_TempFactor);
        }
        #endregion

        public void SetIsWin(bool isWin)
        {
            if (isWin)
            {
                Debug.Log("游戏已胜利");
            }
            // Only the true case is logged. Either value is written to the battle data.
            Data.isWin = isWin;
        }

        public void SendFSMSignal(string signal, object param = null)
        {
            FSMLogic.SendSignal(signal, param);
        }

        public PassabilityUtility.Passability GetPassability(PathTypes type, CubicGridCoord coord)
        {
            // Coordinates without a map cell are impassable. Path types other than Standard and
            // Fly also get None.
            var cell = ConstructLogic.Map.GetCell(coord);
            if (cell == null)
            {
                return PassabilityUtility.Passability.None;
            }
            switch (type)
            {
                case PathTypes.Standard:
                    return cell.GroundPassability;
                case PathTypes.Fly:
                    return cell.AirPassability;
                default:
                    return PassabilityUtility.Passability.None;
            }
        }

        public TurretMod SpawnMod()
        {
            return Utility.PoolSystem.SimplePools.Spawn<TurretMod>();
        }

        /// <summary>
        /// 消耗 lotterNumberMin 以下的部分抽塔次数
        /// </summary>
        /// <param name="ratio"></param>
        /// <param name="lotteryNumberMin"></param>
        public void TurretLotteryNumber_ExchangeLootLevel(int ratio, int lotteryNumberMin)
        {
            // Spends lottery draws above lotteryNumberMin on loot levels at ratio levels per draw.
            // The count is capped at the draws needed to reach the maximum. Example: max 10,
            // current 3, ratio 3 needs ceil(7/3) = 3 draws; with 5 draws and a minimum of 1, it
            // spends 3 and adds 9 loot levels.
            var wantLootLevel = LootLevel_Max - LootLevelCurrent;
            var num = System.Math.Min(TurretLotteryNumber - lotteryNumberMin, (int)System.Math.Ceiling(wantLootLevel / (double)ratio));
            TurretLotteryNumber_InternalUse(num);
            LootLevel_Add(num * ratio);
        }

        public void TurretLotteryNumber_Gain(int num)
        {
            // Only warns about a gain below 1. The amount is still added, and the maximum-draws
            // statistic is then updated with the new total.
            if (num < 1)
            {
                Debug.LogWarning("获得抽塔次数小于1");
            }
            TurretLotteryNumber_InternalAdd(num);
            Statistic_TakeMax("Battle_Max_TurretLotteryNumber", TurretLotteryNumber);
        }
    }
}
