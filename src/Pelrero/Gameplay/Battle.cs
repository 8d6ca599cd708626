/*
 * Holds the state of one pooled battle session: wave timing, money, core HP, supply level, turrets
 * and equipment. Most values live in a Data object, while tuning values are fetched through
 * LocalQuery keyword lookups each time they are read. Spawn takes an instance from SimplePools and
 * OnSpawn binds the root object and camera; one of the Init overloads then wires game tasks,
 * upgrades and achievements, and OnDespawn clears the inventory, tasks and level effects before
 * Reset. Turrets, equipment, shop items, map objects and level effects join the battle through
 * LogicUtility.Connect under a named relation and leave through Disconnect by id. Equipment moves
 * between the inventory and turret slots through the Equipment_ methods, which stack AutoMerge
 * items into an existing piece and despawn the merged-away instance.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GridSystem;
using Utility.Meta.Keywords;
using Utility.PoolSystem;
using Utility.UpdaterSystem;

using Pelrero.AchievementSystem;
using Pelrero.ConstructSystem;
using Pelrero.ConstructSystem.Obstacle;
using Pelrero.EquipmentSystem;
using Pelrero.FragmentSystem;
using Pelrero.GameTaskSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    [LogicDefinition("Battle", "战斗")]
    [CustomDefiner(typeof(Battle.CustomDefiner))]
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        // Variables
        [Reset] public float WaveTimer;
        /// <summary>
        /// Gates WaveTimer: OnUpdate adds scaled frame time only while this is true, so the timer
        /// holds its value while this is false.
        /// </summary>
        [Reset] public bool IsWaveTiming;
        /// <summary>
        /// Assigned in OnSpawn from the object named "Main Camera", whose GameCamera component is
        /// added if missing.
        /// </summary>
        [Utility.ResetRef] public GameCamera gameCamera;
        [Reset] public bool isLoadFromSave;
        /// <summary>
        /// Backing field for Rotate; write through the property so StageConstructLogic is told
        /// about the change.
        /// </summary>
        [Reset] private Rotation4 m_rotate;
        /// <summary>
        /// Built once by InitPathIndicator under RootObject's transform and exposed read-only
        /// through PathIndicator.
        /// </summary>
        [Reset] PathIndicator m_pathIndicator;
        [Language("局内：自动波次结算成功时")] [Reset] public Action onStageBattleStart;
        [Language("关卡结束时")] [Reset] public Action onLevelEnd;
        [Language("局内: 获得新的构筑物")] [Reset] public Action<Construct> onGainConstruct;
        [Language("局内：放置构筑物时")] [Reset] public Action<Construct> onPlaceConstruct;
        [Language("局内：移除构筑物时")] [Reset] public Action<Construct> onRemoveConstruct;
        [Language("局内：构筑物升级时\n第一个构筑物是被升级的构筑物\n第二个构筑物是升级后的构筑物")] [Reset] public Action<Construct,Construct> onConstructUpgrade;
        [Language("局内：构筑物被摧毁时")] [Reset] public Action<Construct> onConstructDestroy;
        [Language("核心变化时\n第一位：改变后的核心生命\n第二位：改变的生命量")] [Reset] public Action<int, int> onCoreHPChange;
        [Language("鼠标进入构筑物时")] [Reset] public Action<Construct> onRollOverConstruct;
        [Language("鼠标离开构筑物时")] [Reset] public Action<Construct> onRollOutConstruct;
        /// <summary>
        /// Raised by GainEquipment once per spawned piece, and only when direct is false.
        /// </summary>
        [Language("生成装备池中的下一个装备(手动)")] [Reset] public Action onGainNextEquipFromPool;
        /// <summary>
        /// Raised by Equipment_Destroy on both direct and event paths, after the piece leaves the
        /// list and inventory but before it is disconnected and despawned, so handlers still get a
        /// live instance.
        /// </summary>
        [Language("局内：装备被销毁时")] [Reset] public Action<Equipment> onEquipmentDestroy;
        [Language("分裂变异：佬为什么删我......")] [Reset] public Action onSchizogenesis;

        [Language("鼠标按下网格, 参数1: 最后一个被操作的网格(无论是否可能操作成功)")] public Action<CubicGridCoord,bool> onMouseButtonDown;
        [Reset] CubicGridCoord prevMouseCoord = default;

        // Constants
        public const string CategoryKey = "Battle";

        #region Settings
        /// <summary>
        /// Filled by Init(setting, battlePrepare) through SettingLogic.SetSetting; Init() and
        /// InitBuilding do not set it.
        /// </summary>
        public BattleSetting Setting => SettingLogic.Setting;

        #region 核心
        /// <summary>
        /// Each keyword property runs a fresh LocalQuery on every read, so the value follows the
        /// current logic state and is never cached here. The Keyword name CoreHP_Max_Battle differs
        /// from the queried key CoreHP_Max; the property reads CoreHP_Max.
        /// </summary>
        [Keyword("CoreHP_Max_Battle")] public int CoreHP_Max => LocalQuery("CoreHP_Max").ExecuteAsInt();
        /// <summary>
        /// Core damage taken on a failed wave, with one value per wave kind: ordinary, elite and
        /// boss.
        /// </summary>
        [Keyword("CoreHP_Damage_OrdinaryWaveFail")] public int CoreHP_Damage_OrdinaryWaveFail => LocalQuery("CoreHP_Damage_OrdinaryWaveFail").ExecuteAsInt();
        [Keyword("CoreHP_Damage_EliteWaveFail")] public int CoreHP_Damage_EliteWaveFail => LocalQuery("CoreHP_Damage_EliteWaveFail").ExecuteAsInt();
        [Keyword("CoreHP_Damage_BossWaveFail")] public int CoreHP_Damage_BossWaveFail => LocalQuery("CoreHP_Damage_BossWaveFail").ExecuteAsInt();
        #endregion

        #region 金钱
        /// <summary>
        /// Money settings are doubles, matching the double Money property.
        /// </summary>
        [Keyword("Money_WaveRewardFactor")] public double Money_WaveRewardFactor => LocalQuery("Money_WaveRewardFactor").ExecuteAsDouble();
        [Keyword("Money_Factor")] public double Money_Factor => LocalQuery("Money_Factor").ExecuteAsDouble();
        [Keyword("Money_EnableDebt")] public bool Money_EnableDebt => LocalQuery("Money_EnableDebt").ExecuteAsBool();
        [Keyword("Money_WaveReward")] public double Money_WaveReward => LocalQuery("Money_WaveReward").ExecuteAsDouble();
        [Keyword("Money_BossWaveReward")] public double Money_BossWaveReward => LocalQuery("Money_BossWaveReward").ExecuteAsDouble();
        [Keyword("Money_MonsterKillReward")] public double Money_MonsterKillReward => LocalQuery("Money_MonsterKillReward").ExecuteAsDouble();
        #endregion

        #region 掉落
        /// <summary>
        /// Property name LootLevelGain differs from the queried key LootLevel_Gain.
        /// </summary>
        [Keyword("LootLevel_Gain")] public int LootLevelGain => LocalQuery("LootLevel_Gain").ExecuteAsInt();
        [Keyword("LootLevel_WaveReward")] public int LootLevel_WaveReward => LocalQuery("LootLevel_WaveReward").ExecuteAsInt();
        #endregion

        #region 炮塔抽奖
        /// <summary>
        /// Turret lottery switches and starting counts; each is read by query on access.
        /// </summary>
        [Keyword("TurretLottery_Enable")] public bool TurretLottery_Enable => LocalQuery("TurretLottery_Enable").ExecuteAsBool();
        [Keyword("TurretLottery_RevealChanceMax")] public int TurretLottery_RevealChanceMax => LocalQuery("TurretLottery_RevealChanceMax").ExecuteAsInt();
        [Keyword("TurretLottery_RevealAllAtOnce")] public bool TurretLottery_RevealAllAtOnce => LocalQuery("TurretLottery_RevealAllAtOnce").ExecuteAsBool();
        [Keyword("TurretLottery_RefreshCost")] public double TurretLottery_RefreshCost => LocalQuery("TurretLottery_RefreshCost").ExecuteAsDouble();
        [Keyword("TurretLottery_ResultNumberInitial")] public int TurretLottery_ResultNumberInitial => LocalQuery("TurretLottery_ResultNumberInitial").ExecuteAsInt();
        [Keyword("TurretLottery_LotteryNumberInitial")] public int TurretLottery_LotteryNumberInitial => LocalQuery("TurretLottery_LotteryNumberInitial").ExecuteAsInt();
        [Keyword("TurretLottery_WaveRewardEnable")] public bool TurretLottery_WaveRewardEnable => LocalQuery("TurretLottery_WaveRewardEnable").ExecuteAsBool();
        #endregion

        #region 限制
        [Keyword("DisablePlacement_Floor")] public bool DisablePlacement_Floor => LocalQuery("DisablePlacement_Floor").ExecuteAsBool();
        [Keyword("DisablePlacement_Platform")] public bool DisablePlacement_Platform => LocalQuery("DisablePlacement_Platform").ExecuteAsBool();
        #endregion

        #region 难度
        /// <summary>
        /// Queried as an enum through ExecuteAsEnum, so the stored value has to map to a
        /// DifficultyTypes member.
        /// </summary>
        [Keyword("Difficulty_Type")] public DifficultyTypes Difficulty_Type => LocalQuery("Difficulty_Type").ExecuteAsEnum<DifficultyTypes>();
        [Keyword("Difficulty_Level")] public int Difficulty_Level => LocalQuery("Difficulty_Level").ExecuteAsInt();
        [Keyword("Difficulty_LevelFull")] public int Difficulty_LevelFull => LocalQuery("Difficulty_LevelFull").ExecuteAsInt();
        #endregion

        #region 临时奖励
        [Keyword("TempRewardFactor")] public double TempRewardFactor => LocalQuery("TempRewardFactor").ExecuteAsDouble();
        #endregion

        #region 能力开关
        /// <summary>
        /// Per-battle feature switches, each resolved by a fresh local query.
        /// </summary>
        [Keyword("MoneyUpgradeEnable_BaseTurret")] public bool MoneyUpgradeEnable_BaseTurret => LocalQuery("MoneyUpgradeEnable_BaseTurret").ExecuteAsBool();
        [Keyword("MoneyUpgradeEnable_SpecialTurret")] public bool MoneyUpgradeEnable_SpecialTurret => LocalQuery("MoneyUpgradeEnable_SpecialTurret").ExecuteAsBool();
        [Keyword("Acid_ActivePerGrid")] public bool Acid_ActivePerGrid => LocalQuery("Acid_ActivePerGrid").ExecuteAsBool();
        [Keyword("Acid_ActivePerSecond")] public bool Acid_ActivePerSecond => LocalQuery("Acid_ActivePerSecond").ExecuteAsBool();
        [Keyword("Monster_ExtraSpawnNumberFactor")] public int Monster_ExtraSpawnNumberFactor => LocalQuery("Monster_ExtraSpawnNumberFactor").ExecuteAsInt();
        [Keyword("LootLevel_ResetGain")] public bool LootLevel_ResetGain => LocalQuery("LootLevel_ResetGain").ExecuteAsBool();
        [Keyword("Craft_EnableHigherLevelReplacement")] public bool Craft_EnableHigherLevelReplacement => LocalQuery("Craft_EnableHigherLevelReplacement").ExecuteAsBool();
        /// <summary>
        /// The Keyword name Wave_DamageTestUnlocked_Battle differs from the queried key; the
        /// property reads Wave_DamageTestUnlocked.
        /// </summary>
        [Keyword("Wave_DamageTestUnlocked_Battle")] public bool Wave_DamageTestUnlocked => LocalQuery("Wave_DamageTestUnlocked").ExecuteAsBool();
        [Keyword("Wave_EndlessWaveUnlocked")] public bool Wave_EndlessWaveUnlocked => LocalQuery("Wave_EndlessWaveUnlocked").ExecuteAsBool();
        #endregion 
        #endregion

        /// <summary>
        /// Created only by an Init overload when EnableGameTask is set or the difficulty type is
        /// Guide, and set back to null in OnDespawn, so callers must expect null.
        /// </summary>
        public GameTaskProcedure GameTaskProcedure { get; private set; } = null;

        #region Equipment
        /// <summary>
        /// Returns m_oldEquipments itself as an ISet, so changes made through it reach the battle's
        /// own set.
        /// </summary>
        public ISet<Equipment> OldEquipmentSet => m_oldEquipments;
        #endregion

        #region TerrainSystem
        [Keyword("TerrainSystem_EnableNoise")] public bool TerrainSystem_EnableNoise => LocalQuery("TerrainSystem_EnableNoise").ExecuteAsBool();
        [Keyword("TerrainSystem_EnableTerrainPrefab")] public bool TerrainSystem_EnableTerrainPrefab => LocalQuery("TerrainSystem_EnableTerrainPrefab").ExecuteAsBool();
        [Keyword("TerrainSystem_EnableMapObjects")] public bool TerrainSystem_EnableMapObjects => LocalQuery("TerrainSystem_EnableMapObjects").ExecuteAsBool();
        #endregion

        #region PluginSystem
        [Keyword("PluginSystem_Enable")] public bool PluginSystem_Enable => LocalQuery("PluginSystem_Enable").ExecuteAsBool(); // 开启SystemPlugin
        #endregion

        #region PlaceSystem
        [Keyword("PlaceLimit_Platform_Floor0")] public bool PlaceLimit_Platform_Floor0 => LocalQuery("PlaceLimit_Platform_Floor0").ExecuteAsBool();
        [Keyword("PlaceLimit_Turret_RequirePlatform")] public bool PlaceLimit_Turret_RequirePlatform => LocalQuery("PlaceLimit_Turret_RequirePlatform").ExecuteAsBool();
        #endregion

        #region Properties
        private Game Game => Main.Game;

        /// <summary>
        /// Read from Game on every access, so it reflects the difficulty selected at that moment.
        /// </summary>
        private Difficulty DifficultyCurrent => Game.DifficultyCurrent;

        public Type SaveDataType => saveDataType;

        /// <summary>
        /// Must be set before either Init overload runs, because only Init decides whether a
        /// GameTaskProcedure is spawned.
        /// </summary>
        [Reset] public bool EnableGameTask { get; set; } = false;

        /// <summary>
        /// 通过波次数
        /// </summary>
        [ResetAttribute(ResetTypes.Event)] public int FinishedWaveNumber { get => Data.finishedWaveNumber; private set => Data.finishedWaveNumber = value; }

        /// <summary>
        /// Stored in Data.money; only this class can write it.
        /// </summary>
        [Reset] public double Money { get => Data.money; private set => Data.money = value; }

        [Reset] public bool IsPlayingCutScene { get; set; } = false;

        public int TurretLotteryNumber => Data.turretLotteryNumber;

        /// <summary>
        /// Stored in Data.supplyLevel; its Reset attribute carries 1, unlike the other reset
        /// fields.
        /// </summary>
        [Reset(1)] public int SupplyLevel { get => Data.supplyLevel; private set => Data.supplyLevel = value; }

        /// <summary>
        /// Set to CoreHP_Max by CoreHP_Init; only this class can write it.
        /// </summary>
        [Reset] public int CoreHP_Current { get => Data.coreHpCurrent; private set => Data.coreHpCurrent = value; }

        public double VarCoin_GoldenEagleFactor => Data.varCoinGoldenEagleFactor;

        public GameObject RootObject { get; set; }

        /// <summary>
        /// Set back to 0 in OnDespawn.
        /// </summary>
        public int CurrentLevel { get; private set; } = 0;

        #region Turret
        /// <summary>
        /// Builds a new list on every read. Null turrets, turrets with a null construct, and
        /// turrets whose construct has IsOnGrid false are skipped. Example: with three registered
        /// turrets where one construct is off the grid, the list has two entries.
        /// </summary>
        public IReadOnlyList<Turret> TurretsOnGrid
        {
            get
            {
                List<Turret> list = new();
                if (m_turrets != null)
                {
                    foreach (var turret in m_turrets)
                    {
                        if (turret?.construct?.IsOnGrid == true)
                        {
                            list.Add(turret);
                        }
                    }
                }
                return list;
            }
        }
        #endregion

        #region Equipment
        /// <summary>
        /// Holds pieces added by GainEquipment and removed by Equipment_Destroy; pieces from
        /// Equipment_SpawnReference are not added here by this class.
        /// </summary>
        public IReadOnlyList<Equipment> Equipments => m_equipments;
        #endregion

        /// <summary>
        /// Every assignment calls StageConstructLogic.OnRotate, even when the new value equals the
        /// old one.
        /// </summary>
        public Rotation4 Rotate { get => m_rotate; set {m_rotate = value; StageConstructLogic.OnRotate(m_rotate); } }

        public BattleUIFSM UIFSM => UIFSMLogic.FSM;

        public bool IsWin => Data.isWin;

        /// <summary>
        /// Same check used by the equipment move and use methods before they act.
        /// </summary>
        public bool IsInStageConstruct => FSMLogic.FSM.S_Construct.IsActive;
        #endregion

        #region 实体环境
        public IReadOnlyList<LevelEffect> LevelEffects => m_levelEffects;
        public PathIndicator PathIndicator => m_pathIndicator;
        #endregion

        #region Events
        #region LateUpdate
        /// <summary>
        /// Starts with an empty delegate, so raising the event needs no null check.
        /// </summary>
        public event EventHandler E_LaterUpdate = delegate { };
        #endregion

        #region Battle Event
        /// <summary>
        /// Both turret events start with empty delegates, so raising them needs no null check.
        /// </summary>
        public event EventHandler<TurretBaseEventArgs> E_OnPlaceTurret = delegate { };
        public event EventHandler<TurretBaseEventArgs> E_OnRemoveTurret = delegate { };
        #endregion
        #endregion

        #region Basic
        /// <summary>
        /// Instances are reused from SimplePools, so OnDespawn has to clear everything the next
        /// battle must not inherit.
        /// </summary>
        public static Battle Spawn() { return SimplePools.Spawn<Battle>(); }
        protected override void OnSpawn(PoolEventContext context)
        {
            base.OnSpawn(context);
            // Reuses an existing "GameRoot" object and creates one only when none is found.
            RootObject = GameObject.Find("GameRoot") ?? new GameObject("GameRoot");

            gameCamera = GameObjectEX.GetOrAddComponent<GameCamera>(GameObject.Find("Main Camera"));
            // ConstructLogic.Map must already exist when the battle spawns, because the camera
            // takes it here.
            gameCamera.Map = ConstructLogic.Map;
        }

        protected override void OnDespawn(PoolEventContext context)
        {
            // Teardown order: base despawn, drop the root, empty the inventory, zero the level,
            // despawn the task procedure, clear level effects, and finally Reset, which restores
            // the [Reset] members.
            base.OnDespawn(context);
            RootObject = null;

            // 清除物品栏
            EquipmentInventory.Reset();

            CurrentLevel = 0;

            GameTaskProcedure?.Despawn();
            GameTaskProcedure = null;

            LevelEffect_Clear();

            Reset();
        }

        // 基础设置战斗
        public void Init(BattleSetting setting, BattlePrepare battlePrepare)
        {
            // Takes the difficulty setting up front; its LevelSetting and recipe options drive the
            // steps below.
            DifficultySetting difficultySetting = DifficultyCurrent.Setting;
            SettingLogic.SetSetting(setting);
            // Guide difficulty forces the game-task procedure on even when EnableGameTask is
            // false.
            if (EnableGameTask || this.Game.DifficultyCurrent.Setting.Type == DifficultyTypes.Guide)
            {
                GameTaskProcedure = GameTaskProcedure.Spawn();
                // Connects the procedure to Refs before EnterTask, so the task starts already
                // linked to this battle.
                OnAddGameTaskProcedure();
                GameTaskProcedure.EnterTask();
            }
            OnAddGameUpgrades();
            OnAddAchievement();

            IsHotkeyEnabled = true;
            StageBattleLogic.SetLevelSetting(difficultySetting.LevelSetting);
            // Equipment settings from the preparation are appended to Data before
            // EquipmentLogic.Init reads that list.
            Data.equipmentSettings.AddRange(battlePrepare.EquipmentFragment_ToConfig());
            EquipmentLogic.Init(Data.equipmentSettings, battlePrepare.EquipFragment_GetVariableDict());
            // Flattens the per-wave plugin fragments into one id list; a fragment listed under two
            // waves adds its id twice.
            foreach (var pair in battlePrepare.wavePluginFragmentDict)
            {
                foreach (var fragment in pair.Value)
                {
                    Data.pluginFragmentIds.Add(fragment.Id);
                }
            }

            foreach (var fragment in battlePrepare.SelectedEquipmentFragments)
            {
                Data.equipmentFragmentIds.Add(fragment.Id);
            }
            // A difficulty with UseSpecificRecipes replaces the recipes chosen in preparation
            // instead of adding to them.
            if (difficultySetting.UseSpecificRecipes)
            {
                Data.recipeSettings.AddRange(difficultySetting.SpecificRecipeSettings);
            }
            else
            {
                Data.recipeSettings.AddRange(battlePrepare.GetRecipeSettings());
            }
            SystemPluginLogic.PluginData.Init(battlePrepare.wavePluginFragmentDict);
            ShopLogic.Init();
            TurretCraft.Reset();

            LevelEffect_Init(battlePrepare.SelectedLevelEffectSettings);

            OldEquipment_Init();
        }

        /// <summary>
        /// Repeats only the wiring shared with the full overload: tasks, upgrades, achievements,
        /// hotkeys, shop, craft and old equipment. No settings, equipment, recipes, plugins or
        /// level effects are added to Data here.
        /// </summary>
        public void Init()
        {
            if (EnableGameTask || this.Game.DifficultyCurrent.Setting.Type == DifficultyTypes.Guide)
            {
                GameTaskProcedure = GameTaskProcedure.Spawn();
                OnAddGameTaskProcedure();
                GameTaskProcedure.EnterTask();
            }
            OnAddGameUpgrades();
            OnAddAchievement();

            IsHotkeyEnabled = true;
            ShopLogic.Init();
            TurretCraft.Reset();

            OldEquipment_Init();
        }

        /// <summary>
        /// Enables hotkeys and switches off the battle-only components: refs, status, waves,
        /// monsters, paths, plugins, shop, lottery, UI FSM, range indicator and equipment.
        /// </summary>
        public void InitBuilding()
        {
            IsHotkeyEnabled = true;

            SetComponentActive(Refs, false);

            SetComponentActive(StatusGroup, false);
            SetComponentActive(StageBattleLogic, false);
            SetComponentActive(MonsterLogic, false);
            SetComponentActive(PathLogic, false);
            SetComponentActive(SystemPluginLogic, false);
            SetComponentActive(ShopLogic, false);
            SetComponentActive(TurretLottery, false);
            SetComponentActive(UIFSMLogic, false);

            SetComponentActive(RangeIndicator, false);

            SetComponentActive(EquipmentLogic, false);
        }

        protected override void OnUpdate(UpdateContext context)
        {
            // Input is read before base.OnUpdate runs, so this frame's logic sees this frame's
            // input; TaskUpdater is stepped after.
            UpdateInput();

            base.OnUpdate(context);

            context.Update(TaskUpdater);


            if (IsWaveTiming)
            {
                // Frame time scaled by the game speed: a 0.02 s frame at MainTimeScale 2 adds 0.04
                // to WaveTimer.
                WaveTimer += Time.deltaTime * Main.MainTimeScale;
            }
        }

        public void OnAddMapObject(Construct construct)
        {
            // Links the construct under the "MapObjects" relation; OnRemoveMapObject undoes it by
            // the two ids.
            LogicUtility.Connect(Id, construct.Id, "MapObjects");
        }

        public void OnRemoveMapObject(Construct construct)
        {
            LogicUtility.Disconnect(Id, construct.Id);
        }

        void OnAddLevelEffect(LevelEffect effect)
        {
            // Level effects use the "LevelEffects" relation; OnRemoveLevelEffect disconnects by
            // the two ids.
            LogicUtility.Connect(Id, effect.Id, "LevelEffects");
        }

        void OnRemoveLevelEffect(LevelEffect effect)
        {
            LogicUtility.Disconnect(Id, effect.Id);
        }

        // 添加游戏更新
        public void OnAddGameUpgrades()
        {
            // Connects every upgrade the Game currently holds under "GameUpgrades"; upgrades added
            // to Game later are not linked by this call.
            foreach (GameUpgrade gameUpgrade in this.Game.GameUpgrades)
            {
                LogicUtility.Connect(Id, gameUpgrade.Id, "GameUpgrades");
            }
        }
        // 移除游戏更新
        public void OnRemoveGameUpgrades()
        {
            // Drops every upgrade link held in Refs.GameUpgrades at once.
            LogicUtility.DisconnectAll<GameUpgrade>(Refs.GameUpgrades);
        }
        // 添加成就
        public void OnAddAchievement()
        {
            // Links the Game's shared achievement collection through Refs; OnRemoveAchievement
            // clears that link.
            LogicUtility.Connect<AchievementCollection>(Refs.AchievementCollection, this.Game.Achievements);
        }
        // 移除成就
        public void OnRemoveAchievement()
        {
            LogicUtility.Disconnect<AchievementCollection>(Refs.AchievementCollection);
        }
        // 添加游戏任务
        public void OnAddGameTaskProcedure()
        {
            // Links the current GameTaskProcedure into Refs, so GameTaskProcedure must already be
            // spawned.
            LogicUtility.Connect<GameTaskProcedure>(Refs.GameTaskProcedure, GameTaskProcedure);
        }
        // 移除游戏任务
        public void OnRemoveGameTaskProcedure()
        {
            LogicUtility.Disconnect<GameTaskProcedure>(Refs.GameTaskProcedure);
        }

        void InitPathIndicator()
        {
            // Created only on the first call; later calls keep the existing indicator.
            m_pathIndicator ??= new PathIndicator(RootObject.transform);
        }
        #endregion

        #region 炮塔
        public void Turret_OnAddToBattle(Turret turret)
        {
            // Connect and list insert stay paired with Turret_OnRemoveFromBattle, so m_turrets
            // matches the connected turrets.
            LogicUtility.Connect(Id, turret.Id, "Turret");
            m_turrets.Add(turret);
        }

        public void Turret_OnRemoveFromBattle(Turret turret)
        {
            LogicUtility.Disconnect(Id, turret.Id);
            m_turrets.Remove(turret);
        }
        #endregion

        #region 装备
        #region 物品栏
        /// <summary>
        /// Adds a piece to the inventory. For an AutoMerge setting it looks for an inventory piece
        /// with the same setting, adds the incoming stack layers to it and destroys the incoming
        /// piece directly, without events. Example: a stack of 2 plus an incoming 3 gives 5, and
        /// the incoming instance is despawned.
        /// </summary>
        public void InventoryAddEquipment(Equipment equipment)
        {
            EquipmentSetting setting = equipment.Setting;
            if (setting.AutoMerge)
            {
                Debug.Log("合并装备: " + setting.GetLocalName());
                var sameEquip = EquipmentInventory.GetOneByKey(equipment.Setting);
                if (sameEquip != null)
                {
                    sameEquip.StackLayer_Add(equipment.StackLayer);
                    Equipment_Destroy(equipment, true);
                    return;
                }
            }
            EquipmentInventory.Add(equipment);
        }

        public void InventoryRemoveEquipment(Equipment equipment)
        {
            EquipmentInventory.Remove(equipment);
        }
        #endregion

        #region 核心
        // 核心免疫减伤
        public void Core_AddImmuneTimes(int num)
        {
            // Negative amounts are clamped to 0, so this call can never lower the count.
            Data.coreImmuneTimes += Math.Max(0, num);
        }

        public bool Core_TryUseImmuneTimes()
        {
            // Returns true and uses up one charge when any remain; at zero it returns false and
            // leaves the count unchanged.
            if (Data.coreImmuneTimes <= 0) return false;
            Data.coreImmuneTimes--;
            return true;
        }
        #endregion

        /// <summary>
        /// Spawns and connects the piece under "BattleEquipments" but does not add it to
        /// m_equipments; GainEquipment does that.
        /// </summary>
        public Equipment Equipment_Spawn(EquipmentSetting setting)
        {
            var equipment = SimplePools.Spawn<Equipment>();
            equipment.Init(setting);
            LogicUtility.Connect(Id, equipment.Id, "BattleEquipments");
            return equipment;
        }

        public Equipment Equipment_SpawnReference(Equipment originalEquip)
        {
            var equipment = SimplePools.Spawn<Equipment>();
            // The new piece is initialised with the original as its reference, using the
            // original's setting.
            equipment.Init(originalEquip.Setting, originalEquip);
            LogicUtility.Connect(Id, equipment.Id, "BattleEquipments");
            return equipment;
        }

        public void Equipment_Destroy(Equipment equip, bool direct = false)
        {
            Debug.Log($"销毁装备: {equip.Setting.Key} IsRef: {equip.IsReference}");
            // With direct true the battle's OnDestoryEquipment and the piece's OnDestroy events
            // are skipped; the list, inventory, callback, disconnect and despawn steps run either
            // way.
            if (!direct)
            {
                LocalEvent("OnDestoryEquipment").Execute();
                equip.LocalEvent("OnDestroy").Execute();
            }
            m_equipments.Remove(equip);
            InventoryRemoveEquipment(equip);
            onEquipmentDestroy?.Invoke(equip);
            LogicUtility.Disconnect(Id, equip.Id);
            SimplePools.Despawn(equip);
        }


        /// <summary>
        /// A usable piece sends StartItemUse with the piece to the FSM. Any other piece is moved
        /// into the turret of the selected construct; with nothing selected the turret is null and
        /// the call returns false.
        /// </summary>
        public bool Equipment_TryUseInventoryEquip(Equipment equip)
        {
            if (!equip.InInventory) return false;
            if (!FSMLogic.FSM.S_Construct.IsActive) return false;
            if (equip.Setting.CanUse)
            {
                FSMLogic.SendSignal("StartItemUse", equip);
            }
            else
            {
                Turret targetTurret = StageConstructLogic.SelectedConstruct?.Turret;
                if (!Equipment_TryMoveFromInventoryToTurret(equip, targetTurret)) return false;
            }
            UICenter.View_Battle_Main.TowerMessage_SlowUpdateUI();
            return true;
        }

        /// <summary>
        /// Refuses a null piece, a piece not in a turret, or a setting with DisableRemove, and acts
        /// only while the construct stage is active.
        /// </summary>
        public bool Equipment_TryMoveFromTurretToInventory(Equipment equipment)
        {
            if (equipment == null) return false;
            if (!FSMLogic.FSM.S_Construct.IsActive) return false;
            if (!equipment.InTurret) return false;
            if (equipment.Setting.DisableRemove) return false;

            // The turret is captured before the move so its slots can be rechecked once the piece
            // has left.
            Turret originalTurret = equipment.Turret;
            Equipment_MoveFromTurretToInventory(equipment);
            Equipment_CheckInvalid(originalTurret.EquipSlots);

            UICenter.View_Battle_Main.TowerMessage_SlowUpdateUI();
            return true;
        }

        public bool Equipment_TryMoveFromTurretToTurret(Equipment equip, Turret turret)
        {
            return false;
        }

        public void Equipment_MoveFromTurretToInventory(Equipment equipment)
        {
            Turret turret = equipment.Turret;
            // For a reference piece, the referenced original is the one removed from the turret
            // and put back in the inventory.
            if (equipment.IsReference) equipment = equipment.ReferencedEquip;
            turret.Equipment_Remove(equipment);
            InventoryAddEquipment(equipment);
        }

        /// <summary>
        /// Runs as many times as the turret held pieces at the start, always taking the last one:
        /// with 3 pieces it removes indexes 2, 1 and 0, and it returns 3.
        /// </summary>
        public int Equipment_RemoveAllFromTurretToInventory(Turret turret)
        {
            int num = turret.Equipments.Count;
            for (int i = num; i > 0; i--)
            {
                Equipment_MoveFromTurretToInventory(turret.Equipments[turret.Equipments.Count - 1]);
            }
            return num;
        }

        // 当装备不与目标炮塔词元兼容时，返回false
        public bool Equipment_TryMoveFromInventoryToTurret(Equipment equipment, Turret turret)
        {
            // A null or incompatible turret fails before the inventory is touched, so a refused
            // piece stays in the inventory.
            if (turret == null || !turret.Equipment_CanAdd(equipment)) return false;
            InventoryRemoveEquipment(equipment);

            // For an AutoMerge setting, a turret piece with the same setting takes the incoming
            // stack layers and the incoming instance is destroyed directly; the call still returns
            // true.
            if (equipment.Setting.AutoMerge)
            {
                var sameEquip = turret.Equipments.FirstOrDefault(equip => equip.Setting == equipment.Setting);
                if (sameEquip != null)
                {
                    Debug.Log("合并装备: " + equipment.Setting.GetLocalName());
                    sameEquip.StackLayer_Add(equipment.StackLayer);
                    Equipment_Destroy(equipment, true);
                    return true;
                }
            }
            turret.Equipment_Add(equipment);
            return true;
        }

        /// <summary>
        /// While the slot maximum is below the number equipped, moves the last piece into the
        /// inventory and reads the maximum again, since removing a piece can change it. Example:
        /// maximum 2 with 4 equipped moves two pieces out. It calls EquipmentInventory.Add
        /// directly, so AutoMerge stacking is not applied here.
        /// </summary>
        public void Equipment_CheckInvalid(Turret.EquipmentSlots slots)
        {
            int flag = slots.GetEquipmentSlotMax();
            while (flag < slots.EquipNumber)
            {
                Equipment equipment = slots.Equipments.Last();
                slots.RemoveEquip(equipment);
                EquipmentInventory.Add(equipment);
                flag = slots.GetEquipmentSlotMax();
            }
        }

        // 生成新的战斗中装备
        public void GainEquipment(EquipmentSetting setting, int num = 1, bool direct = false)
        {
            // A null setting or a count of zero or less throws, so no piece is created.
            if (setting == null || num <= 0) throw new Exception("Invalid params.");
            for (int i = 0; i < num; i++)
            {
                var equipment = Equipment_Spawn(setting);
                m_equipments.Add(equipment);
                // The statistic grows by one per piece, so num = 3 adds 3.
                Statistic_Add("Battle_Sum_EquipNumber", 1);
                if (!direct)
                {
                    LocalEvent("OnGainEquipment").Execute();
                    equipment.LocalEvent("OnGain").Execute();
                    onGainNextEquipFromPool?.Invoke();
                }
                // Added to the inventory last, so AutoMerge may fold the new piece into an
                // existing stack and despawn it.
                InventoryAddEquipment(equipment);
            }
            // The UI is notified once after the loop, not once per piece.
            UICenter.View_Battle_Main.OnNewEquip();
        }
        #endregion

        #region Shop
        public ShopItem SpawnShopItem()
        {
            // Shop items come from SimplePools; DespawnShopItem returns them to the pool.
            return SimplePools.Spawn<ShopItem>();
        }

        public void DespawnShopItem(ShopItem shopItem)
        {
            SimplePools.Despawn(shopItem);
        }

        public void ShopItem_Add(ShopItem shopItem)
        {
            // Links the item under "ShopItems"; ShopItem_Remove undoes the link by the two ids.
            LogicUtility.Connect(Id, shopItem.Id, "ShopItems");
        }

        public void ShopItem_Remove(ShopItem shopItem)
        {
            LogicUtility.Disconnect(Id, shopItem.Id);
        }
        #endregion

        #region GM
        public void CoreHP_Init()
        {
            // Refills the core to the current queried maximum.
            CoreHP_Current = CoreHP_Max;
        }
        #endregion
    }
}
