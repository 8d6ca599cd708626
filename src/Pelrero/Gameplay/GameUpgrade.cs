/*
 * A pooled logic object representing one game upgrade. Its configuration comes from a
 * GameUpgradeSetting held by the setting component, and its changing state lives in a resettable
 * LogicData: level, unlock flag, lock countdown and use count. Max level and lottery weight are
 * fetched through local property queries on each access. IsUnlocked is true if unlocking was
 * recorded or if the setting's unlock conditions pass now, and TryUnlock records the outcome.
 * Saving stores the setting key together with the LogicData, OnQuery answers the three local
 * properties, and the AddUseTime action asks the game's upgrade system to lose this upgrade when a
 * positive use count reaches zero.
 */
using System;
using System.ComponentModel;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Utility.PoolSystem;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    [LogicDefinition("GameUpgrade", "游戏升级")]
    public partial class GameUpgrade : LogicGeneralObject<GameUpgrade>, ISavable
    {
        public const string CategoryKey = "GameUpgrade";

        #region 属性


        [Component]
        public C_LogicSettingLogic<GameUpgradeSetting> SettingLogic { get; } = new C_LogicSettingLogic<GameUpgradeSetting>();


        public GameUpgradeSetting Setting => SettingLogic.Setting;


        /// <summary>
        /// 能否继续升级
        /// </summary>
        public bool CanUpgrade => Data.currentLevel < MaxLevel;

        /// <summary>
        /// 是否可在奖池中抽出
        /// </summary>
        public bool CanLottery => IsUnlocked && Data.currentLevel < MaxLevel && Setting.CanLottery;

        /// <summary>
        /// 当前等级
        /// </summary>
        public int CurrentLevel => Data.currentLevel;

        /// <summary>
        /// 最大等级
        /// </summary>
        public int MaxLevel
        {
            // Builds a local query for the MaxLevel property and evaluates it as an int. Nothing
            // is cached, so every access runs the query again.
            get
            {
                var query = LocalQuery(Properties.MaxLevel);
                query = query.SetIsLocal(true);
                return query.ExecuteAsInt();
            }
        }

        /// <summary>
        /// 在奖池中的池重
        /// </summary>
        public int LotteryWeight
        {
            // Queried the same way as MaxLevel; the property is declared with a minimum of 1.
            get
            {
                var query = LocalQuery(Properties.LotteryWeight);
                query = query.SetIsLocal(true);
                return query.ExecuteAsInt();
            }
        }


        /// <summary>
        /// 是否已解锁（可被抽到）
        /// </summary>
        public bool IsUnlocked
        {
            get
            {
                // A recorded unlock short-circuits the check. Otherwise the conditions are checked
                // again on every call but not stored; TryUnlock does the storing.
                return Data.unlocked || Main.Game.UnlockCondition_Check(Setting.UnlockConditions);
            }
        }


        /// <summary>
        /// The configured full lock duration; LockTime below holds the remaining count in Data.
        /// </summary>
        public int MaxLockTime => Setting.LockTime;


        /// <summary>
        /// 剩余锁定时间（经过多少回合后升级）
        /// </summary>
        public int LockTime
        {
            get => Data.lockTime;
            set => Data.lockTime = value;
        }


        #endregion


        #region 生命周期


        /// <summary>
        /// Takes an instance from the pool and binds it to the given setting.
        /// </summary>
        public static GameUpgrade Spawn(GameUpgradeSetting setting)
        {
            var upgrade = SimplePools.Spawn<GameUpgrade>();

            upgrade.SettingLogic.SetSetting(setting);

            return upgrade;
        }


        /// <summary>
        /// Leaves the setting unbound; the save data's OnLoadObj later binds it by key.
        /// </summary>
        public static GameUpgrade Spawn()
        {
            var upgrade = SimplePools.Spawn<GameUpgrade>();

            return upgrade;
        }


        #endregion


        #region 数据


        [Reset]
        public LogicData Data { get; set; } = new();

        /// <summary>
        /// Holds all per-instance state. Each field is marked [Reset] and is cleared through
        /// ResetUtility, and the whole object is what gets saved.
        /// </summary>
        public class LogicData : IReset
        {
            [Reset]
            public bool unlocked = false;

            [Reset]
            public bool gained = false;

            [Reset]
            public bool justUnlock = false;

            [Reset]
            public int lockTime = 0;

            /// <summary>
            /// Zero or less means the AddUseTime action leaves the count unchanged.
            /// </summary>
            [Reset]
            public int useTime = 0;

            [Reset]
            public int currentLevel = 0;


            public void Reset()
            {
                ResetUtility.Reset(this);
            }
        }



        public Type SaveDataType => typeof(GameUpgradeSaveData);

        public class GameUpgradeSaveData : BaseSaveData<GameUpgrade>
        {
            public string settingKey;
            public LogicData data;

            /// <summary>
            /// A save entry is accepted only when it has a non-empty setting key and data.
            /// </summary>
            public override bool IsValid() => settingKey != string.Empty && data != null;

            protected override void OnLoadObj(LoadContext context)
            {
                // Binds the setting by key, then adopts the loaded LogicData instance itself as
                // this object's Data.
                Obj.SettingLogic.SetSetting(settingKey);
                Obj.Data = data;
            }

            protected override void OnSaveData(SaveContext context)
            {
                settingKey = Obj.SettingLogic.Key;
                // Stores the same LogicData reference that the object uses, not a copy.
                data = Obj.Data;
            }
        }


        #endregion


        #region Internal


        /// <summary>
        /// Levels below 1 are rejected and return false with no change. Levels above MaxLevel are
        /// clamped with a warning: with MaxLevel 3, a level of 5 logs a warning and stores 3.
        /// </summary>
        public bool Internal_SetLevel(int level)
        {
            if (level < 1) return false;

            if (MaxLevel < level)
            {
                UnityEngine.Debug.LogWarning("游戏升级等级超过上限: " + Setting.Key + ", 已设为最大等级");
            }

            Data.currentLevel = Math.Min(level, MaxLevel);

            return true;
        }

        public void Internal_AddLevel(int delta)
        {
            // The result is ignored. From level 1 with delta -1 the target is 0, which is
            // rejected, so the level stays 1. From level 0 with delta 1 the level becomes 1.
            Internal_SetLevel(CurrentLevel + delta);
        }


        /// <summary>
        /// 尝试解锁，若成功则记录。
        /// </summary>
        public bool TryUnlock()
        {
            // Once recorded, unlocking stays true without checking the conditions again.
            if (Data.unlocked) return true;

            // Stores the current evaluation, so a later call can succeed if the conditions pass by
            // then.
            Data.unlocked = IsUnlocked;
            return Data.unlocked;
        }


        #endregion


        #region Logic


        protected override bool OnQuery(OnQueryContext context)
        {
            // Supplies base values for the three local properties. Every other key falls through
            // to the base class.
            switch (context.LocalKey)
            {
                case Properties.IsUnlocked:
                    {
                        return context.TryAdd_Base(IsUnlocked);
                    }
                case Properties.CurrentLevel:
                    {
                        return context.TryAdd_Base(Data.currentLevel);
                    }
                case Properties.IsActive:
                    {
                        // Level 0, the initial value, counts as inactive; any level of 1 or more
                        // is active.
                        return context.TryAdd_Base(0 < CurrentLevel);
                    }
            }

            return base.OnQuery(context);
        }


        protected override bool OnAction(OnActionContext context)
        {
            // Only local actions are handled here; others go straight to the base class.
            if (!context.IsLocal)
            {
                return base.OnAction(context);
            }

            var parameters = context.Parameters;

            switch (context.LocalKey)
            {
                case Actions.AddUseTime:
                    {
                        // The delta is the first parameter, declared with a default of -1.
                        var delta = parameters[0].AsInt();

                        // When useTime is zero or less the action changes nothing but still
                        // reports that it was handled.
                        if (0 < Data.useTime)
                        {
                            Data.useTime += delta;

                            // Only a nonzero change that lands exactly on zero triggers the loss.
                            // For example, useTime 2 with delta -2 reaches 0 and the upgrade is
                            // lost.
                            if (delta != 0 && Data.useTime == 0)
                            {
                                Main.Game.Upgrade.TryLoseGameUpgrade(SettingLogic.Key);
                            }
                        }

                        return true;
                    }
            }


            return base.OnAction(context);
        }

        #endregion

    }



    public partial class GameUpgrade
    {
        [RelationEnum]
        public class Relations { }
    }


    #region 字典

    public partial class GameUpgrade
    {
        /// <summary>
        /// Constant keys used in queries. The attributes declare each property's type, display
        /// name, whether it is local, its minimum and whether it is configurable.
        /// </summary>
        [PropertyEnum]
        public class Properties
        {
            [Number("当前等级", true, true)]
            [IsLocal(true)]
            public const string CurrentLevel = nameof(CurrentLevel);


            [Bool("是否生效", false)]
            [IsLocal(true)]
            public const string IsActive = nameof(IsActive);


            [Bool("是否解锁", false)]
            [IsLocal(true)]
            public const string IsUnlocked = nameof(IsUnlocked);


            /// <summary>
            /// Read by the MaxLevel getter, which Internal_SetLevel uses as its clamp.
            /// </summary>
            [Number("最大等级", true, true)]
            [Min(1)]
            [Configurable]
            public const string MaxLevel = nameof(MaxLevel);


            [Number("在奖池中的权重", true, true)]
            [Min(1)]
            [Configurable]
            public const string LotteryWeight = nameof(LotteryWeight);
        }
    }


    // 事件声明区域
    public partial class GameUpgrade
    {
        [EventEnum]
        public class Events
        {
            /// <summary>
            /// 获取结束时
            /// </summary>
            [Event("获取结束时")]
            public const string OnGain_End = nameof(OnGain_End);
        }
    }


    // 动作声明区域
    public partial class GameUpgrade
    {
        [ActionEnum]
        public class Actions
        {
            /// <summary>
            /// Handled in OnAction. It takes one number parameter whose default is -1.
            /// </summary>
            [Action("增加使用次数")]
            [Param_Number(0, "增量（可为负）", -1)]
            public const string AddUseTime = nameof(AddUseTime);
        }
    }

    #endregion







}
