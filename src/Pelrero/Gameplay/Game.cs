/*
 * Game is the meta-game root that outlives single battles. Its LogicData holds money, unlock sets,
 * the key-value store, per-difficulty data and lifetime statistics. Components attached to Game
 * handle refs, settings, statuses, unlock flags, upgrades and the menu UI state machine, and Game
 * also keeps the fragment inventories and the custom constructs and platforms. GameSaveData copies
 * this state out on save and restores it in a fixed order: Data first, then the achievements,
 * upgrades, inventories, battle preparation, difficulty, statuses, and custom constructs before
 * the custom platforms that look them up. Scripted logic reaches Game through OnQuery and
 * OnAction, keyed by the Properties and Actions constants. Statistics are added to the wave, level
 * and game dictionaries, and changes to some keys trigger achievement unlock checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using Utility;
using Utility.DataStruct;
using Utility.FSMSystem;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.StatusSystem;
using Utility.GeneralObject;
using Utility.PoolSystem;
using Utility.Random;
using Utility.Serializable;
using Utility.SettingSystem;
using Utility.UpdaterSystem;
using Pelrero.AchievementSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.FragmentSystem;
using Pelrero.MonsterSystem;
using PelreroUI;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// Registered with the logic framework under the "Game" definition. CustomDefiner adds the
    /// GameStatus status category when enums load, and the class saves itself through ISavable
    /// using GameSaveData.
    /// </summary>
    [LogicDefinition("Game", "游戏")]
    [CustomDefiner(typeof(CustomDefiner))]
    public class Game : LogicGeneralObject<Game>, ISavable
    {
        public const string CategoryKey = "Game";

        /// <summary>
        /// Base price of a paid variable refresh. Difficulty_GetRefreshVariableCost multiplies it
        /// by 10 raised to the refresh count, so the price runs 60, 600, 6000 and so on.
        /// </summary>
        public const int RefreshVariableFragmentCost = 60;

        /// <summary>
        /// Raised at the end of Difficulty_RefreshVariable with the difficulty setting whose
        /// variable table was just rolled again.
        /// </summary>
        [Reset]
        public Action<DifficultySetting> onRefreshVariables;

        /// <summary>
        /// 引导难度数量
        /// </summary>
        private int m_difficultyGuideNumber;

        /// <summary>
        /// 普通难度数量
        /// </summary>
        private int m_difficultyNormalNumber;

        /// <summary>
        /// 隐藏难度数量
        /// </summary>
        private int m_difficultyHiddenNumber;

        /// <summary>
        /// 难度变更时触发
        /// </summary>
        public Action onDifficultyChange;

        #region [Model]

        #region [Data]

        /// <summary>
        /// Pooled instance that BattlePrepare_TryInit or the save loader creates on demand.
        /// BattlePrepare_Despawn returns it to the pool and sets it back to null.
        /// BattlePrepare_Clear and BattlePrepare_ConsumeFragment dereference it without a check, so
        /// it must exist before they are called.
        /// </summary>
        public BattlePrepare BattlePrepare { get; private set; }

        /// <summary>
        /// Set from outside through SetIsLoadFromSave. OnGame_Enter runs first-time setup when this
        /// is false and the post-load cleanup path when it is true.
        /// </summary>
        public bool IsLoadFromSave { get; private set; }

        #endregion

        #region [Property]
        /// <summary>
        /// Forwarded from SettingLogic, which OnSpawn fills with the global GameSetting.
        /// </summary>
        public GameSetting Setting => SettingLogic.Setting;

        //最后一次战斗结果
        public BattleResult BattleResult => Data.battleResult;

        /// <summary>
        /// Builds a new list from the GameUpgrades group ref on every access. Callers therefore get
        /// a snapshot of the connected upgrades, not the live C_Upgrade dictionary.
        /// </summary>
        public IReadOnlyList<GameUpgrade> GameUpgrades => Refs.GameUpgrades.ToList();

        /// <summary>
        /// Read-only view of the list that CustomConstruct_Add fills. OnSaveData converts each
        /// entry with ToData.
        /// </summary>
        public IReadOnlyList<ConstructSetting> CustomConstructSettings => m_customConstructSettings;

        /// <summary>
        /// Read-only view of the platforms created by GetCustomPlatform or restored by the loader.
        /// </summary>
        public IReadOnlyList<CustomPlatform> CustomPlatforms => m_customPlatforms;

        /// <summary>
        /// Stored in LogicData rather than in a field on Game, so the flag travels with the save.
        /// </summary>
        public bool CustomPlatformEnabled
        {
            get => Data.customPlatformEnabled;
            set => Data.customPlatformEnabled = value;
        }

        /// <summary>
        /// Shared random source used by the variable refresh and by the weighted custom platform
        /// pick.
        /// </summary>
        private IRandomSource Rnd => SystemRandom.Inst;

        #endregion

        /// <summary>
        /// Serializable state block. On load it is replaced as a whole (Obj.Data = data), and on
        /// save the same reference is written out. Anything that must persist belongs here; fields
        /// kept directly on Game must be rebuilt on load instead.
        /// </summary>
        public class LogicData
        {
            /// <summary>
            /// Separator placed between category, id and property by Storage_GetKey.
            /// </summary>
            public const string storageKeySeparator = ":";

            /// <summary>
            /// 游戏内金钱
            /// </summary>
            public double money;

            /// <summary>
            /// Set by SetLastBattleResult and read by the LastBattleResult_* queries in OnQuery.
            /// </summary>
            public BattleResult battleResult;

            /// <summary>
            /// OnSaveData copies the current difficulty's type into this field. The loader passes
            /// it, with difficultyLevel, to Difficulty_GetSetting to restore the selection.
            /// </summary>
            public DifficultyTypes difficultyType;

            /// <summary>
            /// Level within difficultyType. Together the two fields form the key used in
            /// m_difficultySettingDict.
            /// </summary>
            public int difficultyLevel;

            /// <summary>
            /// Number of paid variable refreshes since the last
            /// Difficulty_ResetRefreshVariableTime. It is the exponent in the refresh cost.
            /// </summary>
            public int refreshVariableTime;

            //曾经查看过成就
            public bool HaveReadAchievement;

            /// <summary>
            /// Backing value for CustomPlatformEnabled.
            /// </summary>
            public bool customPlatformEnabled;

            public int customPlatformPlanIndex;

            /// <summary>
            /// Overwritten on load when SaveManager holds a separately stored system config. On
            /// save it is stamped with the application version and also written to that separate
            /// store.
            /// </summary>
            public SystemConfig systemSetting = new SystemConfig();

            /// <summary>
            /// Keys added and removed by Recipe_Unlock and Recipe_Lock. Recipe_IsEnable consults
            /// the set only for recipes that have NeedUnlock set.
            /// </summary>
            public HashSet<string> unlockedRecipeSet = new HashSet<string>();

            /// <summary>
            /// Handbook record of plugins seen. Plugin_UnlockInHandBook adds keys and HashSet.Add
            /// ignores duplicates.
            /// </summary>
            public HashSet<string> unlockedPluginSet = new HashSet<string>();

            /// <summary>
            /// Handbook record of monsters, filled by Enemy_UnlockInHandBook.
            /// </summary>
            public HashSet<string> unlockedMonsterSet = new HashSet<string>();

            /// <summary>
            /// Unlocked map object spawn setting keys. MapObject_IsEnable for a construct also
            /// searches the item lists of these spawn settings.
            /// </summary>
            public HashSet<string> unlockedMapObjectSet = new HashSet<string>();

            /// <summary>
            /// Construct keys unlocked directly, kept apart from the spawn settings above.
            /// </summary>
            public HashSet<string> unlockedMapObjectConstructSet = new HashSet<string>();

            /// <summary>
            /// Keyed by DifficultySetting.Key. Difficulty_GetData creates each entry the first time
            /// it is looked up.
            /// </summary>
            public Dictionary<string, DifficultyData> difficultyData = new Dictionary<string, DifficultyData>();

            /// <summary>
            /// Lifetime statistic totals. Statistic_Add and Statistic_TakeMax skip this dictionary
            /// while IsInGuide is true.
            /// </summary>
            public Dictionary<string, double> gameStatisticDict = new Dictionary<string, double>();

            //难度数据统计
            [JsonProperty]
            public SerializableDictionary<string, Statistic_Difficulty> difficultyStatisticDict = new SerializableDictionary<string, Statistic_Difficulty>();

            /// <summary>
            /// Number store for scripts, reached through the GetKeyDataNumber query and the
            /// SaveKeyDataNumber action. Reading a missing key through the query inserts a default
            /// entry.
            /// </summary>
            public Dictionary<string, Data> gameDataDict = new Dictionary<string, Data>();

            //储存方案
            public Dictionary<string, Data> storageDict = new Dictionary<string, Data>();

            /// <summary>
            /// Joins the three parts with the separator. For example, ("Recipe", "R1",
            /// "isUnlocked") gives "Recipe:R1:isUnlocked", the format C_Unlock uses for its flags.
            /// </summary>
            public string Storage_GetKey(string category, string id, string property)
            {
                return category + storageKeySeparator + id + storageKeySeparator + property;
            }

            /// <summary>
            /// Returns the fallback for a missing key without inserting it, so reads leave
            /// storageDict unchanged.
            /// </summary>
            public Data Storage_GetOrDefault(string key, Data defaultValue = default)
            {
                if (!storageDict.TryGetValue(key, out var v))
                {
                    return defaultValue;
                }

                return v;
            }

            /// <summary>
            /// Adds the key or overwrites its existing value, so later writes always win.
            /// </summary>
            public void Storage_AddOrSet(string key, Data value)
            {
                if (storageDict.ContainsKey(key))
                {
                    storageDict[key] = value;
                    return;
                }

                storageDict.Add(key, value);
            }

            /// <summary>
            /// Next number for custom construct ids. It starts at 1, CustomConstruct_MoveToNextId
            /// post-increments it, and it is saved so ids stay distinct across sessions.
            /// </summary>
            public int customConstructNextId = 1;
        }

        /// <summary>
        /// Per-difficulty data. Only members marked JsonProperty are serialized.
        /// </summary>
        [Serializable]
        [JsonObject(MemberSerialization.OptIn)]
        public class DifficultyData
        {
            /// <summary>
            /// Maps a position index, clamped to 0..19 during the roll, to an equipment setting.
            /// Null means not rolled yet: Difficulty_GetVariableDict rolls it on demand, and
            /// Difficulty_ClearVariableDict sets every entry back to null.
            /// </summary>
            [JsonProperty]
            public SerializableDictionary<int, EquipmentSetting> variableDict;
        }

        /// <summary>
        /// Save snapshot of a Game. OnSaveData fills the fields from the live object, and OnLoadObj
        /// pushes them back in dependency order.
        /// </summary>
        public class GameSaveData : BaseSaveData<Game>
        {
            /// <summary>
            /// Holds the same LogicData reference as Game.Data. The loader assigns it back as the
            /// live Data.
            /// </summary>
            public LogicData data;

            /// <summary>
            /// Only statuses that are GameStatus instances are written here. Other status types in
            /// the group are not persisted.
            /// </summary>
            public List<GameStatus.StatusSaveData> statusSaveDatas = new List<GameStatus.StatusSaveData>();

            /// <summary>
            /// Written only when Achievements is non-null at save time. On load it is read into the
            /// existing collection.
            /// </summary>
            public AchievementCollection.AchievementSaveData achievementSaveData;

            public List<GameUpgrade.GameUpgradeSaveData> gameUpgrades = new List<GameUpgrade.GameUpgradeSaveData>();

            public Inventory<Guid, EquipmentFragment>.InventorySaveData equipmentFragmentInventorySaveData;

            public Inventory<Guid, SystemPluginFragment>.InventorySaveData systemPluginFragmentInventorySaveData;

            public Inventory<Guid, CustomPlatformFragment>.InventorySaveData customPlatformFragmentInventorySaveData;

            public BattlePrepare.BattlePrepareSaveData battlePrepareSaveData;

            /// <summary>
            /// Each custom construct is stored as plain ConstructSettingData and rebuilt through
            /// Construct.DataToNewSettingObject on load.
            /// </summary>
            public List<ConstructSettingData> customConstructDatas = new List<ConstructSettingData>();

            public List<CustomPlatform.CustomPlatformSaveData> customPlatformSaveDatas = new List<CustomPlatform.CustomPlatformSaveData>();

            /// <summary>
            /// Copy of the static CustomPlatform.CurrentPlanIndex taken at save time and restored
            /// with SetCurrentCustomPlatformIndex.
            /// </summary>
            public int customPlatformPlanIndex;

            public int customPlatformSlotIndex;

            /// <summary>
            /// Combines every part's IsValid result with &amp;=. That operator does not
            /// short-circuit, so every part is still checked after the first failure, and the
            /// method returns true only when all of them pass.
            /// </summary>
            public override bool IsValid()
            {
                bool result = true;
                result &= data != null;
                result &= achievementSaveData.IsValid();

                foreach (var gameUpgradeSaveData in gameUpgrades)
                {
                    result &= gameUpgradeSaveData.IsValid();
                }

                result &= equipmentFragmentInventorySaveData.IsValid();
                result &= systemPluginFragmentInventorySaveData.IsValid();
                result &= customPlatformFragmentInventorySaveData.IsValid();
                result &= battlePrepareSaveData.IsValid();

                foreach (var statusSaveData in statusSaveDatas)
                {
                    result &= statusSaveData.IsValid();
                }

                foreach (var customConstructData in customConstructDatas)
                {
                    result &= customConstructData.IsValid();
                }

                foreach (var customPlatformSaveData in customPlatformSaveDatas)
                {
                    result &= customPlatformSaveData.IsValid();
                }

                return result;
            }

            /// <summary>
            /// Order matters. Data is assigned first because later steps read from it. Upgrades are
            /// added before TryInit so it only spawns the missing ones. Custom constructs are
            /// loaded before custom platforms, whose factory looks them up by key.
            /// </summary>
            protected override void OnLoadObj(LoadContext context)
            {
                // Replaces the live LogicData. C_Unlock and the other readers go through Obj.Data,
                // so from here on they see the restored state.
                Obj.Data = data;

                #region [Achievement]

                // Fills the existing Achievements collection from the save.
                // InitAchievementCollection then ensures it exists and is connected to the Refs
                // slot.
                context.LoadObj(achievementSaveData, Obj.Achievements);
                Obj.InitAchievementCollection();

                #endregion

                #region [Upgrades]

                // Each restored upgrade is keyed by its setting key. Dictionary.Add throws if the
                // same key appears twice.
                foreach (var gameUpgradeSaveData in gameUpgrades)
                {
                    var gameUpgrade = context.LoadObj<GameUpgrade>(gameUpgradeSaveData);
                    Obj.Upgrade.GameUpgradeDict.Add(gameUpgrade.Setting.Key, gameUpgrade);
                }

                // TryInit spawns upgrades for settings missing from the save, connects them all
                // and reapplies saved levels. It runs only once per component, so this relies on
                // it not having run already for this Game.
                Obj.Upgrade.TryInit();

                #endregion

                #region [BattlePrepare]

                // The three inventories are filled in place. The Game's inventory instances stay
                // the same objects.
                context.LoadObj(equipmentFragmentInventorySaveData, Obj.EquipmentFragmentInventory);
                context.LoadObj(systemPluginFragmentInventorySaveData, Obj.SystemPluginFragmentInventory);
                context.LoadObj(customPlatformFragmentInventorySaveData, Obj.CustomPlatformFragmentInventory);

                // ??= spawns a BattlePrepare from the pool only when none exists, then loads into
                // it.
                context.LoadObj(battlePrepareSaveData, Obj.BattlePrepare ??= SimplePools.Spawn<BattlePrepare>());

                // Restores the saved difficulty after BattlePrepare exists, because Difficulty_Set
                // rechecks the selected equipment fragments. If the saved type and level no longer
                // match a setting, the lookup gives null and Difficulty_Set keeps the Normal 1
                // chosen by Difficulty_Init at spawn.
                Obj.Difficulty_Set(Obj.Difficulty_GetSetting(Obj.Data.difficultyType, Obj.Data.difficultyLevel));

                #endregion

                #region [Status]

                // Each status is recreated through StatusGroup.Add from the saved fields, not
                // loaded as an object.
                foreach (var statusSaveData in statusSaveDatas)
                {
                    Obj.StatusGroup.Add(
                        statusSaveData.settingKey,
                        statusSaveData.data.SourceId.Value,
                        statusSaveData.data.LifeTime,
                        statusSaveData.data.Layer,
                        statusSaveData.data.Value_0,
                        statusSaveData.data.Value_1,
                        statusSaveData.data.Value_2,
                        statusSaveData.data.Value_3
                    );
                }

                #endregion

                #region [自定义建筑]

                // A custom construct that fails to rebuild only logs a warning and is skipped.
                // Platforms that reference its key then fall back to the global setting lookup in
                // CustomConstruct_Get.
                foreach (var customConstructData in customConstructDatas)
                {
                    try
                    {
                        Obj.CustomConstruct_Add(Construct.DataToNewSettingObject(customConstructData).GetSetting());
                    }
                    catch (Exception)
                    {
                        Debug.LogWarning("自定义建筑读取失败");
                    }
                }

                #endregion

                #region [自定义平台]

                foreach (var customPlatformSaveData in customPlatformSaveDatas)
                {
                    // Factory the loader calls to create the platform before filling it. It
                    // resolves the construct through CustomConstruct_Get and returns null for any
                    // other save data type.
                    var customPlatform = context.LoadObj<CustomPlatform>(customPlatformSaveData, baseSaveData =>
                    {
                        if (baseSaveData is CustomPlatform.CustomPlatformSaveData saveData)
                        {
                            return new CustomPlatform(Obj.CustomConstruct_Get(saveData.settingKey), saveData.planIndex, saveData.slotIndex);
                        }

                        return null;
                    });

                    // Restored platforms are appended to the existing list without a duplicate
                    // check.
                    Obj.m_customPlatforms.Add(customPlatform);
                }

                // Restores the static current plan and slot selection saved by OnSaveData.
                CustomPlatform.SetCurrentCustomPlatformIndex(customPlatformPlanIndex, customPlatformSlotIndex, false);

                #endregion

                #region 游戏配置

                // The separately stored system config, when present, takes priority over the copy
                // inside the game save. Either way the result is applied through
                // Main.SetSystemConfig.
                if (SaveManager.LoadSystemConfig(out var systemConfig))
                {
                    Obj.Data.systemSetting = systemConfig;
                }

                Main.SetSystemConfig(Obj.Data.systemSetting);

                #endregion
            }

            /// <summary>
            /// Every list is cleared before it is refilled. If the same save object is reused,
            /// entries from an earlier pass are therefore not duplicated.
            /// </summary>
            protected override void OnSaveData(SaveContext context)
            {
                #region [系统配置]

                // Stamps the running application version before the config is written to its own
                // store.
                Obj.Data.systemSetting.version = Application.version;
                SaveManager.SaveSystemConfig(Obj.Data.systemSetting);

                #endregion

                #region [Status]

                statusSaveDatas.Clear();

                // Filters with a type pattern so only GameStatus entries are saved.
                foreach (var status in Obj.StatusGroup.statuses)
                {
                    if (status is GameStatus gameStatus)
                    {
                        var saveData = (GameStatus.StatusSaveData)context.SaveData(gameStatus);
                        statusSaveDatas.Add(saveData);
                    }
                }

                #endregion

                #region [Upgrades]

                gameUpgrades.Clear();

                // Iterates the connected upgrades from Refs. An upgrade disconnected by
                // TryLoseGameUpgrade is not written.
                foreach (var gameUpgrade in Obj.GameUpgrades)
                {
                    gameUpgrades.Add((GameUpgrade.GameUpgradeSaveData)context.SaveData(gameUpgrade));
                }

                #endregion

                #region [BattlePrepare]

                // The null-conditional chain overwrites the stored type and level only when a
                // current difficulty with a setting exists. Otherwise the values from the last
                // load or save are kept.
                if (Obj?.Refs?.DifficultyCurrent?.Entity?.Setting != null)
                {
                    Obj.Data.difficultyType = Obj.Refs.DifficultyCurrent.Entity.Setting.Type;
                    Obj.Data.difficultyLevel = Obj.Refs.DifficultyCurrent.Entity.Setting.Level;
                }

                // Each part is saved only when it exists. When one is null, its field keeps
                // whatever the previous save pass left in it.
                if (Obj.EquipmentFragmentInventory != null)
                {
                    equipmentFragmentInventorySaveData = (Inventory<Guid, EquipmentFragment>.InventorySaveData)context.SaveData(Obj.EquipmentFragmentInventory);
                }

                if (Obj.SystemPluginFragmentInventory != null)
                {
                    systemPluginFragmentInventorySaveData = (Inventory<Guid, SystemPluginFragment>.InventorySaveData)context.SaveData(Obj.SystemPluginFragmentInventory);
                }

                if (Obj.CustomPlatformFragmentInventory != null)
                {
                    customPlatformFragmentInventorySaveData = (Inventory<Guid, CustomPlatformFragment>.InventorySaveData)context.SaveData(Obj.CustomPlatformFragmentInventory);
                }

                if (Obj.BattlePrepare != null)
                {
                    battlePrepareSaveData = (BattlePrepare.BattlePrepareSaveData)context.SaveData(Obj.BattlePrepare);
                }

                if (Obj.Achievements != null)
                {
                    achievementSaveData = (AchievementCollection.AchievementSaveData)context.SaveData(Obj.Achievements);
                }

                #endregion

                // Stores the live LogicData reference, so serialization sees the values as they
                // are at write time.
                data = Obj.Data;

                customConstructDatas.Clear();

                foreach (var customConstructSetting in Obj.CustomConstructSettings)
                {
                    // Converts each custom construct to plain data, the form the loader rebuilds
                    // from.
                    customConstructDatas.Add(customConstructSetting.ToData());
                }

                customPlatformSaveDatas.Clear();

                foreach (var customPlatform in Obj.m_customPlatforms)
                {
                    // The as-cast gives a null entry if SaveData returns some other save type.
                    customPlatformSaveDatas.Add(context.SaveData(customPlatform) as CustomPlatform.CustomPlatformSaveData);
                }

                // Static selection indices from CustomPlatform, restored on load.
                customPlatformPlanIndex = CustomPlatform.CurrentPlanIndex;
                customPlatformSlotIndex = CustomPlatform.CurrentSlotIndex;
            }
        }

        /// <summary>
        /// Hooks the moment enums load for this logic category to register "GameStatus" as a status
        /// category backed by GameStatusSetting.
        /// </summary>
        private class CustomDefiner : BaseCustomDefiner
        {
            public override void OnEnumsLoaded(LogicCategorySettingObject category)
            {
                base.OnEnumsLoaded(category);
                C_BaseStatusGroup.SetupCategory(category, "GameStatus", typeof(GameStatusSetting));
            }
        }

        #region [Definition]

        #region [Enum Classes]

        /// <summary>
        /// Relation names. C_Refs.OnCreate uses them to create the ref slots, and Difficulty_Set
        /// connects through DifficultyCurrent.
        /// </summary>
        [RelationEnum]
        public class Relations
        {
            [Standard("游戏", "战斗", "Battle")]
            public const string Battle = nameof(Battle);

            [Contains("游戏", "成就集合", "AchievementCollection")]
            public const string AchievementCollection = nameof(AchievementCollection);

            [Contains("游戏", "游戏升级", "GameUpgrade", true)]
            public const string GameUpgrades = nameof(GameUpgrades);

            [Contains("游戏", "当前难度", "Difficulty", false)]
            public const string DifficultyCurrent = nameof(DifficultyCurrent);

            [Contains("游戏", "碎片抽奖", "FragmentLottery", false)]
            public const string FragmentLottery = nameof(FragmentLottery);
        }

        /// <summary>
        /// Property keys for queries. OnQuery answers some of the IsLocal keys itself, and any key
        /// it does not handle, including the Configurable ones, goes to base.OnQuery.
        /// </summary>
        [PropertyEnum]
        public class Properties
        {
            [Number("变量币/当前数量")]
            [IsLocal(true)]
            public const string Money = nameof(Money);

            [Number("变量币/奖池等级系数")]
            [Configurable]
            public const string VarCoin_LotteryFactor = nameof(VarCoin_LotteryFactor);

            [NumberStandard("变量币/临时效果系数", true)]
            [Configurable]
            public const string VarCoin_TempFactor = nameof(VarCoin_TempFactor);

            [Number("关卡效果/可配置数量")]
            [Configurable]
            public const string LevelEffect_ConfigNumber_Max = nameof(LevelEffect_ConfigNumber_Max);

            [Bool("关卡效果/系统启用")]
            [Configurable]
            public const string LevelEffect_Enable = nameof(LevelEffect_Enable);

            [Bool("系统插件/系统启用")]
            [Configurable]
            public const string SystemPlugin_Enable = nameof(SystemPlugin_Enable);

            /// <summary>
            /// The string parameter is the key looked up in LogicData.gameDataDict.
            /// </summary>
            [Number("以键 取 存档值/数值")]
            [IsLocal(true)]
            [Param_String(0, "关键字")]
            public const string GetKeyDataNumber = nameof(GetKeyDataNumber);

            [Bool("上次战斗结果/是否通关")]
            [IsLocal(true)]
            public const string LastBattleResult_IsWin = nameof(LastBattleResult_IsWin);

            [Bool("上次战斗结果/是否进入无尽关")]
            [IsLocal(true)]
            public const string LastBattleResult_IsEnterEndless = nameof(LastBattleResult_IsEnterEndless);

            [Number("上次战斗结果/通过的基础波次")]
            [IsLocal(true)]
            public const string LastBattleResult_PassedBaseWave = nameof(LastBattleResult_PassedBaseWave);

            [Number("上次战斗结果/通过的无尽波次")]
            [IsLocal(true)]
            public const string LastBattleResult_PassedEndlessWave = nameof(LastBattleResult_PassedEndlessWave);

            [Number("上次战斗结果/获得的变量币")]
            [IsLocal(true)]
            public const string LastBattleResult_Vcoin = nameof(LastBattleResult_Vcoin);

            /// <summary>
            /// The parameter is a GameUpgradeSetting key. An unknown key makes GetBySettingKey
            /// throw.
            /// </summary>
            [Number("游戏升级/指定升级/当前等级")]
            [IsLocal(true)]
            [Param_Setting(0, typeof(GameUpgradeSetting))]
            public const string GameUpgrade_Spec_Level = nameof(GameUpgrade_Spec_Level);

            [Number("游戏升级/总计/拥有数量")]
            [IsLocal(true)]
            public const string GameUpgrade_Total_OwnNumber = nameof(GameUpgrade_Total_OwnNumber);

            [Number("仓库/插件碎片数量")]
            [IsLocal(true)]
            public const string Inventory_PluginFragment_OwnNumber = nameof(Inventory_PluginFragment_OwnNumber);

            [Number("仓库/装备碎片数量")]
            [IsLocal(true)]
            public const string Inventory_EquipFragment_OwnNumber = nameof(Inventory_EquipFragment_OwnNumber);

            [Number("碎片/生命时长默认值")]
            [Configurable]
            public const string Fragment_LifeTime_Default = nameof(Fragment_LifeTime_Default);

            /// <summary>
            /// The parameter is a DifficultySetting key. The query returns Sum_WinTimes from that
            /// difficulty's statistic.
            /// </summary>
            [Number("统计/游戏/难度/通关次数")]
            [IsLocal(true)]
            [Param_Setting(0, typeof(DifficultySetting))]
            public const string Statistic_Game_Difficulty_WinTimes = nameof(Statistic_Game_Difficulty_WinTimes);

            [Number("自定义平台/槽位分数上限")]
            [Configurable]
            public const string CustomPlatformSlotMaxScore = nameof(CustomPlatformSlotMaxScore);

            [Number("自定义平台/方案分数上限")]
            [Configurable]
            public const string CustomPlatformPlanMaxScore = nameof(CustomPlatformPlanMaxScore);
        }

        /// <summary>
        /// Action keys handled in OnAction. Each case reads its parameters by index, in the order
        /// the Param attributes declare them.
        /// </summary>
        [ActionEnum]
        public class Actions
        {
            [Action("增加金钱")]
            [Param_Number(0, "delta")]
            public const string AddMoney = nameof(AddMoney);

            [Action("设置金钱")]
            [Param_Number(0, "value")]
            public const string SetMoney = nameof(SetMoney);

            /// <summary>
            /// Writes a number into gameDataDict under the given key, adding or overwriting it.
            /// </summary>
            [Action("以键 存 存档值/数值")]
            [Param_String(0, "关键字")]
            [Param_Number(1, "存档值")]
            public const string SaveKeyDataNumber = nameof(SaveKeyDataNumber);

            [Action("配方/设置使用许可")]
            [Param_Setting(0, typeof(RecipeSetting), alias: "配方")]
            [Param_Bool(1, "Enable", false)]
            public const string Recipe_SetEnable = nameof(Recipe_SetEnable);

            [Action("游戏升级/获取")]
            [Param_Setting(0, typeof(GameUpgradeSetting))]
            public const string GameUpgrade_Gain = nameof(GameUpgrade_Gain);

            [Action("解锁系统/难度/解锁")]
            [Param_Setting(0, typeof(DifficultySetting))]
            public const string Unlock_Difficulty_Unlock = nameof(Unlock_Difficulty_Unlock);

            [Action("解锁系统/装备/解锁")]
            [Param_Setting(0, typeof(EquipmentSetting))]
            public const string Unlock_Equipment_Unlock = nameof(Unlock_Equipment_Unlock);

            /// <summary>
            /// A stage id of zero or less does nothing (see Equipment_UnlockByStageId).
            /// </summary>
            [Action("解锁系统/装备/使用阶段Id解锁")]
            [Param_Number(0, "阶段Id")]
            public const string Unlock_Equipment_UnlockByStageId = nameof(Unlock_Equipment_UnlockByStageId);

            [Action("解锁系统/关卡效果/解锁")]
            [Param_Setting(0, typeof(LevelEffectSetting))]
            public const string Unlock_LevelEffect_Unlock = nameof(Unlock_LevelEffect_Unlock);

            [Action("解锁系统/地图物件/解锁")]
            [Param_Setting(0, typeof(MapObjectSpawnSetting), alias: "地图生成设定")]
            [Param_Bool(1, "Enable", false)]
            public const string MapObjectSetEnable = nameof(MapObjectSetEnable);

            [Action("解锁系统/游戏升级/解锁")]
            [Param_Setting(0, typeof(GameUpgradeSetting), alias: "游戏升级设定")]
            public const string Unlock_GameUpgrade_Unlock = nameof(Unlock_GameUpgrade_Unlock);

            [Action("统计/怪物眩晕次数/增加")]
            [Param_Number(0, "num")]
            public const string Statistic_MonsterStunTimes_Add = nameof(Statistic_MonsterStunTimes_Add);
        }

        /// <summary>
        /// Event keys. OnGame_Enter fires OnGameEnter, and C_Upgrade.OnEvent reacts to
        /// OnBattleStart and OnBattleEnd.
        /// </summary>
        [EventEnum]
        public class Events
        {
            [Event("进入游戏时")]
            public const string OnGameEnter = nameof(OnGameEnter);

            [Event("战斗开始时")]
            public const string OnBattleStart = nameof(OnBattleStart);

            [Event("战斗结束时")]
            public const string OnBattleEnd = nameof(OnBattleEnd);

            [Event("关卡结束时")]
            public const string OnLevelEnd = nameof(OnLevelEnd);
        }

        /// <summary>
        /// Key names shared by the wave, level and game statistic dictionaries. CheckAchievement
        /// reacts to only some of them.
        /// </summary>
        public class Statistics
        {
            public const string Battle_Sum_Damage = nameof(Battle_Sum_Damage);
            public const string Battle_Sum_AcidDamage = nameof(Battle_Sum_AcidDamage);
            public const string Battle_Sum_Money = nameof(Battle_Sum_Money);
            public const string Battle_Sum_Kill = nameof(Battle_Sum_Kill);
            public const string Battle_Sum_EquipNumber = nameof(Battle_Sum_EquipNumber);
            public const string Battle_Sum_SystemPluginNumber = nameof(Battle_Sum_SystemPluginNumber);
            public const string Battle_Sum_TurretLotteryNumber = nameof(Battle_Sum_TurretLotteryNumber);
            public const string Battle_Sum_TurretLottery_MoneyRefreshTimes = nameof(Battle_Sum_TurretLottery_MoneyRefreshTimes);
            public const string Battle_Sum_PassedWaveNumber_All = nameof(Battle_Sum_PassedWaveNumber_All);
            public const string Battle_Sum_PassedWaveNumber_Boss = nameof(Battle_Sum_PassedWaveNumber_Boss);
            public const string Battle_Sum_PassedWaveNumber_Elite = nameof(Battle_Sum_PassedWaveNumber_Elite);
            public const string Battle_Sum_PassedWaveNumber_Ordinary = nameof(Battle_Sum_PassedWaveNumber_Ordinary);
            public const string Battle_Sum_PassedWaveNumber_Base = nameof(Battle_Sum_PassedWaveNumber_Base);
            public const string Battle_Sum_PassedWaveNumber_Endless = nameof(Battle_Sum_PassedWaveNumber_Endless);
            public const string Battle_Sum_Level_Win = nameof(Battle_Sum_Level_Win);
            public const string Battle_Sum_PlayTime = nameof(Battle_Sum_PlayTime);
            public const string Battle_Sum_MonsterStunTimes = nameof(Battle_Sum_MonsterStunTimes);
            public const string Battle_Max_Damage = nameof(Battle_Max_Damage);
            public const string Battle_Max_AcidDamage = nameof(Battle_Max_AcidDamage);
            public const string Battle_Max_TurretEquipNumber = nameof(Battle_Max_TurretEquipNumber);
            public const string Battle_Max_TurretLotteryNumber = nameof(Battle_Max_TurretLotteryNumber);
            public const string Battle_Max_TurretCanAttackRange = nameof(Battle_Max_TurretCanAttackRange);
            public const string Battle_Max_PassedWaveNumber_Endless = nameof(Battle_Max_PassedWaveNumber_Endless);
            public const string Battle_Max_PathLength = nameof(Battle_Max_PathLength);
            public const string Battle_Max_WaveBattleTime = nameof(Battle_Max_WaveBattleTime);
            public const string Game_Sum_VariableCoin = nameof(Game_Sum_VariableCoin);
            public const string Game_Sum_VariableCoinConsume = nameof(Game_Sum_VariableCoinConsume);
            public const string Game_Sum_FragmentLotteryNumber = nameof(Game_Sum_FragmentLotteryNumber);
            public const string Game_Sum_FragmentLottery_Refresh = nameof(Game_Sum_FragmentLottery_Refresh);
            public const string Game_Sum_FragmentLottery_BigPrize = nameof(Game_Sum_FragmentLottery_BigPrize);
        }

        /// <summary>
        /// Per-difficulty counters. Statistic_Get(DifficultySetting) creates them on first lookup.
        /// Difficulty_SetMaxIfNew treats Sum_PlayTimes == 0 as never played, and the PassDifficulty
        /// unlock condition needs Sum_WinTimes &gt; 0.
        /// </summary>
        public class Statistic_Difficulty
        {
            public int Sum_PlayTimes;
            public int Sum_WinTimes;
        }

        #endregion

        #region [Refs]

        /// <summary>
        /// Ref container component; its slots are created in OnCreate.
        /// </summary>
        [Component]
        public C_Refs Refs { get; } = new C_Refs();

        public class C_Refs : C_BaseEntityRefs
        {
            public EntityRef<Battle> Battle { get; private set; }

            public EntityRef<Difficulty> DifficultyCurrent { get; private set; }

            public GroupRef<GameUpgrade> GameUpgrades { get; private set; }

            public EntityRef<AchievementCollection> AchievementCollection { get; private set; }

            /// <summary>
            /// Creates the four slots named by Relations. Single-entity refs hold one linked object
            /// each, and GameUpgrades is a group.
            /// </summary>
            protected override void OnCreate(GeneralObject obj)
            {
                base.OnCreate(obj);

                Battle = AddNewRef<Battle>(Relations.Battle);
                DifficultyCurrent = AddNewRef<Difficulty>(Relations.DifficultyCurrent);
                GameUpgrades = AddNewGroupRef<GameUpgrade>(Relations.GameUpgrades);
                AchievementCollection = AddNewRef<AchievementCollection>(Relations.AchievementCollection);
            }
        }

        #endregion

        /// <summary>
        /// Holds the GameSetting assigned in OnSpawn. The Setting property reads through it.
        /// </summary>
        [Component]
        public C_LogicSettingLogic<GameSetting> SettingLogic { get; } = new C_LogicSettingLogic<GameSetting>();

        #region [StatusGroup]

        /// <summary>
        /// Status container that the loader refills and OnSaveData reads.
        /// </summary>
        [Component]
        public C_GameStatusGroup StatusGroup { get; } = new C_GameStatusGroup();

        #endregion

        //金钱
        public double VarCoin => Data.money;

        /// <summary>
        /// 变量币临时效果系数
        /// </summary>
        public double VarCoin_TempFactor => LocalQuery(Properties.VarCoin_TempFactor).ExecuteAsDouble();

        /// <summary>
        /// 变量币奖池等级系数
        /// </summary>
        public double VarCoin_LotteryFactor => LocalQuery(Properties.VarCoin_LotteryFactor).ExecuteAsDouble();

        /// <summary>
        /// 关卡效果系统可用
        /// </summary>
        public bool LevelEffect_Enable => LocalQuery(Properties.LevelEffect_Enable).ExecuteAsBool();

        /// <summary>
        /// 关卡效果系统，可配置关卡效果数量上限
        /// </summary>
        public int LevelEffect_ConfigNumber_Max => LocalQuery(Properties.LevelEffect_ConfigNumber_Max).ExecuteAsInt();

        /// <summary>
        /// 编译效果系统可用
        /// </summary>
        public bool SystemPlugin_Enable => LocalQuery(Properties.SystemPlugin_Enable).ExecuteAsBool();

        /// <summary>
        /// Like the other configurable getters, this runs a local query on every access. Nothing is
        /// cached, so each read reflects current modifiers.
        /// </summary>
        public int Fragment_LifeTime_Default => LocalQuery(Properties.Fragment_LifeTime_Default).ExecuteAsInt();

        public int CustomPlatformSlotMaxScore => LocalQuery(Properties.CustomPlatformSlotMaxScore).ExecuteAsInt();

        public int CustomPlatformPlanMaxScore => LocalQuery(Properties.CustomPlatformPlanMaxScore).ExecuteAsInt();

        #region [Unlock]

        /// <summary>
        /// Unlock flag component. Its state lives in LogicData.storageDict, so it is saved and
        /// loaded with Data.
        /// </summary>
        [Component]
        public C_Unlock Unlock { get; } = new C_Unlock();

        /// <summary>
        /// Keeps one flag per category and setting key, stored as "category:key:isUnlocked". A
        /// missing flag reads as locked, and the class has no method that locks again.
        /// </summary>
        public class C_Unlock : BaseComponent
        {
            /// <summary>
            /// Category strings form the first part of the storage key. Changing one would make
            /// existing saves read as locked.
            /// </summary>
            private const string Recipe_StorageCategory = "Recipe";
            public const string DifficultyCategory = "Difficulty";
            private const string LevelEffect_StorageCategory = "LevelEffect";

            /// <summary>
            /// Reads Obj.Data on each use, so after a load replaces Data the flags come from the
            /// restored store.
            /// </summary>
            private LogicData GameData => Obj.Data;

            /// <summary>
            /// Builds the flag key and reads it with Data.False as the fallback, so a missing entry
            /// reads as locked.
            /// </summary>
            private bool IsUnlocked(string category, string settingKey)
            {
                var key = GameData.Storage_GetKey(category, settingKey, "isUnlocked");
                return GameData.Storage_GetOrDefault(key, global::Utility.DataStruct.Data.False).AsBool();
            }

            /// <summary>
            /// Writes Data.True under the flag key. Calling it again just rewrites the same value.
            /// </summary>
            private void Unlock(string category, string settingKey)
            {
                var key = GameData.Storage_GetKey(category, settingKey, "isUnlocked");
                GameData.Storage_AddOrSet(key, global::Utility.DataStruct.Data.True);
            }

            #region [配方]

            public bool Recipe_IsUnlocked(RecipeSetting setting)
            {
                return IsUnlocked(Recipe_StorageCategory, setting.Key);
            }

            public void Recipe_Unlock(RecipeSetting setting)
            {
                Unlock(Recipe_StorageCategory, setting.Key);
            }

            #endregion

            #region [难度]

            /// <summary>
            /// 难度是否可用
            /// </summary>
            public bool Difficulty_IsEnable(DifficultySetting setting)
            {
                // A difficulty is usable when its setting marks it default-unlocked or its stored
                // flag is set.
                return setting.IsDefaultUnlock || Difficulty_IsUnlocked(setting);
            }

            /// <summary>
            /// 难度是否解锁
            /// </summary>
            public bool Difficulty_IsUnlocked(DifficultySetting setting)
            {
                return IsUnlocked(DifficultyCategory, setting.Key);
            }

            public void Difficulty_Unlock(DifficultySetting setting)
            {
                Debug.Log("解锁难度: " + setting.Key + " " + setting.ShowName);
                Unlock(DifficultyCategory, setting.Key);
            }

            /// <summary>
            /// Sets the flag for every DifficultySetting, Guide ones included.
            /// </summary>
            public void Difficulty_UnlockAll()
            {
                foreach (var difficultySetting in SettingCenter.GetSettings<DifficultySetting>())
                {
                    Difficulty_Unlock(difficultySetting);
                }
            }

            /// <summary>
            /// Treats the argument as a combined level count. Normal levels up to it unlock, and
            /// Hidden levels unlock once their level plus GameConstants.DifficultyLevel_NormalMax
            /// fits. If that constant were 10, passing 12 would unlock Normal 1..10 and Hidden
            /// 1..2. Guide difficulties are never touched.
            /// </summary>
            public void Difficulty_UnlockTo(int difficult)
            {
                foreach (var difficultySetting in SettingCenter.GetSettings<DifficultySetting>())
                {
                    if (difficultySetting.Type == DifficultyTypes.Normal)
                    {
                        if (difficultySetting.Level <= difficult)
                        {
                            Difficulty_Unlock(difficultySetting);
                        }
                    }
                    else if (difficultySetting.Type == DifficultyTypes.Hidden)
                    {
                        if (difficultySetting.Level + GameConstants.DifficultyLevel_NormalMax <= difficult)
                        {
                            Difficulty_Unlock(difficultySetting);
                        }
                    }
                }
            }

            #endregion

            #region [装备]

            /// <summary>
            /// The Enabled switch gates even default-unlocked equipment. Only enabled equipment
            /// that is default-unlocked or flagged counts.
            /// </summary>
            public bool Equipment_IsEnable(EquipmentSetting setting)
            {
                return setting.Enabled && (setting.IsDefaultUnlock || Equipment_IsUnlocked(setting));
            }

            public bool Equipment_IsUnlocked(EquipmentSetting setting)
            {
                // Uses the literal "Equipment" as its storage category instead of a constant.
                return IsUnlocked("Equipment", setting.Key);
            }

            public void Equipment_Unlock(EquipmentSetting setting)
            {
                Unlock("Equipment", setting.Key);
            }

            #endregion

            #region [LevelEffect]

            /// <summary>
            /// Same rule as difficulties: default unlock or the stored flag.
            /// </summary>
            public bool LevelEffect_IsEnable(LevelEffectSetting setting)
            {
                return setting.IsDefaultUnlock || LevelEffect_IsUnlocked(setting);
            }

            public bool LevelEffect_IsUnlocked(LevelEffectSetting setting)
            {
                return IsUnlocked(LevelEffect_StorageCategory, setting.Key);
            }

            public void LevelEffect_Unlock(LevelEffectSetting setting)
            {
                Unlock(LevelEffect_StorageCategory, setting.Key);
            }

            /// <summary>
            /// Sets the unlock flag for every LevelEffectSetting.
            /// </summary>
            public void LevelEffect_UnlockAll()
            {
                foreach (var levelEffectSetting in SettingCenter.GetSettings<LevelEffectSetting>())
                {
                    LevelEffect_Unlock(levelEffectSetting);
                }
            }

            #endregion
        }

        #endregion

        //道具碎片仓库
        public EquipmentFragmentInventory EquipmentFragmentInventory { get; } = new EquipmentFragmentInventory();

        //插件碎片仓库
        public SystemPluginFragmentInventory SystemPluginFragmentInventory { get; } = new SystemPluginFragmentInventory();

        /// <summary>
        /// Inventory for custom platform fragments. Unlike the other two, OnBattleEnd does not
        /// consume lifetime from it.
        /// </summary>
        public CustomPlatformFragmentInventory CustomPlatformFragmentInventory { get; } = new CustomPlatformFragmentInventory();

        //游戏升级
        #region [Upgrade]

        [Component]
        public C_Upgrade Upgrade { get; } = new C_Upgrade();

        /// <summary>
        /// Owns one GameUpgrade per setting key. TryInit connects them to the Game, and OnEvent
        /// ages them after each battle.
        /// </summary>
        public class C_Upgrade : LogicBaseComponent
        {
            /// <summary>
            /// Guard that makes TryInit run only once per component instance.
            /// </summary>
            private bool m_initialized;

            public Dictionary<string, GameUpgrade> GameUpgradeDict { get; } = new Dictionary<string, GameUpgrade>();

            /// <summary>
            /// Spawns an upgrade for each setting missing from the dictionary and connects every
            /// setting's upgrade to the Game. It then reapplies the saved level of each gained
            /// upgrade; an Internal_SetLevel failure logs the key, saved level and max level.
            /// </summary>
            public void TryInit()
            {
                if (m_initialized)
                {
                    return;
                }

                m_initialized = true;

                // Entries from the save already sit in the dictionary, so only settings without a
                // loaded upgrade get a fresh pooled one.
                foreach (var upgradeSetting in SettingCenter.GetSettings<GameUpgradeSetting>())
                {
                    if (!GameUpgradeDict.ContainsKey(upgradeSetting.Key))
                    {
                        var upgrade = SimplePools.Spawn<GameUpgrade>();
                        upgrade.SettingLogic.SetSetting(upgradeSetting);
                        GameUpgradeDict.Add(upgradeSetting.Key, upgrade);
                    }

                    AddGameUpgrade(upgradeSetting.Key);
                }

                // Runs after every upgrade is connected, so level changes apply to upgrades
                // already attached to the Game.
                foreach (var keyValuePair in GameUpgradeDict)
                {
                    if (keyValuePair.Value.Data.gained)
                    {
                        if (!keyValuePair.Value.Internal_SetLevel(keyValuePair.Value.Data.currentLevel))
                        {
                            Debug.LogError($"当前游戏升级存档错误：{keyValuePair.Value.SettingLogic.Key}，存档等级：{keyValuePair.Value.Data.currentLevel}，最大等级：{keyValuePair.Value.MaxLevel}。");
                        }
                    }
                }
            }

            /// <summary>
            /// Dictionary indexer, so an unknown key throws KeyNotFoundException.
            /// </summary>
            public GameUpgrade GetBySettingKey(string key)
            {
                return GameUpgradeDict[key];
            }

            public GameUpgrade GetBySetting(GameUpgradeSetting setting)
            {
                return GetBySettingKey(setting.Key);
            }

            /// <summary>
            /// Counts upgrades whose CurrentLevel is above zero.
            /// </summary>
            public int GetOwnNumber()
            {
                return CollectionHelper.CountIf(GameUpgradeDict.Values, upgrade => 0 < upgrade.CurrentLevel);
            }

            /// <summary>
            /// Rejects a level of zero or less and unknown keys. Unless raw is set, it also rejects
            /// upgrades whose CanUpgrade is false. A gained upgrade gets level added to its current
            /// level (level 2 plus 1 gives 3). A first gain sets gained, level and unlocked and
            /// fires OnGain_End. Either way the lock time is reset and the game is saved to file.
            /// </summary>
            public bool TryGainGameUpgrade(string key, int level = 1, bool raw = false)
            {
                if (level <= 0)
                {
                    return false;
                }

                if (!GameUpgradeDict.TryGetValue(key, out var gameUpgrade))
                {
                    Debug.LogError("游戏升级设定：" + key + "在所有设定中无法获得");
                    return false;
                }

                if (!raw && !gameUpgrade.CanUpgrade)
                {
                    return false;
                }

                if (gameUpgrade.Data.gained)
                {
                    // The return value of Internal_SetLevel is not checked here, so the method
                    // still reports success if the new level is rejected.
                    gameUpgrade.Internal_SetLevel(gameUpgrade.Data.currentLevel + level);
                    gameUpgrade.LockTime = gameUpgrade.MaxLockTime;
                }
                else
                {
                    gameUpgrade.Data.gained = true;
                    gameUpgrade.Internal_SetLevel(level);
                    gameUpgrade.LockTime = gameUpgrade.MaxLockTime;
                    gameUpgrade.Data.unlocked = true;
                    gameUpgrade.LocalEvent(GameUpgrade.Events.OnGain_End).Execute();
                }

                // Raises the upgrade reminder and justUnlock. The upgrade page state clears both
                // through SetUpgradeRemind(false) and ClearJustUnlock.
                Main.Game.SetUpgradeRemind(true);
                gameUpgrade.Data.justUnlock = true;

                // Writes the game into the save, then flushes the save to disk, so every gain is
                // persisted at once.
                SaveManager.SaveGame();
                SaveManager.SaveToFile();

                return true;
            }

            public bool TryGainGameUpgrade(GameUpgradeSetting setting)
            {
                return TryGainGameUpgrade(setting.Key);
            }

            /// <summary>
            /// Works only for an upgrade that is both unlocked and gained. It clears gained and
            /// disconnects the upgrade from the GameUpgrades group, which also drops it from the
            /// next OnSaveData pass; its level is left unchanged.
            /// </summary>
            public bool TryLoseGameUpgrade(string key)
            {
                if (!GameUpgradeDict.ContainsKey(key))
                {
                    Debug.LogError("游戏升级设定：" + key + "在所有设定中无法获得");
                    return false;
                }

                if (!GameUpgradeDict[key].Data.unlocked || !GameUpgradeDict[key].Data.gained)
                {
                    return false;
                }

                GameUpgradeDict[key].Data.gained = false;
                LoseGameUpgrade(key);

                return true;
            }

            /// <summary>
            /// Connects the upgrade into Game.Refs.GameUpgrades through OnGainGameUpgrade.
            /// </summary>
            private GameUpgrade AddGameUpgrade(string key)
            {
                var gameUpgrade = GameUpgradeDict[key];
                Obj.OnGainGameUpgrade(gameUpgrade);
                return gameUpgrade;
            }

            private void LoseGameUpgrade(string key)
            {
                Obj.OnLoseGameUpgrade(GameUpgradeDict[key]);
            }

            /// <summary>
            /// Returns false for an unknown key or an upgrade already flagged unlocked. Otherwise
            /// it sets the flag only when the upgrade's own IsUnlocked check passes, yet returns
            /// true in both outcomes.
            /// </summary>
            public bool TryAutoUnlockGameUpgrade(string key)
            {
                if (!GameUpgradeDict.TryGetValue(key, out var gameUpgrade))
                {
                    Debug.LogError("游戏升级设定：" + key + "在所有设定中无法获得");
                    return false;
                }

                if (gameUpgrade.Data.unlocked)
                {
                    return false;
                }

                if (gameUpgrade.IsUnlocked)
                {
                    gameUpgrade.Data.unlocked = true;
                }

                return true;
            }

            /// <summary>
            /// Clears the justUnlock marker on every upgrade. The upgrade page calls it on entry.
            /// </summary>
            public void ClearJustUnlock()
            {
                foreach (var gameUpgrade in GameUpgradeDict.Values)
                {
                    gameUpgrade.Data.justUnlock = false;
                }
            }

            /// <summary>
            /// First gives every upgrade a chance to auto-unlock. It then returns the
            /// lottery-eligible upgrades whose LockTime has run out. If that list is empty, it
            /// falls back to every eligible upgrade regardless of lock, and it can still return an
            /// empty list when none is eligible.
            /// </summary>
            public List<GameUpgrade> GetAllCanLotteryGameUpgrades()
            {
                foreach (var upgradeKey in GameUpgradeDict.Keys)
                {
                    TryAutoUnlockGameUpgrade(upgradeKey);
                }

                var result = new List<GameUpgrade>();

                foreach (var gameUpgrade in GameUpgradeDict.Values)
                {
                    if (gameUpgrade.CanLottery && gameUpgrade.LockTime <= 0)
                    {
                        result.Add(gameUpgrade);
                    }
                }

                if (result.Count == 0)
                {
                    foreach (var gameUpgrade in GameUpgradeDict.Values)
                    {
                        if (gameUpgrade.CanLottery)
                        {
                            result.Add(gameUpgrade);
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// OnBattleStart is handled with no effect. OnBattleEnd reduces use time on gained
            /// upgrades and ages lock times. Other events go to the base handler.
            /// </summary>
            protected override bool OnEvent(OnEventContext context)
            {
                switch (context.LocalKey)
                {
                    case Events.OnBattleStart:
                        break;
                    case Events.OnBattleEnd:
                        foreach (var keyValuePair in GameUpgradeDict)
                        {
                            if (keyValuePair.Value.Data.gained)
                            {
                                // Sends AddUseTime with -1 through the upgrade's own action
                                // handler instead of touching its data directly.
                                GameUpgradeDict[keyValuePair.Key].LocalAction(GameUpgrade.Actions.AddUseTime).SetParams(-1).Execute();
                            }
                        }

                        foreach (var gameUpgrade in GameUpgradeDict.Values)
                        {
                            // Counts LockTime down by one battle with 0 as the lower limit. If
                            // MaxLockTime were 3, a just-gained upgrade would return to the
                            // preferred lottery pool after three battles.
                            gameUpgrade.LockTime = NumberEX.Clamp(gameUpgrade.LockTime - 1, 0);
                        }

                        break;
                    default:
                        return base.OnEvent(context);
                }

                return true;
            }
        }

        #endregion

        #region [UI FSM]

        /// <summary>
        /// Drives the menu screens through GameUIFSM.
        /// </summary>
        [Component]
        public C_UIFSMLogic UIFSM { get; } = new C_UIFSMLogic();

        public class C_UIFSMLogic : C_BaseFSMLogic<C_UIFSMLogic, GameUIFSM>
        {
        }

        /// <summary>
        /// Hierarchical state machine for the main menus. The root keeps the main view shown,
        /// MainMenu is the default child, and GameMenu holds the Main, Level, Handbook and Config
        /// pages. Each page shows its panel on enter and hides it on exit, and signals go to the
        /// active states.
        /// </summary>
        public class GameUIFSM : global::Utility.FSMSystem.FSM
        {
            /// <summary>
            /// Static shortcut to the main game view.
            /// </summary>
            public static UI_View_MainUI UIMain => UICenter.View_Game_Main;

            #region [States]

            /// <summary>
            /// Remembers the last sub-page opened under Level. The Level state reopens it whenever
            /// it becomes the top active state; while this is still null it opens the Recipe page.
            /// </summary>
            public FSMState GameMenu_Level_DefaultSubState { get; private set; }
            /// <summary>
            /// Same memory for the Main page; while this is still null it opens the Lottery page.
            /// </summary>
            public FSMState GameMenu_Main_DefaultSubState { get; private set; }

            public FSMState S_MainMenu { get; private set; }
            public FSMState S_GameMenu { get; private set; }
            public FSMState S_GameMenu_Main { get; private set; }
            public FSMState S_GameMenu_Main_Lottery { get; private set; }
            public FSMState S_GameMenu_Main_Upgrade { get; private set; }
            public FSMState S_GameMenu_Main_Achievement { get; private set; }
            public FSMState S_GameMenu_Level { get; private set; }
            public FSMState S_GameMenu_Level_Equip { get; private set; }
            public FSMState S_GameMenu_Level_Plugin { get; private set; }
            public FSMState S_GameMenu_Level_Recipe { get; private set; }
            public FSMState S_GameMenu_Level_LevelEffect { get; private set; }
            public FSMState S_GameMenu_Level_Overview { get; private set; }
            public FSMState S_GameMenu_Level_Building { get; private set; }
            public FSMState S_GameMenu_Handbook { get; private set; }
            public FSMState S_GameMenu_Config { get; private set; }

            #endregion

            /// <summary>
            /// Signal names that the state scripts' OnSignal switches compare against.
            /// </summary>
            public static class Signals
            {
                public const string BattlePrepare_ShowRecipe = nameof(BattlePrepare_ShowRecipe);
                public const string BattlePrepare_ShowEquip = nameof(BattlePrepare_ShowEquip);
                public const string BattlePrepare_ShowPlugin = nameof(BattlePrepare_ShowPlugin);

                public const string Enter_GameMenu = nameof(Enter_GameMenu);
                public const string Enter_GameMenu_Main = nameof(Enter_GameMenu_Main);
                public const string Enter_GameMenu_Main_Lottery = nameof(Enter_GameMenu_Main_Lottery);
                public const string Enter_GameMenu_Handbook = nameof(Enter_GameMenu_Handbook);
                public const string Enter_GameMenu_Level = nameof(Enter_GameMenu_Level);
                public const string Enter_GameMenu_Level_Equip = nameof(Enter_GameMenu_Level_Equip);
                public const string Enter_GameMenu_Level_Plugin = nameof(Enter_GameMenu_Level_Plugin);
                public const string Enter_GameMenu_Level_Recipe = nameof(Enter_GameMenu_Level_Recipe);
                public const string Enter_GameMenu_Level_LevelEffect = nameof(Enter_GameMenu_Level_LevelEffect);
                public const string Enter_GameMenu_Level_Overview = nameof(Enter_GameMenu_Level_Overview);
                public const string Enter_GameMenu_Level_Building = nameof(Enter_GameMenu_Level_Building);
                public const string Enter_GameMenu_Config = nameof(Enter_GameMenu_Config);

                public const string Exit_Building = nameof(Exit_Building);
            }

            /// <summary>
            /// Builds the state tree and attaches one script class to each state. The string passed
            /// to AddChild is the child's name in its parent.
            /// </summary>
            protected override void OnConstruct()
            {
                base.OnConstruct();

                FSMUtility.AddScripts<SS_Root>(Root);
                Root.AddChild("MainMenu", S_MainMenu = NewStateWithScript<SS_MainMenu>());
                Root.AddChild("GameMenu", S_GameMenu = NewStateWithScript<SS_GameMenu>());
                S_GameMenu.AddChild("GameMenu_Main", S_GameMenu_Main = NewStateWithScript<SS_GameMenu_Main>());
                S_GameMenu_Main.AddChild("GameMenu_Main_Lottery", S_GameMenu_Main_Lottery = NewStateWithScript<SS_GameMenu_Main_Lottery>());
                S_GameMenu.AddChild("GameMenu_Level", S_GameMenu_Level = NewStateWithScript<SS_GameMenu_Level>());
                S_GameMenu_Level.AddChild("GameMenu_Level_Equip", S_GameMenu_Level_Equip = NewStateWithScript<SS_GameMenu_Level_Equip>());
                S_GameMenu_Level.AddChild("GameMenu_Level_Plugin", S_GameMenu_Level_Plugin = NewStateWithScript<SS_GameMenu_Level_Plugin>());
                S_GameMenu_Level.AddChild("GameMenu_Level_Recipe", S_GameMenu_Level_Recipe = NewStateWithScript<SS_GameMenu_Level_Recipe>());
                S_GameMenu_Level.AddChild("GameMenu_Level_LevelEffect", S_GameMenu_Level_LevelEffect = NewStateWithScript<SS_GameMenu_Level_LevelEffect>());
                S_GameMenu_Level.AddChild("GameMenu_Level_Overview", S_GameMenu_Level_Overview = NewStateWithScript<SS_GameMenu_Level_Overview>());
                S_GameMenu_Level.AddChild("GameMenu_Level_Building", S_GameMenu_Level_Building = NewStateWithScript<SS_GameMenu_Level_Building>());
                S_GameMenu.AddChild("GameMenu_Handbook", S_GameMenu_Handbook = NewStateWithScript<SS_GameMenu_Handbook>());
                S_GameMenu.AddChild("GameMenu_Config", S_GameMenu_Config = NewStateWithScript<SS_GameMenu_Config>());

                // Makes MainMenu the state the root opens by default.
                FSMUtility.SetDefaultActiveChild(Root, S_MainMenu);
            }

            /// <summary>
            /// Creates a state and attaches a script of type T in one step.
            /// </summary>
            private FSMState NewStateWithScript<T>() where T : FSMStateScript => FSMUtility.AddScripts<T>(NewState());

            /// <summary>
            /// Script on the root, so the main view stays visible for as long as the machine is
            /// active.
            /// </summary>
            public class SS_Root : FSMStateScript<GameUIFSM>
            {
                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    UICenter.View_Game_Main.Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    UICenter.View_Game_Main.Hide();
                }
            }

            /// <summary>
            /// Main menu screen. Enter_GameMenu jumps straight to the level page instead of the
            /// GameMenu_Main page.
            /// </summary>
            public class SS_MainMenu : FSMStateScript<GameUIFSM>
            {
                public override void OnSignal(FSMSignalContext context)
                {
                    switch (context.Signal)
                    {
                        case Signals.Enter_GameMenu:
                            FSMUtility.MoveTo(State, FSM.S_GameMenu_Level);
                            break;
                        case Signals.Enter_GameMenu_Config:
                            FSMUtility.MoveTo(State, FSM.S_GameMenu_Config);
                            break;
                    }
                }

                public override void OnEnter(FSMTransitionContext context)
                {
                    UICenter.View_Game_Main.MakeFullScreen();
                    UICenter.View_Game_Main.MainMenu_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    UICenter.View_Game_Main.MainMenu_Hide();
                }
            }

            /// <summary>
            /// Shows the task bar while any game menu page is open. Each Enter_* signal does
            /// nothing if the page is already active; otherwise it exits the current sub-state, so
            /// that page hides its panel, before entering the new one.
            /// </summary>
            public class SS_GameMenu : FSMStateScript<GameUIFSM>
            {
                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    UICenter.View_Game_Main.TaskBar_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    UICenter.View_Game_Main.TaskBar_Hide();
                }

                public override void OnSignal(FSMSignalContext context)
                {
                    switch (context.Signal)
                    {
                        case Signals.Enter_GameMenu_Main:
                            if (!FSM.S_GameMenu_Main.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Main);
                            }

                            break;
                        case Signals.Enter_GameMenu_Handbook:
                            if (!FSM.S_GameMenu_Handbook.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Handbook);
                            }

                            break;
                        case Signals.Enter_GameMenu_Level:
                            if (!FSM.S_GameMenu_Level.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Level);
                            }

                            break;
                        case Signals.Enter_GameMenu_Config:
                            if (!FSM.S_GameMenu_Config.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Config);
                            }

                            break;
                        default:
                            base.OnSignal(context);
                            break;
                    }
                }
            }

            /// <summary>
            /// Container for the main page. It keeps a sub-page open by re-entering the remembered
            /// one whenever it is the top active state.
            /// </summary>
            public class SS_GameMenu_Main : FSMStateScript<GameUIFSM>
            {
                public override void OnLateUpdate(UpdateContext context)
                {
                    base.OnLateUpdate(context);

                    if (State.IsTopActive)
                    {
                        // Falls back to the Lottery page when no sub-page has been remembered yet.
                        FSM.GameMenu_Main_DefaultSubState ??= FSM.S_GameMenu_Main_Lottery;
                        FSMUtility.EnterTo(State, FSM.GameMenu_Main_DefaultSubState);
                    }
                }

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    UICenter.View_Game_Main.MainPage_Show();
                    // Refreshes the tip for achievements whose reward is unclaimed, then selects
                    // the main page tab.
                    UICenter.View_Game_Main.m_C_AchievementTip.UnrewardAchievements_Set();
                    UICenter.View_Game_Main.m_C_TaskBar.m_Type.selectedIndex = (int)TaskBarTypes.MainPage;
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    UICenter.View_Game_Main.MainPage_Hide();
                }

                public override void OnUpdate(UpdateContext context)
                {
                    base.OnUpdate(context);

                    // Starts the achievement tip again on any frame in which it is hidden.
                    if (!UICenter.View_Game_Main.m_C_AchievementTip.visible)
                    {
                        UICenter.View_Game_Main.m_C_AchievementTip.ShowAchievement_Start();
                    }
                }

                public override void OnSignal(FSMSignalContext context)
                {
                    switch (context.Signal)
                    {
                        case Signals.Enter_GameMenu_Main_Lottery:
                            if (!FSM.S_GameMenu_Main_Lottery.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Main_Lottery);
                                Debug.Log("进入抽奖");
                            }

                            break;
                        default:
                            base.OnSignal(context);
                            break;
                    }
                }
            }

            /// <summary>
            /// Records itself as the Main page default and refreshes the lottery UI every frame
            /// while open.
            /// </summary>
            public class SS_GameMenu_Main_Lottery : FSMStateScript<GameUIFSM>
            {
                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    UICenter.View_Game_Main.Lottery_Show();
                    FSM.GameMenu_Main_DefaultSubState = State;
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    UICenter.View_Game_Main.Lottery_Hide();
                }

                public override void OnUpdate(UpdateContext context)
                {
                    base.OnUpdate(context);

                    UICenter.View_Game_Main.Lottery_UpdateUI();
                }
            }

            /// <summary>
            /// Opening this page clears both the upgrade reminder flag and each upgrade's
            /// justUnlock marker.
            /// </summary>
            public class SS_GameMenu_Main_Upgrade : FSMStateScript<GameUIFSM>
            {
                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    FSM.GameMenu_Main_DefaultSubState = State;

                    Main.Game.SetUpgradeRemind(false);
                    Main.Game.Upgrade.ClearJustUnlock();
                }
            }

            /// <summary>
            /// Opening this page clears the achievement reminder flag.
            /// </summary>
            public class SS_GameMenu_Main_Achievement : FSMStateScript<GameUIFSM>
            {
                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    FSM.GameMenu_Main_DefaultSubState = State;

                    Main.Game.SetAchievementRemind(false);
                }
            }

            /// <summary>
            /// Battle preparation page. It ensures BattlePrepare exists, chooses the task bar tab
            /// by difficulty type and claims missed achievement rewards on entry.
            /// </summary>
            public class SS_GameMenu_Level : FSMStateScript<GameUIFSM>
            {
                public override void OnLateUpdate(UpdateContext context)
                {
                    base.OnLateUpdate(context);

                    if (State.IsTopActive)
                    {
                        // Falls back to the Recipe sub-page when none has been remembered yet.
                        FSM.GameMenu_Level_DefaultSubState ??= FSM.S_GameMenu_Level_Recipe;
                        FSMUtility.EnterTo(State, FSM.GameMenu_Level_DefaultSubState);
                    }
                }

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    Main.Game.BattlePrepare_TryInit();

                    var taskBar = UICenter.View_Game_Main.m_C_TaskBar;
                    // Needs a current difficulty, which Difficulty_Init provides at spawn. Normal
                    // gets the level tab, and every other type, Hidden included, gets the guide
                    // level tab.
                    if (Main.Game.Refs.DifficultyCurrent.Entity.Setting.Type == DifficultyTypes.Normal)
                    {
                        taskBar.m_Type.selectedIndex = (int)TaskBarTypes.LevelPage;
                    }
                    else
                    {
                        taskBar.m_Type.selectedIndex = (int)TaskBarTypes.GuideLevelPage;
                    }

                    UICenter.View_Game_Main.BattlePrepare_Show();

                    // Claims rewards that were earned but not yet received.
                    Main.Game.Achievements.TryGainAllLostReward();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    UICenter.View_Game_Main.BattlePrepare_Hide();
                }

                public override void OnUpdate(UpdateContext context)
                {
                    base.OnUpdate(context);
                    // Updates the level panel every frame while the page is active.
                    UICenter.View_Game_Main.m_C_Level.Update();
                }

                public override void OnSignal(FSMSignalContext context)
                {
                    switch (context.Signal)
                    {
                        case Signals.Enter_GameMenu_Level_Equip:
                            if (!FSM.S_GameMenu_Level_Equip.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Level_Equip);
                            }

                            break;
                        case Signals.Enter_GameMenu_Level_Plugin:
                            if (!FSM.S_GameMenu_Level_Plugin.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Level_Plugin);
                            }

                            break;
                        case Signals.Enter_GameMenu_Level_Recipe:
                            if (!FSM.S_GameMenu_Level_Recipe.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Level_Recipe);
                            }

                            break;
                        case Signals.Enter_GameMenu_Level_LevelEffect:
                            if (!FSM.S_GameMenu_Level_LevelEffect.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Level_LevelEffect);
                            }

                            break;
                        case Signals.Enter_GameMenu_Level_Overview:
                            if (!FSM.S_GameMenu_Level_Overview.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Level_Overview);
                            }

                            break;
                        case Signals.Enter_GameMenu_Level_Building:
                            if (!FSM.S_GameMenu_Level_Building.IsActive)
                            {
                                FSMUtility.ExitSubStates(State);
                                FSMUtility.EnterTo(State, FSM.S_GameMenu_Level_Building);
                            }

                            break;
                        default:
                            base.OnSignal(context);
                            break;
                    }
                }
            }

            public class SS_GameMenu_Level_Equip : FSMStateScript<GameUIFSM>
            {
                private UI_View_Level LevelUI => UICenter.View_Game_Main.m_C_Level;

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    // Records itself as the Level default so the page reopens here.
                    FSM.GameMenu_Level_DefaultSubState = State;

                    LevelUI.Equip_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    LevelUI.Equip_Hide();
                }
            }

            public class SS_GameMenu_Level_Plugin : FSMStateScript<GameUIFSM>
            {
                private UI_View_Level LevelUI => UICenter.View_Game_Main.m_C_Level;

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    // Records itself as the Level default.
                    FSM.GameMenu_Level_DefaultSubState = State;
                    LevelUI.Plugin_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);
                    LevelUI.Plugin_Hide();
                }
            }

            public class SS_GameMenu_Level_Recipe : FSMStateScript<GameUIFSM>
            {
                private UI_View_Level LevelUI => UICenter.View_Game_Main.m_C_Level;

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    // Records itself as the Level default.
                    FSM.GameMenu_Level_DefaultSubState = State;
                    LevelUI.Recipe_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    LevelUI.Recipe_Hide();
                }
            }

            public class SS_GameMenu_Level_LevelEffect : FSMStateScript<GameUIFSM>
            {
                private UI_View_Level LevelUI => UICenter.View_Game_Main.m_C_Level;

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    // Records itself as the Level default.
                    FSM.GameMenu_Level_DefaultSubState = State;
                    LevelUI.LevelEffect_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    LevelUI.LevelEffect_Hide();
                }
            }

            public class SS_GameMenu_Level_Overview : FSMStateScript<GameUIFSM>
            {
                private UI_View_Level LevelUI => UICenter.View_Game_Main.m_C_Level;

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    // Records itself as the Level default.
                    FSM.GameMenu_Level_DefaultSubState = State;
                    LevelUI.Overview_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    LevelUI.Overview_Hide();
                }
            }

            /// <summary>
            /// Building mode for custom platforms. It does not record itself as the Level default,
            /// so once it exits the Level page reopens the previously remembered sub-page.
            /// </summary>
            public class SS_GameMenu_Level_Building : FSMStateScript<GameUIFSM>
            {
                private UI_View_Level LevelUI => UICenter.View_Game_Main.m_C_Level;

                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    // Switches the battle side into custom platform mode before showing the
                    // building panel. OnExit undoes both in reverse order.
                    Main.Game.EnterBuildCustomPlatform();
                    LevelUI.Building_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    LevelUI.Building_Hide();
                    Main.Game.ExitBuildCustomPlatform();
                }

                public override void OnSignal(FSMSignalContext context)
                {
                    base.OnSignal(context);

                    switch (context.Signal)
                    {
                        case Signals.Exit_Building:
                            // Leaves this state. OnExit then ends building mode, and the Level
                            // state's late update re-enters its default sub-page.
                            FSMUtility.Exit(State);
                            break;
                    }
                }
            }

            public class SS_GameMenu_Handbook : FSMStateScript<GameUIFSM>
            {
                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    // Selects the handbook tab before showing the handbook view.
                    UICenter.View_Game_Main.m_C_TaskBar.m_Type.selectedIndex = (int)TaskBarTypes.HandbookPage;
                    UICenter.View_Game_Main.Handbook_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);

                    UICenter.View_Game_Main.Handbook_Hide();
                }
            }

            public class SS_GameMenu_Config : FSMStateScript<GameUIFSM>
            {
                public override void OnEnter(FSMTransitionContext context)
                {
                    base.OnEnter(context);

                    UICenter.View_Game_Main.m_C_TaskBar.m_Type.selectedIndex = (int)TaskBarTypes.ConfigPage;
                    UICenter.View_Game_Main.Config_Show();
                }

                public override void OnExit(FSMTransitionContext context)
                {
                    base.OnExit(context);
                    // Closing the config page writes the system config at once, separate from the
                    // game save.
                    SaveManager.SaveSystemConfig(Main.Game.Data.systemSetting);
                    UICenter.View_Game_Main.Config_Hide();
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region [Program]

        /// <summary>
        /// Entry point for a new Game. It takes a pooled instance and ensures the achievement
        /// collection exists and is connected; both steps are guarded, so the loader calling
        /// InitAchievementCollection again does no harm.
        /// </summary>
        public static Game Spawn()
        {
            var game = SimplePools.Spawn<Game>();
            game.InitAchievementCollection();
            return game;
        }

        /// <summary>
        /// Live LogicData. The loader swaps in the saved instance, and everything that must persist
        /// is kept inside it.
        /// </summary>
        public LogicData Data { get; set; } = new LogicData();

        /// <summary>
        /// Assigns the global GameSetting, then indexes all difficulty settings. Difficulty_Init
        /// throws if two settings share a type and level.
        /// </summary>
        protected override void OnSpawn(PoolEventContext context)
        {
            base.OnSpawn(context);

            SettingLogic.SetSetting(SettingCenter.GetSetting<GameSetting>(false));

            Difficulty_Init();
        }

        /// <summary>
        /// C_Upgrade calls this to put an upgrade into the GameUpgrades group ref, which is what
        /// GameUpgrades and OnSaveData read.
        /// </summary>
        public void OnGainGameUpgrade(GameUpgrade gameUpgrade)
        {
            LogicUtility.Connect(Refs.GameUpgrades, gameUpgrade);
        }

        public void OnLoseGameUpgrade(GameUpgrade gameUpgrade)
        {
            LogicUtility.Disconnect(Refs.GameUpgrades, gameUpgrade);
        }

        /// <summary>
        /// Links the active battle into the Battle ref slot; DisconnectBattle removes the link.
        /// </summary>
        public void ConnectBattle(Battle battle)
        {
            LogicUtility.Connect(Refs.Battle, battle);
        }

        public void DisconnectBattle(Battle battle)
        {
            LogicUtility.Disconnect(Refs.Battle, battle);
        }

        /// <summary>
        /// A new game runs first-time setup and returns without firing OnGameEnter. A loaded game
        /// removes invalid plugin and equipment fragments and refreshes the lottery if it has no
        /// big prize. Without a pending battle save it moves to the highest enabled difficulty, and
        /// it then fires OnGameEnter.
        /// </summary>
        public void OnGame_Enter()
        {
            if (!IsLoadFromSave)
            {
                OnGame_FirstTimeEnter();
                return;
            }

            //清除无效的碎片
            SystemPluginFragmentInventory.RemoveAllInvalidFragment();
            EquipmentFragmentInventory.RemoveAllInvalidFragment();

            Main.FragmentLottery.RefreshIfNoBigPrize();

            // With a battle save present, the difficulty restored from the game save is kept.
            // Otherwise Difficulty_GetMaxEnable picks one, and a null result leaves the selection
            // unchanged.
            if (!HaveBattleSave())
            {
                var maxEnable = Difficulty_GetMaxEnable();
                Difficulty_Set(maxEnable);
            }

            LocalEvent(Events.OnGameEnter).Execute();
        }

        public void OnGame_Exit()
        {
        }

        //进入游戏时（新游戏）
        public void OnGame_FirstTimeEnter()
        {
            // Starts a new game on the difficulty named by the config singleton.
            Difficulty_Set(GameConfigSingletonSetting.Inst.DifficultySetting_FirstTimeEnterGame);

            // Must come before the recipe loop, which adds recipes to BattlePrepare.
            BattlePrepare_TryInit();

            //应用初始配方
            var recipeSettings = SettingCenter.GetSettings<RecipeSetting>();
            // Preloads each recipe that needs no unlock or is already unlocked into the battle
            // preparation.
            foreach (var recipeSetting in recipeSettings)
            {
                if (Recipe_IsEnable(recipeSetting))
                {
                    BattlePrepare.Recipe_TryAdd(recipeSetting);
                }
            }

            // Fills the fragment lottery for the first time.
            Main.FragmentLottery.RawRefresh(true);
        }

        public void OnBattleEnd(bool isWin)
        {
            // Only equipment and plugin fragments lose lifetime after a battle; custom platform
            // fragments are left as they are.
            EquipmentFragmentInventory.ConsumeFragmentLifeTime();
            SystemPluginFragmentInventory.ConsumeFragmentLifeTime();

            Achievements.TryGainAllLostReward();
        }

        #region [成就]

        /// <summary>
        /// Created once by InitAchievementCollection and linked through Refs.AchievementCollection.
        /// </summary>
        public AchievementCollection Achievements { get; private set; }

        public void ConnectAchievementCollection(AchievementCollection achievement)
        {
            LogicUtility.Connect(Refs.AchievementCollection, achievement);
        }

        public void DisconnectAchievementCollection()
        {
            LogicUtility.Disconnect(Refs.AchievementCollection);
        }

        #endregion

        /// <summary>
        /// Money changes by the full delta. Statistic_Add clamps negatives to zero, so
        /// AddMoney(-50) lowers money by 50 while the lifetime earned total stays the same.
        /// </summary>
        public void AddMoney(double delta)
        {
            Data.money += delta;
            Statistic_Add(Statistics.Game_Sum_VariableCoin, delta);
        }

        /// <summary>
        /// Sets money directly without recording any statistic.
        /// </summary>
        public void SetMoney(double money)
        {
            Data.money = money;
        }

        /// <summary>
        /// Spawns a BattlePrepare only when none exists, so repeated calls keep the same instance.
        /// </summary>
        public void BattlePrepare_TryInit()
        {
            if (BattlePrepare == null)
            {
                BattlePrepare = SimplePools.Spawn<BattlePrepare>();
            }
        }

        public void BattlePrepare_Clear()
        {
            BattlePrepare.EquipFragment_Clear();
            BattlePrepare.PluginFragment_Clear();
        }

        /// <summary>
        /// Returns the instance to the pool and clears the property, so the next
        /// BattlePrepare_TryInit spawns a fresh one.
        /// </summary>
        public void BattlePrepare_Despawn()
        {
            SimplePools.Despawn(BattlePrepare);
            BattlePrepare = null;
        }

        /// <summary>
        /// Removes each selected equipment fragment and every plugin fragment assigned to any wave
        /// from its inventory, then despawns it. BattlePrepare's own collections are not changed
        /// here.
        /// </summary>
        public void BattlePrepare_ConsumeFragment()
        {
            foreach (EquipmentFragment equipmentFragment in BattlePrepare.SelectedEquipmentFragments)
            {
                EquipmentFragmentInventory.Remove(equipmentFragment);
                SimplePools.Despawn(equipmentFragment);
            }

            foreach (List<SystemPluginFragment> systemPluginFragments in BattlePrepare.wavePluginFragmentDict.Values)
            {
                foreach (SystemPluginFragment systemPluginFragment in systemPluginFragments)
                {
                    SystemPluginFragmentInventory.Remove(systemPluginFragment);
                    SimplePools.Despawn(systemPluginFragment);
                }
            }
        }

        /// <summary>
        /// In the debug infinite-money mode it succeeds without deducting or counting anything.
        /// Otherwise it fails when money is below the cost and leaves money untouched; with 100
        /// money a cost of 60 leaves 40 and adds 60 to the consumption statistic. An exact balance
        /// is enough.
        /// </summary>
        public bool TrySpendVarCoin(double varCoin)
        {
            if (DebugCenter.DebugCenter.Setting.InfinityGameMoney)
            {
                return true;
            }

            if (Data.money < varCoin)
            {
                Debug.Log("金钱不足");
                return false;
            }

            Data.money -= varCoin;
            Statistic_Add(Statistics.Game_Sum_VariableCoinConsume, varCoin);
            return true;
        }

        public void SetLastBattleResult(BattleResult result)
        {
            Data.battleResult = result;
        }

        /// <summary>
        /// Each step is guarded, so calling this again neither spawns a second collection nor
        /// reconnects an existing link.
        /// </summary>
        public void InitAchievementCollection()
        {
            if (Achievements == null)
            {
                Achievements = AchievementCollection.Spawn();
            }

            if (Refs.AchievementCollection.Entity == null)
            {
                ConnectAchievementCollection(Achievements);
            }
        }

        /// <summary>
        /// Asks SaveManager whether a battle save exists. OnGame_Enter uses the answer to decide
        /// whether to reset the difficulty.
        /// </summary>
        public bool HaveBattleSave()
        {
            return SaveManager.ContainsBattle();
        }

        #region [读档]

        public void SetIsLoadFromSave(bool isLoadFromSave)
        {
            IsLoadFromSave = isLoadFromSave;
        }

        #endregion

        /// <summary>
        /// Depends on Main.Battle, so outside a battle it is false and statistics count toward the
        /// lifetime totals.
        /// </summary>
        public bool IsInGuide()
        {
            return Main.Battle != null && Main.Battle.Difficulty_Type == DifficultyTypes.Guide;
        }

        #region [Fragment]

        /// <summary>
        /// 获得装备碎片
        /// </summary>
        /// <param name="fragment"></param>
        public void Fragment_GainEquipFragment(EquipmentFragment fragment)
        {
            // A spent equipment fragment only causes a warning; it is still added.
            if (fragment.LifeTime <= 0)
            {
                Debug.LogWarning("获得了生命耗尽的装备碎片");
            }

            EquipmentFragmentInventory.Add(fragment);
        }

        public void Fragment_GainPluginFragment(SystemPluginFragment fragment)
        {
            if (fragment.LifeTime <= 0)
            {
                Debug.LogWarning("获得了生命耗尽的插件碎片");
            }

            // After storing the fragment, every plugin it carries is recorded in the handbook.
            SystemPluginFragmentInventory.Add(fragment);

            foreach (var systemPluginSetting in fragment.Items)
            {
                Plugin_UnlockInHandBook(systemPluginSetting);
            }
        }

        public void Fragment_GainCustomPlatformFragment(CustomPlatformFragment fragment)
        {
            if (fragment.LifeTime <= 0)
            {
                // A custom platform fragment with no lifetime left is given int.MaxValue, so it
                // effectively never expires.
                fragment.LifeTime_Set(int.MaxValue);
            }

            CustomPlatformFragmentInventory.Add(fragment);
        }

        #endregion

        #region [Difficulty]

        /// <summary>
        /// Index of every difficulty by (type, level), filled once by Difficulty_Init. The lookups
        /// and the next/previous navigation all go through it.
        /// </summary>
        private Dictionary<(DifficultyTypes, int), DifficultySetting> m_difficultySettingDict = new Dictionary<(DifficultyTypes, int), DifficultySetting>();

        /// <summary>
        /// Index of Guide difficulties only, keyed by (tutorial type, tutorial level).
        /// </summary>
        private Dictionary<(TutorialTypes, int), DifficultySetting> m_tutorialSettingDict = new Dictionary<(TutorialTypes, int), DifficultySetting>();

        /// <summary>
        /// Difficulty entity linked through the DifficultyCurrent relation; Difficulty_Set replaces
        /// it.
        /// </summary>
        public Difficulty DifficultyCurrent => Refs.DifficultyCurrent.Entity;

        /// <summary>
        /// Dereferences DifficultyCurrent, so it throws while no difficulty is linked.
        /// </summary>
        public DifficultySetting Difficulty_CurrentSetting => DifficultyCurrent.Setting;

        /// <summary>
        /// Tells the save system to use GameSaveData for this object.
        /// </summary>
        public Type SaveDataType => typeof(GameSaveData);

        /// <summary>
        /// Indexes all difficulty settings and throws on any duplicate (type, level) or (tutorial
        /// type, tutorial level) key. It then counts the levels per type and selects Normal 1.
        /// </summary>
        public void Difficulty_Init()
        {
            foreach (var difficultySetting in SettingCenter.GetSettings<DifficultySetting>())
            {
                var difficultyKey = (difficultySetting.Type, difficultySetting.Level);
                if (m_difficultySettingDict.ContainsKey(difficultyKey))
                {
                    throw new Exception($"Found duplicate difficulty setting {difficultyKey}.");
                }

                m_difficultySettingDict[difficultyKey] = difficultySetting;

                if (difficultySetting.Type == DifficultyTypes.Guide)
                {
                    var tutorialKey = (difficultySetting.TutorialType, difficultySetting.TutorialLevel);

                    if (m_tutorialSettingDict.ContainsKey(tutorialKey))
                    {
                        throw new Exception($"Found duplicate difficulty setting {tutorialKey}.");
                    }

                    m_tutorialSettingDict[tutorialKey] = difficultySetting;
                }
            }

            // Counts the unbroken run of levels starting at 1. If Normal levels 1, 2, 3 and 5
            // exist, the count is 3 because the loop stops at the missing 4, and a Guide level 0
            // is not counted.
            for (int i = 1; m_difficultySettingDict.ContainsKey((DifficultyTypes.Guide, i)); i++)
            {
                m_difficultyGuideNumber = i;
            }

            Debug.Log($"教程难度数量: {m_difficultyGuideNumber}");

            for (int i = 1; m_difficultySettingDict.ContainsKey((DifficultyTypes.Normal, i)); i++)
            {
                m_difficultyNormalNumber = i;
            }

            Debug.Log($"普通难度数量: {m_difficultyNormalNumber}");

            for (int i = 1; m_difficultySettingDict.ContainsKey((DifficultyTypes.Hidden, i)); i++)
            {
                m_difficultyHiddenNumber = i;
            }

            Debug.Log($"隐藏难度数量: {m_difficultyHiddenNumber}");

            // Starting selection. The save loader or OnGame_Enter may replace it later.
            Difficulty_Set(Difficulty_GetSetting(DifficultyTypes.Normal, 1));
        }

        /// <summary>
        /// 用同类型难度关卡的等级查询难度设定
        /// </summary>
        public DifficultySetting Difficulty_GetSetting(DifficultyTypes type, int level)
        {
            // TryGetValue leaves null for a missing key, so callers have to handle null.
            m_difficultySettingDict.TryGetValue((type, level), out var result);
            return result;
        }

        /// <summary>
        /// Returns the enabled difficulty with the highest full level, or null if none is enabled.
        /// Guide levels count as negative, so any enabled Normal or Hidden difficulty wins, and the
        /// strict comparison keeps the first one found on a tie.
        /// </summary>
        public DifficultySetting Difficulty_GetMaxEnable()
        {
            DifficultySetting maxEnabled = null;
            int fullLevel = Int32.MinValue;
            foreach (var difficultySetting in SettingCenter.GetSettings<DifficultySetting>())
            {
                var curFullLevel = Difficulty_GetFullLevel(difficultySetting);
                if (Unlock.Difficulty_IsEnable(difficultySetting) && fullLevel < curFullLevel)
                {
                    maxEnabled = difficultySetting;
                    fullLevel = curFullLevel;
                }
            }

            return maxEnabled;
        }

        public int Difficulty_GetCurrentFullLevel()
        {
            return Difficulty_GetFullLevel(DifficultyCurrent.Setting);
        }

        /// <summary>
        /// Puts all types on one scale. With 10 Normal levels, Normal 5 stays 5, Hidden 2 becomes
        /// 12 and Guide 3 becomes -3.
        /// </summary>
        public int Difficulty_GetFullLevel(DifficultySetting setting)
        {
            var result = setting.Level;
            if (setting.Type == DifficultyTypes.Hidden)
            {
                result += m_difficultyNormalNumber;
            }

            if (setting.Type == DifficultyTypes.Guide)
            {
                result = -result;
            }

            return result;
        }

        /// <summary>
        /// Null or the already-current setting is ignored. Otherwise the old Difficulty entity is
        /// despawned, a new one is spawned for the setting and linked, the selected equipment
        /// fragments are rechecked, and onDifficultyChange is raised.
        /// </summary>
        public void Difficulty_Set(DifficultySetting setting)
        {
            if (setting == null || setting == DifficultyCurrent?.Setting)
            {
                return;
            }

            var oldDifficulty = Refs.DifficultyCurrent.Entity;
            oldDifficulty?.Despawn();

            var newDifficulty = SimplePools.Spawn<Difficulty>();
            newDifficulty.SettingLogic.SetSetting(setting);

            // Links by object ids under the DifficultyCurrent relation, which is the slot
            // DifficultyCurrent reads.
            LogicUtility.Connect(Id, newDifficulty.Id, Relations.DifficultyCurrent);

            // The null-conditional skips the check while BattlePrepare does not exist yet, for
            // example during spawn.
            BattlePrepare?.EquipFragment_CheckSelected();

            onDifficultyChange?.Invoke();
        }

        /// <summary>
        /// 用同类型难度关卡的等级设定难度
        /// </summary>
        public void Difficulty_Set(DifficultyTypes type, int level)
        {
            // Unknown type and level pairs are ignored, leaving the current difficulty unchanged.
            var setting = Difficulty_GetSetting(type, level);
            if (setting != null)
            {
                Difficulty_Set(setting);
            }
        }

        public void Difficulty_Set(TutorialTypes type, int level)
        {
            // Looks the setting up in the Guide-only tutorial index; unknown pairs do nothing.
            m_tutorialSettingDict.TryGetValue((type, level), out var setting);
            if (setting != null)
            {
                Difficulty_Set(setting);
            }
        }

        // 获取所有教学关难度设置
        public List<DifficultySetting> GetAllTutorialDifficultySettings()
        {
            // Uses a list from the Buffers pool that the caller now owns. Only Guide levels above
            // 0 go in, in dictionary enumeration order.
            var list = Buffers.SpawnList<DifficultySetting>();
            foreach (var (key, value) in m_difficultySettingDict)
            {
                var (difficultyType, level) = key;
                if (difficultyType == DifficultyTypes.Guide && level > 0)
                {
                    list.Add(value);
                }
            }

            return list;
        }

        public List<DifficultySetting> GetSettingsByTutorialType(TutorialTypes type)
        {
            // Collects every Guide difficulty of the given tutorial type into a pooled list, with
            // no level filter.
            var list = Buffers.SpawnList<DifficultySetting>();
            foreach (var (key, value) in m_tutorialSettingDict)
            {
                var (tutorialTypes, level) = key;
                if (tutorialTypes == type)
                {
                    list.Add(value);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取该难度配置的下一个难度
        /// </summary>
        /// <param name="setting">难度配置</param>
        /// <returns>下一个难度配置×或实际下一个难度配置</returns>
        public DifficultySetting Difficulty_GetNextSetting(DifficultySetting setting)
        {
            // Guide leads to Normal 1. Normal n leads to n+1, or to Hidden 1 when n is the last
            // Normal level. Hidden n leads to n+1, or null after the last one.
            if (setting.Type == DifficultyTypes.Guide)
            {
                return Difficulty_GetSetting(DifficultyTypes.Normal, 1);
            }

            if (setting.Type == DifficultyTypes.Normal)
            {
                return Difficulty_GetSetting(DifficultyTypes.Normal, setting.Level + 1) ?? Difficulty_GetSetting(DifficultyTypes.Hidden, 1);
            }

            return Difficulty_GetSetting(DifficultyTypes.Hidden, setting.Level + 1);
        }

        /// <summary>
        /// 获取该难度配置的上一个难度
        /// </summary>
        /// <param name="setting">难度配置</param>
        /// <returns>前一个难度配置×或实际前一个难度配置</returns>
        public DifficultySetting Difficulty_GetPrevSetting(DifficultySetting setting)
        {
            // Normal 1 steps back to Guide 0, which is null if no such setting exists. Guide has
            // no predecessor. Hidden 1 falls back to the last Normal level, whose number comes
            // from the counted run.
            if (setting.Type == DifficultyTypes.Normal && setting.Level == 1)
            {
                return Difficulty_GetSetting(DifficultyTypes.Guide, 0);
            }

            if (setting.Type == DifficultyTypes.Normal)
            {
                return Difficulty_GetSetting(DifficultyTypes.Normal, setting.Level - 1);
            }

            if (setting.Type == DifficultyTypes.Guide)
            {
                return null;
            }

            return Difficulty_GetSetting(DifficultyTypes.Hidden, setting.Level - 1) ?? Difficulty_GetSetting(DifficultyTypes.Normal, m_difficultyNormalNumber);
        }

        /// <summary>
        /// 指参数难度设定的下一关难度设定
        /// </summary>
        public DifficultySetting Difficulty_GetNextTraining(DifficultySetting setting)
        {
            // Only Guide levels above 0 have a next training level; otherwise, or when the next
            // Guide level is missing, the result is null.
            if (setting.Type == DifficultyTypes.Guide && setting.Level > 0)
            {
                if (Difficulty_GetSetting(DifficultyTypes.Guide, setting.Level + 1) is { } nextSetting)
                {
                    return nextSetting;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// 尝试设置为下一个普通难度
        /// </summary>
        public bool Difficulty_TrySetNext()
        {
            // Goes forward only when the next difficulty exists and is enabled, so locked
            // difficulties cannot be reached this way.
            var setting = Difficulty_GetNextSetting(Difficulty_CurrentSetting);
            if (setting == null)
            {
                return false;
            }

            if (!Unlock.Difficulty_IsEnable(setting))
            {
                return false;
            }

            Difficulty_Set(setting);
            return true;
        }

        /// <summary>
        /// 尝试设置为前一个普通难度
        /// </summary>
        public bool Difficulty_TrySetPrev()
        {
            // Same rules as Difficulty_TrySetNext, but stepping backward.
            var setting = Difficulty_GetPrevSetting(Difficulty_CurrentSetting);
            if (setting == null)
            {
                return false;
            }

            if (!Unlock.Difficulty_IsEnable(setting))
            {
                return false;
            }

            Difficulty_Set(setting);
            return true;
        }

        /// <summary>
        /// 设置为参数难度设定的下一关难度设定
        /// </summary>
        public void Difficulty_SetNext()
        {
            // Unlike Difficulty_TrySetNext, it ignores unlock state and moves whenever a next
            // setting exists.
            var setting = Difficulty_GetNextSetting(Difficulty_CurrentSetting);
            if (setting != null)
            {
                Difficulty_Set(setting);
            }
        }

        /// <summary>
        /// 设置为参数难度设定的前一关难度设定
        /// </summary>
        public void Difficulty_SetPrev()
        {
            // Moves back whenever a previous setting exists, regardless of unlock state.
            var setting = Difficulty_GetPrevSetting(Difficulty_CurrentSetting);
            if (setting != null)
            {
                Difficulty_Set(setting);
            }
        }

        /// <summary>
        /// 查询与参数难度设定对应的难度数据
        /// <br/>如果找不到则初始化并保存对应的数据
        /// </summary>
        public DifficultyData Difficulty_GetData(DifficultySetting setting)
        {
            // A lookup also creates and stores an empty entry, so merely reading changes the saved
            // data.
            if (!Data.difficultyData.TryGetValue(setting.Key, out var result))
            {
                result = new DifficultyData();
                Data.difficultyData.Add(setting.Key, result);
            }

            return result;
        }

        #region [变量]

        public double Difficulty_GetRefreshVariableCost()
        {
            // The exponent is capped at 20. With refreshVariableTime 2 the cost is 60 × 100 =
            // 6000, and every count of 20 or more costs 60 × 10^20.
            return RefreshVariableFragmentCost * Math.Pow(10, Math.Min(Data.refreshVariableTime, 20));
        }

        public void Difficulty_ResetRefreshVariableTime()
        {
            Data.refreshVariableTime = 0;
        }

        public bool Difficulty_TryRefreshVariableWithMoney(DifficultySetting setting)
        {
            // The cost is computed before the counter goes up. The roll and the increment happen
            // only when payment succeeds.
            if (TrySpendVarCoin(Difficulty_GetRefreshVariableCost()))
            {
                Difficulty_RefreshVariable(setting);
                Data.refreshVariableTime++;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces the difficulty's variable table with a fresh roll. A weighted index over
        /// VariableNumberWeights sets how many variables to place. Each one then advances the
        /// position past the last one taken by a weighted offset and gets a random enabled
        /// equipment.
        /// </summary>
        public void Difficulty_RefreshVariable(DifficultySetting setting)
        {
            Debug.Log("设置难度变量: " + setting.Key);
            var data = Difficulty_GetData(setting);

            data.variableDict = new SerializableDictionary<int, EquipmentSetting>();

            // Pooled copy of the weights, returned to the pool by the using declaration when the
            // method ends.
            using var curWeights = Buffers.SpawnList(setting.VariableNumberWeights);
            // The chosen index is the number of variables to place, so index 0 places none.
            int idxWithDefaultValueOrThis = Rnd.GetIndex_Weighted(curWeights, f => f);

            using var allEnabledSettings = Buffers.SpawnList<EquipmentSetting>();
            Equipment_CollectEnable(allEnabledSettings);

            int lastTakenLocIdx = -1;
            // VariablePositionWeights is indexed by i, so it needs at least as many entries as the
            // chosen count.
            for (int i = 0; i < idxWithDefaultValueOrThis; i++)
            {
                using var positionWeights = Buffers.SpawnList(setting.VariablePositionWeights[i].PositionWeights);
                int locIdx = Rnd.GetIndex_Weighted(positionWeights, f => f);
                // Positions only move forward. Offsets 0 then 2 give positions 0 and 3, and
                // everything is clamped into 0..19.
                int finalLocIdx = NumberEX.Clamp(lastTakenLocIdx + 1 + locIdx, 0, 19);
                // After the clamp holds at 19, later picks land on a position already taken and
                // are skipped, so the table can end up with fewer entries than the rolled count.
                if (!data.variableDict.ContainsKey(finalLocIdx))
                {
                    data.variableDict.Add(finalLocIdx, RandomHelper.RandomTake(Rnd, allEnabledSettings));
                }

                lastTakenLocIdx = finalLocIdx;
            }

            // Listeners are told only after the new table is complete.
            onRefreshVariables?.Invoke(setting);
        }

        /// <summary>
        /// Rolls the table the first time it is asked for, so callers always get a non-null
        /// dictionary.
        /// </summary>
        public IReadOnlyDictionary<int, EquipmentSetting> Difficulty_GetVariableDict(DifficultySetting setting)
        {
            var data = Difficulty_GetData(setting);

            if (data.variableDict == null)
            {
                Difficulty_RefreshVariable(setting);
            }

            return data.variableDict;
        }

        /// <summary>
        /// Nulls every stored table, so each difficulty rolls again on its next
        /// Difficulty_GetVariableDict call.
        /// </summary>
        public void Difficulty_ClearVariableDict()
        {
            foreach (var (_, difficultyData) in Data.difficultyData)
            {
                difficultyData.variableDict = null;
            }
        }

        #endregion

        /// <summary>
        /// Moves to the highest enabled difficulty only if it has never been played. Statistic_Get
        /// creates its statistic entry if needed.
        /// </summary>
        public void Difficulty_SetMaxIfNew()
        {
            var maxEnable = Difficulty_GetMaxEnable();
            if (maxEnable != null && Statistic_Get(maxEnable).Sum_PlayTimes == 0)
            {
                Difficulty_Set(maxEnable);
            }
        }

        #endregion

        #region [Recipe]

        public void Recipe_Unlock(RecipeSetting setting)
        {
            var set = Data.unlockedRecipeSet;
            // The Contains check only keeps repeat unlocks from logging again.
            if (set.Contains(setting.Key) == false)
            {
                set.Add(setting.Key);
                Debug.Log("解锁配方: " + setting.Key);
            }
        }

        public void Recipe_Lock(RecipeSetting setting)
        {
            var set = Data.unlockedRecipeSet;
            if (set.Contains(setting.Key))
            {
                set.Remove(setting.Key);
                Debug.Log("锁定配方: " + setting.Key);
            }
        }

        public bool Recipe_IsEnable(RecipeSetting setting)
        {
            // Recipes that need no unlock are always usable; the rest must be in the unlocked set.
            return setting.NeedUnlock == false || Data.unlockedRecipeSet.Contains(setting.Key);
        }

        #endregion

        #region [MapObject]

        /// <summary>
        /// Adds a spawn setting key to the unlocked map object set.
        /// </summary>
        public void MapObject_Unlock(MapObjectSpawnSetting setting)
        {
            var set = Data.unlockedMapObjectSet;
            if (set.Contains(setting.Key) == false)
            {
                set.Add(setting.Key);
                Debug.Log("解锁配方: " + setting.Key);
            }
        }

        /// <summary>
        /// Overload for constructs, stored in a separate set from spawn setting keys.
        /// </summary>
        public void MapObject_Unlock(ConstructSetting setting)
        {
            var set = Data.unlockedMapObjectConstructSet;
            if (set.Contains(setting.Key) == false)
            {
                set.Add(setting.Key);
                Debug.Log("解锁地图物件: " + setting.Key);
            }
        }

        public void MapObject_Lock(MapObjectSpawnSetting setting)
        {
            var set = Data.unlockedMapObjectSet;
            if (set.Contains(setting.Key))
            {
                set.Remove(setting.Key);
                Debug.Log("锁定配方: " + setting.Key);
            }
        }

        public void MapObject_Lock(ConstructSetting setting)
        {
            var set = Data.unlockedMapObjectConstructSet;
            if (set.Contains(setting.Key))
            {
                set.Remove(setting.Key);
                Debug.Log("锁定地图物件: " + setting.Key);
            }
        }

        public bool MapObject_IsEnable(MapObjectSpawnSetting setting)
        {
            // Same rule as recipes: either NeedUnlock is off or the key has been unlocked.
            return setting.NeedUnlock == false || Data.unlockedMapObjectSet.Contains(setting.Key);
        }

        /// <summary>
        /// A construct counts as enabled if any unlocked spawn setting lists it in its items, or if
        /// it was unlocked directly. NeedUnlock is not consulted, and each call scans every
        /// unlocked setting.
        /// </summary>
        public bool MapObject_IsEnable(ConstructSetting constructSetting)
        {
            foreach (var key in Data.unlockedMapObjectSet)
            {
                foreach (var itemSetting in SettingCenter.GetSetting<MapObjectSpawnSetting>(key).ItemList)
                {
                    if (itemSetting.MapObject.ConstructSetting == constructSetting)
                    {
                        return true;
                    }
                }
            }

            foreach (var key in Data.unlockedMapObjectConstructSet)
            {
                if (SettingCenter.GetSetting<ConstructSetting>(key) == constructSetting)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region [ConstructExample]

        /// <summary>
        /// Keeps one spawned example Construct per setting and hands back the same instance on
        /// later calls.
        /// </summary>
        public Construct ConstructExample_GetBySetting(ConstructSetting setting)
        {
            if (m_constructExampleDict.ContainsKey(setting))
            {
                return m_constructExampleDict[setting];
            }

            var construct = Construct.Spawn(setting);
            m_constructExampleDict[setting] = construct;
            return construct;
        }

        #endregion

        #region [Equipment]

        private readonly Dictionary<ConstructSetting, Construct> m_constructExampleDict = new Dictionary<ConstructSetting, Construct>();

        /// <summary>
        /// Appends to the caller's collection without clearing it first.
        /// </summary>
        public void Equipment_CollectEnable(ICollection<EquipmentSetting> result)
        {
            foreach (var equipmentSetting in SettingCenter.GetSettings<EquipmentSetting>())
            {
                if (Unlock.Equipment_IsEnable(equipmentSetting))
                {
                    result.Add(equipmentSetting);
                }
            }
        }

        public void Equipment_UnlockByStageId(int id)
        {
            // Zero and negative stage ids unlock nothing.
            if (0 < id)
            {
                Equipment_UnlockIf(setting => setting.StageId == id);
            }
        }

        /// <summary>
        /// Sets the unlock flag on every equipment setting that matches the predicate.
        /// </summary>
        public void Equipment_UnlockIf(Predicate<EquipmentSetting> pred)
        {
            foreach (var setting in SettingCenter.GetSettings<EquipmentSetting>())
            {
                if (pred(setting))
                {
                    Unlock.Equipment_Unlock(setting);
                }
            }
        }

        #endregion

        #region [LevelEffect]

        /// <summary>
        /// 收集所有可用的关卡效果定义
        /// </summary>
        public void CollectEnabledLevelEffect(ICollection<LevelEffectSetting> result)
        {
            // Appends each level effect that is default-unlocked or flagged unlocked.
            foreach (var setting in SettingCenter.GetSettings<LevelEffectSetting>())
            {
                if (Unlock.LevelEffect_IsEnable(setting))
                {
                    result.Add(setting);
                }
            }
        }

        #endregion

        #region [CustomPlatforms]

        public void CollectEnabledCustomPlatform(ICollection<CustomPlatformMaterialSetting> result)
        {
            var settings = SettingCenter.GetSettings<CustomPlatformMaterialSetting>();
            // Adds every material setting with no unlock check. AddRangeUnique skips entries
            // already in the result.
            result.AddRangeUnique(settings);
        }

        #endregion

        #region [GameSetting]

        public void Plugin_UnlockInHandBook(SystemPluginSetting setting)
        {
            // HashSet.Add ignores duplicates, so calling this again is harmless.
            Data.unlockedPluginSet.Add(setting.Key);
        }

        public void Enemy_UnlockInHandBook(MonsterSetting setting)
        {
            Data.unlockedMonsterSet.Add(setting.Key);
        }

        #endregion
        
        
        #region 成就提醒

        public void SetAchievementRemind(bool boolean)
        {
            // Stored in storageDict under a fixed key without the category separator; the bool is
            // converted to Data.
            Data.Storage_AddOrSet("NewAchievementRemind", boolean);
        }

        public bool GetAchievementRemind()
        {
            // Reads false while the key has never been written.
            return Data.Storage_GetOrDefault("NewAchievementRemind", false).AsBool();
        }

        public void SetUpgradeRemind(bool boolean)
        {
            // Set when an upgrade is gained and cleared when the upgrade page opens.
            Data.Storage_AddOrSet("NewUpgradeRemind", boolean);
        }

        public bool GetUpgradeRemind()
        {
            return Data.Storage_GetOrDefault("NewUpgradeRemind", false).AsBool();
        }

        #endregion

        #region [UnlockCondition]

        /// <summary>
        /// Checks one condition. An unset condition logs a warning and passes. Threshold checks are
        /// inclusive against lifetime statistics, so a WinTimes value of 5 passes once
        /// Battle_Sum_Level_Win reaches 5. Any unlisted type throws.
        /// </summary>
        public bool UnlockCondition_Check(UnlockConditionSubSetting setting)
        {
            switch (setting.ConditionType)
            {
                case UnlockConditionSubSetting.ConditionTypes.None:
                    Debug.LogWarning("未配置的解锁条件");
                    return true;
                case UnlockConditionSubSetting.ConditionTypes.RequireGameUpgrade:
                    // Throws through GetBySettingKey if the referenced upgrade is not in the
                    // dictionary.
                    return Upgrade.GetBySetting(setting.GameUpgradeSetting).IsUnlocked;
                case UnlockConditionSubSetting.ConditionTypes.RequireAchievement:
                    return Achievements.IsUnlocked(setting.AchievementSetting.Key);
                case UnlockConditionSubSetting.ConditionTypes.VarCoinLevel:
                    return setting.Value <= Main.FragmentLottery.LotteryLevel;
                case UnlockConditionSubSetting.ConditionTypes.VarCoinConsume:
                    return setting.Value <= Statistic_Get(Statistics.Game_Sum_VariableCoinConsume);
                case UnlockConditionSubSetting.ConditionTypes.FragmentLotteryRefreshTimes:
                    return setting.Value <= Statistic_Get(Statistics.Game_Sum_FragmentLottery_Refresh);
                case UnlockConditionSubSetting.ConditionTypes.BigPrizeTimes:
                    return setting.Value <= Statistic_Get(Statistics.Game_Sum_FragmentLottery_BigPrize);
                case UnlockConditionSubSetting.ConditionTypes.WinTimes:
                    return setting.Value <= Statistic_Get(Statistics.Battle_Sum_Level_Win);
                case UnlockConditionSubSetting.ConditionTypes.BattlePlayTime:
                    return setting.Value <= Statistic_Get(Statistics.Battle_Sum_PlayTime);
                case UnlockConditionSubSetting.ConditionTypes.PassDifficulty:
                    // Passes once the difficulty has at least one win. Looking it up creates its
                    // statistic entry if it is missing.
                    return 0 < Statistic_Get(setting.DifficultySetting).Sum_WinTimes;
                default:
                    throw new ArgumentOutOfRangeException(nameof(setting));
            }
        }

        /// <summary>
        /// All conditions must pass. Checking stops at the first failure, and an empty sequence
        /// counts as passed.
        /// </summary>
        public bool UnlockCondition_Check(IEnumerable<UnlockConditionSubSetting> settings)
        {
            foreach (var setting in settings)
            {
                if (!UnlockCondition_Check(setting))
                {
                    return false;
                }
            }

            return true;
        }
        
        #endregion
        
        #region [自定义平台]

        /// <summary>
        /// Custom construct settings. CustomConstruct_Get searches them before the global settings,
        /// so a custom key shadows a global one.
        /// </summary>
        private readonly List<ConstructSetting> m_customConstructSettings = new List<ConstructSetting>();

        /// <summary>
        /// At most one platform per plan and slot is expected here, since GetCustomPlatform returns
        /// the first match. Entries are created on demand or restored on load.
        /// </summary>
        private readonly List<CustomPlatform> m_customPlatforms = new List<CustomPlatform>();

        /// <summary>
        /// Forwards to Main so the battle side enters or leaves custom platform editing; the
        /// Building state calls it on entry and exit.
        /// </summary>
        public void EnterBuildCustomPlatform()
        {
            Main.Inst.BattleEnterCustomPlatformMode();
        }

        public void ExitBuildCustomPlatform()
        {
            Main.Inst.BattleExitCustomPlatformMode();
        }

        public void CustomConstruct_Add(ConstructSetting setting)
        {
            // A setting already in the list only logs a warning and is not added twice.
            if (m_customConstructSettings.Contains(setting))
            {
                Debug.LogWarning("重复添加自定义建筑");

                return;
            }

            m_customConstructSettings.Add(setting);
        }

        public void CustomConstruct_RemoveAt(int index)
        {
            // An invalid index is silently ignored.
            if (!CollectionHelper.ValidIndex(m_customConstructSettings, index))
            {
                return;
            }

            m_customConstructSettings.RemoveAt(index);
        }

        public void CustomConstruct_Remove(ConstructSetting setting)
        {
            m_customConstructSettings.Remove(setting);
        }

        /// <summary>
        /// Searches the custom list first and falls back to SettingCenter. The loader relies on
        /// this to resolve platform constructs.
        /// </summary>
        public ConstructSetting CustomConstruct_Get(string key)
        {
            foreach (var setting in m_customConstructSettings)
            {
                if (setting.Key == key)
                {
                    return setting;
                }
            }

            return SettingCenter.GetSetting<ConstructSetting>(key);
        }

        public string CustomConstruct_MoveToNextId()
        {
            // Post-increment, so the first call returns "Custom_1" and leaves the counter at 2.
            return $"Custom_{Data.customConstructNextId++}";
        }

        /// <summary>
        /// Returns the stored platform for the plan and slot. If none exists and both indices are
        /// within the configured plan and slot counts, it creates one from the slot's default
        /// construct and stores it; otherwise it returns null.
        /// </summary>
        public CustomPlatform GetCustomPlatform(int planIndex, int slotIndex)
        {
            foreach (var customPlatform in m_customPlatforms)
            {
                if (customPlatform.PlanIndex == planIndex && customPlatform.SlotIndex == slotIndex)
                {
                    return customPlatform;
                }
            }

            if (planIndex >= 0 && planIndex < CustomPlatform.GeneralSetting.PlanCount && slotIndex >= 0 && slotIndex < CustomPlatform.GeneralSetting.CustomPlatformPlanSettingList[planIndex].SlotsCount)
            {
                CustomPlatform customPlatform = new CustomPlatform(CustomPlatform.GeneralSetting.CustomPlatformPlanSettingList[planIndex].CustomPlatformSlotSettingList[slotIndex].DefaultConstruct, planIndex, slotIndex);
                m_customPlatforms.Add(customPlatform);
                return customPlatform;
            }

            return null;
        }

        /// <summary>
        /// Iterator, so the plan lookup and any platform creation happen only as the caller
        /// enumerates.
        /// </summary>
        public IEnumerable<CustomPlatform> GetCustomPlatforms(int planIndex)
        {
            int count = CustomPlatform.GeneralSetting.CustomPlatformPlanSettingList[planIndex].SlotsCount;
            for (int i = 0; i < count; i++)
            {
                yield return GetCustomPlatform(planIndex, i);
            }
        }

        /// <summary>
        /// Fetches or creates the slot's platform and applies the constructs. Success forces
        /// errorTypes to None, a rejected set keeps the error that SetCustomConstructSetting
        /// reported, and out-of-range indices give Error.
        /// </summary>
        public bool AddCustomPlatform(IEnumerable<Construct> constructs, int planIndex, int slotIndex, out CustomPlatform.SaveErrorTypes errorTypes)
        {
            var customPlatform = GetCustomPlatform(planIndex, slotIndex);

            if (customPlatform != null)
            {
                if (customPlatform.SetCustomConstructSetting(constructs, out errorTypes))
                {
                    // GetCustomPlatform has already stored the platform, so AddUnique leaves the
                    // list unchanged.
                    m_customPlatforms.AddUnique(customPlatform);
                    errorTypes = CustomPlatform.SaveErrorTypes.None;
                    return true;
                }

                return false;
            }

            errorTypes = CustomPlatform.SaveErrorTypes.Error;
            return false;
        }

        public void RemoveCustomPlatform(int planIndex, int slotIndex)
        {
            RemoveCustomPlatform(GetCustomPlatform(planIndex, slotIndex));
        }

        /// <summary>
        /// Drops the platform's construct from the custom list and resets the platform to its
        /// default construct; the platform object itself stays in the list.
        /// </summary>
        public void RemoveCustomPlatform(CustomPlatform customPlatform)
        {
            if (customPlatform == null)
            {
                return;
            }

            CustomConstruct_Remove(customPlatform.CustomConstructSetting);

            if (m_customPlatforms.Contains(customPlatform))
            {
                customPlatform.SetDefaultCustomConstructSetting();
            }
        }

        /// <summary>
        /// Picks a slot of the current plan at random. Override weights are taken as fixed shares,
        /// and the remaining share goes to the other slots in proportion to their normal weights.
        /// With weights 2, 3 and 5 and slot 0 overridden to 0.5, the result is 0.5, 0.1875 and
        /// 0.3125.
        /// </summary>
        public ConstructSetting RandomGetCustomPlatform()
        {
            // Logs each weight with a 1-based index.
            void DebugWeightList(string header, IList<float> weights)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(header);
                int index = 1;
                foreach (float weight in weights)
                {
                    sb.AppendLine($"Weight {index} = {weight} ;");
                    index++;
                }

                Debug.Log(sb.ToString());
            }

            // Always uses the current plan selected in CustomPlatform.
            int index = CustomPlatform.CurrentPlanIndex;
            using var weightList = Buffers.SpawnList<float>();
            using var customPlatformList = Buffers.SpawnList<CustomPlatform>();
            int count = CustomPlatform.GeneralSetting.CustomPlatformPlanSettingList[index].SlotsCount;

            float totalWeight = 0;
            for (int i = 0; i < count; i++)
            {
                // GetCustomPlatform creates any missing slot, so every index in the plan has a
                // platform.
                var customPlatform = GetCustomPlatform(index, i);
                float weight = customPlatform.GetWeight();
                totalWeight += weight;
                weightList.Add(weight);
                customPlatformList.Add(customPlatform);
            }

            DebugWeightList("自定义平台-Weight List", weightList);

            using var overrideWeightBoolList = Buffers.SpawnList<bool>();
            using var overrideWeightList = Buffers.SpawnList(weightList);
            float unTouchWeight = 1.0f;

            //处理覆盖权重
            for (int i = 0; i < count; i++)
            {
                // An overridden slot removes its normal weight from the total and its override
                // from the untouched share of 1.0. The bool list records which slots were
                // overridden, in the same order.
                if (customPlatformList[i].IsOverrideWeight())
                {
                    totalWeight -= overrideWeightList[i];
                    overrideWeightList[i] = customPlatformList[i].GetOverrideWeight();
                    unTouchWeight -= overrideWeightList[i];
                    overrideWeightBoolList.Add(true);
                }
                else
                {
                    overrideWeightBoolList.Add(false);
                }
            }

            //权重标准化
            for (int i = 0; i < count; i++)
            {
                // Scales each normal weight into the untouched share. In the example, slot 1 gets
                // 3 / 8 × 0.5.
                if (!overrideWeightBoolList[i])
                {
                    overrideWeightList[i] = overrideWeightList[i] / totalWeight * unTouchWeight;
                }
            }

            // Logs the final weights that the pick will use.
            DebugWeightList("自定义平台-Override Weight List", overrideWeightList);
            
            //权重rnd
            int randIndex = Rnd.GetIndex_Weighted(overrideWeightList);
            // The weighted index lines up with the slot index because both lists were filled in
            // slot order.
            return GetCustomPlatform(index, randIndex).CustomConstructSetting;
        }

        #endregion

        #region [Logic]

        /// <summary>
        /// Non-local queries go to base. Local keys listed here are answered directly, and any
        /// other key falls through to base as well.
        /// </summary>
        protected override bool OnQuery(OnQueryContext context)
        {
            if (!context.IsLocal)
            {
                return base.OnQuery(context);
            }

            var parameters = context.Parameters;
            switch (context.LocalKey)
            {
                case Properties.Money:
                    return context.TryAdd_Base(VarCoin);
                // A missing key gets a default entry in gameDataDict and the query answers 0, so
                // later reads find the key.
                case Properties.GetKeyDataNumber:
                {
                    var key = parameters[0].AsString();
                    if (Data.gameDataDict.TryGetValue(key, out var value))
                    {
                        return context.TryAdd_Base(value.AsDouble());
                    }

                    Data.gameDataDict.Add(key, global::Utility.DataStruct.Data.Default((global::Utility.DataStruct.Data.Types)1));
                    return context.TryAdd_Base(0);
                }
                case Properties.LastBattleResult_IsWin:
                    // Reads fields of the last battle result set by SetLastBattleResult.
                    return context.TryAdd_Base(BattleResult.isWin);
                case Properties.LastBattleResult_Vcoin:
                    return context.TryAdd_Base(BattleResult.rewardMoney);
                case Properties.LastBattleResult_PassedEndlessWave:
                    return context.TryAdd_Base(BattleResult.finishedEndlessWaveNumber);
                case Properties.GameUpgrade_Spec_Level:
                {
                    var upgradeKey = parameters[0].AsString();
                    // The parameter is an upgrade setting key; an unknown key throws.
                    return context.TryAdd_Base(Upgrade.GetBySettingKey(upgradeKey).CurrentLevel);
                }
                case Properties.GameUpgrade_Total_OwnNumber:
                    return context.TryAdd_Base(Upgrade.GetOwnNumber());
                case Properties.Inventory_PluginFragment_OwnNumber:
                    return context.TryAdd_Base(SystemPluginFragmentInventory.Count);
                case Properties.Inventory_EquipFragment_OwnNumber:
                    return context.TryAdd_Base(EquipmentFragmentInventory.Count);
                case Properties.Statistic_Game_Difficulty_WinTimes:
                {
                    // Looks the difficulty up by its key; its statistic entry is created if
                    // missing.
                    var difficultySetting = SettingCenter.GetSetting<DifficultySetting>(parameters[0].AsString());
                    return context.TryAdd_Base(Statistic_Get(difficultySetting).Sum_WinTimes);
                }
            }

            return base.OnQuery(context);
        }

        /// <summary>
        /// Non-local actions go to base. Local actions run here and report handled, and any key
        /// without a case falls through to base.
        /// </summary>
        protected override bool OnAction(OnActionContext context)
        {
            if (!context.IsLocal)
            {
                return base.OnAction(context);
            }

            var parameters = context.Parameters;
            switch (context.LocalKey)
            {
                case Actions.AddMoney:
                    AddMoney(parameters[0].AsDouble());
                    return true;
                case Actions.SetMoney:
                    SetMoney(parameters[0].AsDouble());
                    return true;
                case Actions.SaveKeyDataNumber:
                {
                    var key = parameters[0].AsString();
                    var value = parameters[1].AsDouble();
                    // Adds the key or overwrites its value; the double is converted to Data.
                    if (Data.gameDataDict.ContainsKey(key))
                    {
                        Data.gameDataDict[key] = value;
                    }
                    else
                    {
                        Data.gameDataDict.Add(key, value);
                    }

                    return true;
                }
                case Actions.GameUpgrade_Gain:
                    // The gain result is ignored, so the action reports handled even if the
                    // upgrade was refused.
                    Upgrade.TryGainGameUpgrade(parameters[0].AsString());
                    return true;
                // The Enable flag chooses between unlocking and relocking the recipe key.
                case Actions.Recipe_SetEnable:
                {
                    var key = parameters[0].AsString();
                    var enable = parameters[1].AsBool();
                    var recipeSetting = SettingCenter.GetSetting<RecipeSetting>(key);
                    if (enable)
                    {
                        Recipe_Unlock(recipeSetting);
                    }
                    else
                    {
                        Recipe_Lock(recipeSetting);
                    }

                    return true;
                }
                case Actions.Unlock_Difficulty_Unlock:
                    Unlock.Difficulty_Unlock(SettingCenter.GetSetting<DifficultySetting>(parameters[0].AsString()));
                    return true;
                case Actions.Unlock_Equipment_Unlock:
                    Unlock.Equipment_Unlock(SettingCenter.GetSetting<EquipmentSetting>(parameters[0].AsString()));
                    return true;
                case Actions.Unlock_Equipment_UnlockByStageId:
                    Equipment_UnlockByStageId(parameters[0].AsInt());
                    return true;
                case Actions.Unlock_LevelEffect_Unlock:
                    Unlock.LevelEffect_Unlock(SettingCenter.GetSetting<LevelEffectSetting>(parameters[0].AsString()));
                    return true;
                // Same toggle pattern as Recipe_SetEnable, applied to map object spawn settings.
                case Actions.MapObjectSetEnable:
                {
                    var key = parameters[0].AsString();
                    var enable = parameters[1].AsBool();
                    var mapObjectSpawnSetting = SettingCenter.GetSetting<MapObjectSpawnSetting>(key);
                    if (enable)
                    {
                        MapObject_Unlock(mapObjectSpawnSetting);
                    }
                    else
                    {
                        MapObject_Lock(mapObjectSpawnSetting);
                    }

                    return true;
                }
                case Actions.Unlock_GameUpgrade_Unlock:
                    // Unlocks through the upgrade's own TryUnlock rather than C_Upgrade.
                    Upgrade.GetBySetting(SettingCenter.GetSetting<GameUpgradeSetting>(parameters[0].AsString())).TryUnlock();
                    return true;
                case Actions.Statistic_MonsterStunTimes_Add:
                    // Adds through Statistic_Add, so the value is clamped at zero and may trigger
                    // stun-count achievements.
                    Statistic_Add(Statistics.Battle_Sum_MonsterStunTimes, parameters[0].AsDouble());
                    return true;
            }

            return base.OnAction(context);
        }

        #endregion

        #region [Statistic]

        /// <summary>
        /// Battle-scoped totals that the battle side supplies through Statistic_BattleInit and
        /// Statistic_BattleClear sets back to null. While null, statistics update only the lifetime
        /// totals.
        /// </summary>
        public IDictionary<string, double> WaveStatisticDict { get; set; }

        public IDictionary<string, double> LevelStatisticDict { get; set; }

        public IDictionary<string, double> GameStatisticDict => Data.gameStatisticDict;

        /// <summary>
        /// Backed by the serialized dictionary in LogicData, so difficulty statistics persist.
        /// </summary>
        private IDictionary<string, Statistic_Difficulty> DifficultyStatisticDict => Data.difficultyStatisticDict;

        /// <summary>
        /// Stores the caller's dictionaries by reference, so updates here show up in the caller's
        /// objects.
        /// </summary>
        public void Statistic_BattleInit(Dictionary<string, double> waveDict, Dictionary<string, double> levelDict)
        {
            WaveStatisticDict = waveDict;
            LevelStatisticDict = levelDict;
        }

        public void Statistic_BattleClear()
        {
            WaveStatisticDict = null;
            LevelStatisticDict = null;
        }

        /// <summary>
        /// Negative values are clamped to 0. The value is added to the wave and level totals when
        /// they exist, and to the lifetime total outside the guide, which then triggers
        /// CheckAchievement. Adding -3 still creates the key with 0.
        /// </summary>
        public void Statistic_Add(string key, double val)
        {
            val = Math.Max(0, val);

            if (WaveStatisticDict != null)
            {
                if (!WaveStatisticDict.ContainsKey(key))
                {
                    WaveStatisticDict[key] = 0;
                }

                WaveStatisticDict[key] += val;
            }

            if (LevelStatisticDict != null)
            {
                if (!LevelStatisticDict.ContainsKey(key))
                {
                    LevelStatisticDict[key] = 0;
                }

                LevelStatisticDict[key] += val;
            }

            if (!Main.Game.IsInGuide())
            {
                if (!GameStatisticDict.ContainsKey(key))
                {
                    GameStatisticDict[key] = 0;
                }

                GameStatisticDict[key] += val;
                CheckAchievement(key);
            }
        }

        /// <summary>
        /// Writes val into each dictionary whose current value is smaller, with a missing key
        /// counting as 0, so zero or negative values are never stored. Achievements are checked
        /// outside the guide when any dictionary changed, even if only the wave or level one did.
        /// </summary>
        public void Statistic_TakeMax(string key, double val)
        {
            bool changed = false;

            if (WaveStatisticDict != null)
            {
                WaveStatisticDict.TryGetValue(key, out var waveValue);
                if (waveValue < val)
                {
                    changed = true;
                    WaveStatisticDict[key] = val;
                }
            }

            if (LevelStatisticDict != null)
            {
                LevelStatisticDict.TryGetValue(key, out var levelValue);
                if (levelValue < val)
                {
                    changed = true;
                    LevelStatisticDict[key] = val;
                }
            }

            if (!Main.Game.IsInGuide())
            {
                GameStatisticDict.TryGetValue(key, out var gameValue);
                if (gameValue < val)
                {
                    changed = true;
                    GameStatisticDict[key] = val;
                }

                if (changed)
                {
                    CheckAchievement(key);
                }
            }
        }

        /// <summary>
        /// Returns 0 for a missing key without inserting it.
        /// </summary>
        public double Statistic_Get(string key)
        {
            if (!GameStatisticDict.TryGetValue(key, out var result))
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Adds the totals into the lifetime dictionary without clamping, without checking
        /// IsInGuide and without triggering achievements.
        /// </summary>
        public void Statistic_Merge(IDictionary<string, double> statisticDict)
        {
            foreach (var keyValuePair in statisticDict)
            {
                if (!GameStatisticDict.ContainsKey(keyValuePair.Key))
                {
                    GameStatisticDict[keyValuePair.Key] = 0;
                }

                GameStatisticDict[keyValuePair.Key] += keyValuePair.Value;
            }
        }

        /// <summary>
        /// Creates and stores an empty counter the first time a difficulty is looked up.
        /// </summary>
        public Statistic_Difficulty Statistic_Get(DifficultySetting setting)
        {
            if (!DifficultyStatisticDict.TryGetValue(setting.Key, out var result))
            {
                result = new Statistic_Difficulty();
                DifficultyStatisticDict.Add(setting.Key, result);
            }

            return result;
        }

        /// <summary>
        /// For the keys listed, passes the current lifetime total to Achievements.Unlock for a
        /// fixed set of achievement keys. Any other statistic key has no effect.
        /// </summary>
        private void CheckAchievement(string key)
        {
            switch (key)
            {
                case Statistics.Battle_Max_PathLength:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("16", value);
                    Achievements.Unlock("17", value);
                    Achievements.Unlock("18", value);
                    break;
                }
                case Statistics.Battle_Max_Damage:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("19", value);
                    Achievements.Unlock("20", value);
                    Achievements.Unlock("21", value);
                    break;
                }
                case Statistics.Game_Sum_VariableCoin:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("35", value);
                    Achievements.Unlock("36", value);
                    Achievements.Unlock("37", value);
                    Achievements.Unlock("38", value);
                    break;
                }
                case Statistics.Battle_Max_TurretEquipNumber:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("22", value);
                    break;
                }
                case Statistics.Battle_Sum_PassedWaveNumber_All:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("50", value);
                    Achievements.Unlock("51", value);
                    break;
                }
                case Statistics.Battle_Sum_MonsterStunTimes:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("66", value);
                    Achievements.Unlock("67", value);
                    break;
                }
                case Statistics.Battle_Max_AcidDamage:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("23", value);
                    break;
                }
                case Statistics.Battle_Max_TurretLotteryNumber:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("24", value);
                    Achievements.Unlock("25", value);
                    break;
                }
                case Statistics.Battle_Max_WaveBattleTime:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("62", value);
                    Achievements.Unlock("63", value);
                    Achievements.Unlock("64", value);
                    break;
                }
                case Statistics.Battle_Max_TurretCanAttackRange:
                {
                    var value = Statistic_Get(key);
                    Achievements.Unlock("70", value);
                    break;
                }
            }
        }

        #endregion

        #endregion
    }
}
