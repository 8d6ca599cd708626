/*
 * Tracks which achievements are unlocked, how far each has progressed numerically and which
 * rewards have been claimed. It exposes that state to the logic framework as properties, actions
 * and events. Unlock first records any numeric value as best-ever progress and then defers to the
 * base collection. OnUnlock then notifies Steam, fires the local OnUnlock event, refreshes the UI
 * and may chain-unlock the aggregate achievement. Claiming runs through TryGainReward, which
 * checks unlock and claim state, fires OnClick and hands off to GainReward, which grants each
 * reward item once and saves after each grant. Reward flags and progress live in LogicData, which
 * AchievementSaveData writes and restores together with the unlock records.
 */
using System;
using System.Collections.Generic;
using Utility.DataStruct;
using Utility.GameSystem.LocalizationSystem;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.UnlockSystem;
using Utility.GameSystem.UnlockSystem.Logic;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Pelrero.MainSystem;

namespace Pelrero.AchievementSystem
{
    /// <summary>
    /// Registers the collection with the logic framework; the nested Properties, Actions and Events
    /// classes list the string keys it answers in OnQuery and OnAction and the local events it
    /// raises.
    /// </summary>
    [Definition.LogicDefinition("AchievementCollection", "成就集合")]
    public class AchievementCollection : LogicUnlockableCollection<
        AchievementSetting,
        AchievementCollection.AchievementSaveData>
    {
        [Definition.PropertyEnum]
        public class Properties
        {
            /// <summary>
            /// Queried with an achievement key as its only parameter; OnQuery answers false for
            /// keys the unlock collection has no entry for.
            /// </summary>
            [Definition.IsLocal]
            [Definition.Bool("成就否已经解锁", false)]
            [Definition.Param_Setting(typeof(AchievementSetting), "成就")]
            public const string IsUnlocked = "IsUnlocked";

            /// <summary>
            /// Looked up by key in LogicData's reward map, where a key that was never set reads as
            /// false.
            /// </summary>
            [Definition.Bool("成就是否已领取奖励", false)]
            [Definition.IsLocal]
            [Definition.Param_Setting(typeof(AchievementSetting), "成就")]
            public const string IsRewarded = "IsRewarded";
        }

        [Definition.ActionEnum]
        public class Actions
        {
            /// <summary>
            /// Calls Unlock with no data, so no progress is recorded.
            /// </summary>
            [Definition.Action("解锁_手动")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            public const string UnlockManual = "UnlockManual";

            /// <summary>
            /// The number is passed to Unlock as data, and Unlock keeps it as progress only when it
            /// beats the stored value.
            /// </summary>
            [Definition.Action("解锁_数据_数字")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            [Definition.Param_Number("当前数值", 0)]
            public const string UnlockDataNumber = "UnlockDataNumber";

            /// <summary>
            /// The bool and string variants share the number variant's path in OnAction, but Unlock
            /// records progress only for numeric data.
            /// </summary>
            [Definition.Action("解锁_数据_布尔")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            [Definition.Param_Bool("当前数值", false)]
            public const string UnlockDataBool = "UnlockDataBool";

            [Definition.Action("解锁_数据_字符串")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            [Definition.Param_String("当前数值", "")]
            public const string UnlockDataString = "UnlockDataString";

            [Definition.Action("锁定")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            public const string Lock = "Lock";
        }

        [Definition.EventEnum]
        public class Events
        {
            /// <summary>
            /// Raised from OnUnlock with the achievement key as its parameter.
            /// </summary>
            [Definition.Event("解锁时")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            public const string OnUnlock = "OnUnlock";

            /// <summary>
            /// Raised from OnLock with the achievement key as its parameter.
            /// </summary>
            [Definition.Event("锁定时")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            public const string OnLock = "OnLock";

            /// <summary>
            /// Raised from TryGainReward just before the reward is granted, and only for
            /// achievements that are unlocked and not yet claimed.
            /// </summary>
            [Definition.Event("点击时")]
            [Definition.Param_Setting(typeof(AchievementSetting), "目标物体")]
            public const string OnClick = "OnClick";
        }

        public const string CategoryKey = "AchievementCollection";
        /// <summary>
        /// Read through Main.Game on every access rather than cached.
        /// </summary>
        private Gameplay.Game Game => Main.Game;
        /// <summary>
        /// AchievementSaveData replaces this whole object on load, so code must not hold on to an
        /// earlier LogicData instance.
        /// </summary>
        public LogicData Data { get; set; } = new LogicData();

        public class LogicData
        {
            /// <summary>
            /// Holds achievement-level claim flags keyed by achievement key and per-item flags
            /// keyed by "achievementKey:rewardId"; any key that was never set counts as unclaimed.
            /// </summary>
            public Dictionary<string, bool> isRewarded = new Dictionary<string, bool>();
            /// <summary>
            /// Best numeric value seen for each achievement key; UpdateProgress only ever raises
            /// it.
            /// </summary>
            public Dictionary<string, double> unlockProgressDict = new Dictionary<string, double>();

            public bool IsRewarded(string key)
            {
                if (isRewarded.TryGetValue(key, out var value))
                {
                    return value;
                }

                return false;
            }

            /// <summary>
            /// Adds the flag or overwrites it, so repeated calls are harmless; passing false clears
            /// a claim but keeps the key.
            /// </summary>
            public void SetRewarded(string key, bool rewarded = true)
            {
                if (isRewarded.ContainsKey(key))
                {
                    isRewarded[key] = rewarded;
                }
                else
                {
                    isRewarded.Add(key, rewarded);
                }
            }
        }


        /// <summary>
        /// Takes an instance from the shared pool and runs Init before returning it, so callers
        /// always get an initialized collection.
        /// </summary>
        public static AchievementCollection Spawn()
        {
            var collection = SimplePools.Spawn<AchievementCollection>();
            collection.Init();
            return collection;
        }


        public override bool Unlock(string key, Data data = default)
        {
            // The setting is fetched without the strict flag. During the guide, an achievement
            // unlocks only if its setting allows it, and the early false return also skips
            // progress recording.
            var setting = SettingCenter.GetSetting<AchievementSetting>(key, false);
            if (Game.IsInGuide() && setting.UnlockInGuide == false) return false;
            // Progress is recorded before the base unlock runs, whatever that call returns.
            if (data.IsNumber)
            {
                var val = data.AsDouble();
                UpdateProgress(key, val);
            }

            return base.Unlock(key, data);
        }

        public override void OnUnlock(string key)
        {
            // Reports the unlock to Steam under the same key before the game-side event fires.
            SteamCenter.Achievement_UnlockAndStore(key);
            EventContext context = LocalEvent("OnUnlock");
            context = context.SetParams(key);
            context.Execute();
            // Sets the remind indicator and refreshes the unclaimed-achievement tip so the new
            // reward appears.
            Game.SetAchievementRemind(true);
            UICenter.View_Game_Main.m_C_AchievementTip.UnrewardAchievements_Set();
            // Unlocks achievement 34 (CleanWorld) once all nine boss achievements, 26 through 33
            // and 60, are unlocked. The first check stops it from being unlocked again. Because
            // this runs on every unlock, whichever boss achievement finishes last triggers it.
            if (IsUnlocked("34") == false
                && IsUnlocked("26")
                && IsUnlocked("27")
                && IsUnlocked("28")
                && IsUnlocked("29")
                && IsUnlocked("30")
                && IsUnlocked("31")
                && IsUnlocked("32")
                && IsUnlocked("33")
                && IsUnlocked("60"))
            {
                Unlock("34");
            }
        }

        public override void OnLock(string key)
        {
            EventContext context = LocalEvent("OnLock");
            context = context.SetParams(key);
            context.Execute();
        }

        /// <summary>
        /// Reads only the base collection's unlock state, not reward or progress data.
        /// </summary>
        public bool IsUnlocked(string settingKey)
        {
            return UnlockableDataCollection.IsUnlocked(settingKey);
        }

        /// <summary>
        /// 尝试获得没有奖励的成就
        /// </summary>
        public void TryGainAllLostReward()
        {
            UnityEngine.Debug.Log($"检查成就奖励");
            // Walks every achievement setting and hands those that pass the LogicData check to
            // GainReward, whose per-item flags keep any item from being granted twice.
            foreach (var setting in SettingCenter.GetSettings<AchievementSetting>())
            {
                if (Data.IsRewarded(setting.Key))
                {
                    GainReward(setting);
                }
            }
        }

        public void TryGainReward(AchievementSetting setting)
        {
            // Locked or already claimed achievements are ignored, so repeated clicks grant nothing
            // and fire no OnClick event.
            if (IsUnlocked(setting.Key) == false || Data.IsRewarded(setting.Key)) return;

            // 添加触发事件
            EventContext context = LocalEvent("OnClick");
            context = context.SetParams(setting.Key);
            context.Execute();
            GainReward(setting);
        }


        private void GainReward(AchievementSetting setting)
        {
            // The achievement-level flag is set before any item is granted. Items are tracked
            // separately, so a rerun only grants items whose own flag is still unset.
            Data.SetRewarded(setting.Key);
            foreach (var rewardSetting in setting.RewardSettings)
            {
                if (RewardItem_IsRewarded(setting, rewardSetting) == false)
                {
                    RewardItem_Gain(rewardSetting);
                    RewardItem_SetRewarded(setting, rewardSetting, true);
                    UnityEngine.Debug.Log($"获得成就奖励: {setting.ShowName} {rewardSetting.RewardId}");
                    // Saves the game state and then writes it to file after every granted item, so
                    // each grant is persisted before the next one.
                    SaveManager.SaveGame();
                    SaveManager.SaveToFile();
                }
            }
        }

        private void RewardItem_Gain(AchievementRewardSetting setting)
        {
            // Each reward type reads only its own field of the reward setting; for example, a
            // Money reward adds VarCoinReward and ignores the upgrade, effect and stage fields.
            switch (setting.RewardType)
            {
                case AchievementReward.Money:
                    Game.AddMoney(setting.VarCoinReward);
                    break;
                case AchievementReward.GameUpgrade:
                    Game.Upgrade.TryGainGameUpgrade(setting.GameUpgradeSetting.Key);
                    break;
                case AchievementReward.LevelEffect:
                    Game.Unlock.LevelEffect_Unlock(setting.LevelEffectSetting);
                    break;
                case AchievementReward.UnlockEquipStage:
                    Game.Equipment_UnlockByStageId(setting.EquipStageId);
                    break;
                default:
                    // A reward type with no case here throws, which stops GainReward partway
                    // through, after the achievement-level flag has already been set.
                    throw new NotImplementedException();
            }
        }

        private bool RewardItem_IsRewarded(AchievementSetting setting, AchievementRewardSetting rewardSetting)
        {
            string key = RewardItem_GetKey(setting, rewardSetting);
            return Data.IsRewarded(key);
        }

        private void RewardItem_SetRewarded(AchievementSetting setting, AchievementRewardSetting rewardSetting,
            bool isRewarded)
        {
            string key = RewardItem_GetKey(setting, rewardSetting);
            Data.SetRewarded(key, isRewarded);
        }

        private string RewardItem_GetKey(AchievementSetting setting, AchievementRewardSetting rewardSetting)
        {
            // Builds the per-item flag key; for example, achievement "26" with reward id 2 gives
            // "26:2", stored in the same dictionary as the plain achievement keys.
            return $"{setting.Key}:{rewardSetting.RewardId}";
        }

        public double GetProgressCurrent(AchievementSetting setting)
        {
            // An unlocked achievement always reports full progress, whatever was recorded.
            if (IsUnlocked(setting.Key))
            {
                return GetProgressMax(setting);
            }

            if (Data.unlockProgressDict.TryGetValue(setting.Key, out var val) == false)
            {
                return 0;
            }

            // Clamped to the goal; for example, a stored 12 against a goal of 10 reports 10.
            return Math.Min(val, GetProgressMax(setting));
        }

        public double GetProgressMax(AchievementSetting setting)
        {
            // A goal that is not a number counts as a single step, giving a range of 0 to 1.
            if (setting.UnlockGoalIsNumber == false)
            {
                return 1;
            }

            return setting.UnlockDataGoal.AsDouble();
        }

        private void UpdateProgress(string key, double val)
        {
            // Keeps the highest value ever reported: with 5 stored, a report of 3 is ignored and a
            // report of 8 replaces it.
            if (Data.unlockProgressDict.ContainsKey(key) == false || Data.unlockProgressDict[key] < val)
            {
                Data.unlockProgressDict[key] = val;
            }
        }

        public void ForceUnlockAll()
        {
            foreach (var setting in SettingCenter.GetSettings<AchievementSetting>())
            {
                // Forces each unlock directly in the underlying data collection instead of calling
                // Unlock, so the guide check and progress recording are skipped.
                this.UnlockableDataCollection.ForceUnlock(setting.Key);
            }

            // Refreshes the unclaimed tip once after the loop rather than once per achievement.
            UICenter.View_Game_Main.m_C_AchievementTip.UnrewardAchievements_Set();
        }

        protected override bool OnQuery(OnQueryContext context)
        {
            // Non-local queries go straight to the base class, and local keys not handled below
            // also fall back to it.
            if (!context.IsLocal)
            {
                return base.OnQuery(context);
            }

            var parameters = context.Parameters;
            switch (context.LocalKey)
            {
                case Properties.IsUnlocked:
                {
                    var key = parameters[0].AsString();
                    // A key with no entry in the unlock collection reports false instead of
                    // throwing.
                    if (UnlockableDataCollection.DictByKey.ContainsKey(key))
                    {
                        context.TryAdd_Base(UnlockableDataCollection.DictByKey[key].Unlocked);
                        return true;
                    }

                    context.TryAdd_Base(false);
                    return true;
                }
                case Properties.IsRewarded:
                {
                    var key = parameters[0].AsString();
                    var rewarded = Data.IsRewarded(key);
                    return context.TryAdd_Base(rewarded);
                }
            }

            return base.OnQuery(context);
        }

        protected override bool OnAction(OnActionContext context)
        {
            if (!context.IsLocal)
            {
                return base.OnAction(context);
            }

            var parameters = context.Parameters;
            switch (context.LocalKey)
            {
                case Actions.UnlockManual:
                    // Every action takes the achievement key as its first parameter.
                    var k = parameters[0].AsString();
                    this.Unlock(k);
                    return true;
                case Actions.UnlockDataNumber:
                case Actions.UnlockDataBool:
                case Actions.UnlockDataString:
                    var key = parameters[0].AsString();
                    // The second parameter becomes the unlock data, which Unlock treats as
                    // progress only when it is numeric.
                    var param = parameters[1];
                    this.Unlock(key, param);
                    return true;
                case Actions.Lock:
                    var k2 = parameters[0].AsString();
                    this.Lock(k2);
                    return true;
            }

            return base.OnAction(context);
        }

        /// <summary>
        /// Persists LogicData plus one UnlockableData per unlock entry; IsValid rejects any save
        /// that lacks LogicData.
        /// </summary>
        public class AchievementSaveData : BaseSaveData<AchievementCollection>
        {
            public LogicData data;
            public List<AchievementCollection.UnlockableData> unlockableDataList = new List<UnlockableData>();

            public override bool IsValid()
            {
                return data != null;
            }

            protected override void OnLoadObj(LoadContext context)
            {
                // Restores the LogicData object first, then replays each saved unlock entry
                // through ProcessUnlockable.
                Obj.Data = data;
                foreach (var unlockableData in unlockableDataList)
                {
                    Obj.ProcessUnlockable(unlockableData);
                }
            }

            protected override void OnSaveData(SaveContext context)
            {
                // Stores the live LogicData reference and appends a snapshot of every unlock
                // entry.
                data = Obj.Data;
                foreach (var unlockable in Obj.UnlockableDataCollection)
                {
                    unlockableDataList.Add(new UnlockableData(unlockable));
                }
            }
        }
    }
}
