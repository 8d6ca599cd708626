/*
 * Declares the string keys for the Battle logic object's properties. They sit in the nested static
 * class Properties, and each key's value equals its identifier. Attributes on each key give its
 * value kind (Bool, Number, NumberStandard, Enum, Guid or GuidGroup) and a slash-separated Chinese
 * label whose first segment groups related keys. They also mark the key as IsLocal(true) or
 * Configurable, and Param_ attributes declare indexed arguments for keys that are queries rather
 * than stored values. Regions group the keys by topic: configuration, difficulty, time, money,
 * loot level, turret lottery, core HP, queries, statistics, placement and waves.
 */
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;


namespace Pelrero.Gameplay
{

    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        /// <summary>
        /// Container for every key. Because each entry is a const string, the keys can appear in
        /// attribute arguments and switch cases. Each value is spelled exactly like its identifier,
        /// so renaming one without the other changes the text that other code matches against.
        /// Across the class, running values such as Money, LootLevel and CoreHP_Current carry
        /// IsLocal(true), while rewards, costs, caps and switches carry Configurable.
        /// </summary>
        [PropertyEnum]
        public static class Properties {
            #region 配置
            /// <summary>
            /// Labelled as resetting the luck-value gain speed when a turret is drawn.
            /// LootLevel_ResetGain in the loot-level region has a similar label. They are two
            /// separate strings, and nothing in this class links them.
            /// </summary>
            [Bool("抽塔时重置幸运值获取速度", false)]
            [Configurable]
            public const string ResetLootLevelGainAfterDrawTurret = "ResetLootLevelGainAfterDrawTurret";

            /// <summary>
            /// The [1,30] range is only part of the label text. No attribute here enforces it,
            /// unlike the Min(1) on LootLevelMax. Wave_BaseWaveNumber in the wave region is a
            /// different key with a similar label.
            /// </summary>
            [Number("当前基础波次数[1,30]", true, true)]
            [IsLocal(true)]
            public const string WaveNumber = "WaveNumber";
            #endregion
            #region 难度
            /// <summary>
            /// 难度类型
            /// </summary>
            [Enum("难度/难度类型", typeof(DifficultyTypes), null)]
            [IsLocal(true)]
            public const string Difficulty_Type = "Difficulty_Type";
            /// <summary>
            /// 当前难度类型的等级
            /// </summary>
            [Number("难度/类型难度等级", true, true)]
            [IsLocal(true)]
            public const string Difficulty_Level = "Difficulty_Level";
            /// <summary>
            /// difficulty_level + difficulty_type.
            /// set里设置type表示setValue，set里设置level表示addValue，都设置则两个也都算
            /// </summary>
            [Number("难度/实际难度等级", true, true)]
            [IsLocal(true)]
            public const string Difficulty_LevelFull = "Difficulty_LevelFull";
            /// <summary>
            /// Labelled as the surface difficulty flag. It is declared independently of
            /// Difficulty_Type, so any tie between them is kept outside this class.
            /// </summary>
            [Bool("难度/是表难度", false)]
            [IsLocal(true)]
            public const string Difficulty_IsNormal = "Difficulty_IsNormal";
            /// <summary>
            /// Labelled as the inner (hidden) difficulty flag, the counterpart of
            /// Difficulty_IsNormal. It is declared as its own Bool.
            /// </summary>
            [Bool("难度/是里难度", false)]
            [IsLocal(true)]
            public const string Difficulty_IsHidden = "Difficulty_IsHidden";
            #endregion
            /// <summary>
            /// Real elapsed time of the current wave. Its label has no build-phase note, which sets
            /// it apart from Time_WaveTime below.
            /// </summary>
            [Number("时间/波次真实时间", true, true)]
            [IsLocal(true)]
            public const string Time_WaveRealTime = "Time_WaveRealTime";
            /// <summary>
            /// Elapsed battle time. Its label path is also the parent of Time_BattleTime_IsPassed,
            /// which takes an n-seconds parameter and answers whether that much battle time has
            /// passed.
            /// </summary>
            [Number("时间/战斗时间", true, true)]
            [IsLocal(true)]
            public const string BattleTime = "BattleTime";
            /// <summary>
            /// Wave time that, per its label, also counts the build phase. Two wave-time keys
            /// therefore exist, and callers must pick the one that matches whether building time
            /// should count.
            /// </summary>
            [Number("时间/波次时间(包括建设阶段)", true, true)]
            [IsLocal(true)]
            public const string Time_WaveTime = "Time_WaveTime";
            /// <summary>
            /// 战斗开始后到现在是否经过了n秒。只会从小到大，从false到true，不会回头
            /// </summary>
            [Bool("时间/战斗时间/经过了n秒", false)]
            [Param_Number(0, "每n秒")]
            public const string Time_BattleTime_IsPassed = "Time_BattleTime_IsPassed";
            
            #region 金钱

            /// <summary>
            /// 玩家当前持有的金钱
            /// </summary>
            [Number("金钱/当前值", true, true)]
            [IsLocal(true)]
            public const string Money = "Money";

            /// <summary>
            /// Labelled as allowing spending into debt. It is a Configurable switch and is separate
            /// from the running Money value.
            /// </summary>
            [Bool("金钱/允许负债消费", false)]
            [Configurable]
            public const string Money_EnableDebt = "Money_EnableDebt";
            
            /// <summary>
            /// 波次提供的额外钱数
            /// </summary>
            [Number("金钱/波次额外金钱", true, true)]
            [Configurable]
            public const string Money_WaveReward = "Money_WaveReward";

            /// <summary>
            /// Extra money for a boss wave, labelled in parallel with Money_WaveReward. Both are
            /// Configurable Numbers, and a boss wave has its own key rather than a flag on the
            /// ordinary reward.
            /// </summary>
            [Number("金钱/Boss波次额外金钱", true, true)]
            [Configurable]
            public const string Money_BossWaveReward = "Money_BossWaveReward";
            /// <summary>
            /// 多个怪，每个怪每次击杀只奖励一次
            /// </summary>
            [Number("金钱/击杀怪物获得金钱", true, true)]
            [Configurable]
            public const string Money_MonsterKillReward = "Money_MonsterKillReward";
            
            /// <summary>
            /// Money gain factor. Factor keys such as this one and Money_WaveRewardFactor use
            /// NumberStandard with a null third argument, while the plain Number keys pass two
            /// booleans.
            /// </summary>
            [NumberStandard("金钱/获得系数", true, null)]
            [Configurable]
            public const string Money_Factor = "Money_Factor";

            /// <summary>
            /// Factor applied to wave money rewards, labelled separately from the general
            /// Money_Factor. Both are NumberStandard and Configurable.
            /// </summary>
            [NumberStandard("金钱/波次奖励系数", true, null)]
            [Configurable]
            public const string Money_WaveRewardFactor = "Money_WaveRewardFactor";
            
            #endregion

            #region 战利品等级

            /// <summary>
            /// 在抽塔时重置战利品等级的获取量
            /// </summary>
            [Bool("战利品等级/抽塔时重置加成", true)]
            [Configurable]
            public const string LootLevel_ResetGain = "LootLevel_ResetGain";
                
            /// <summary>
            /// Current loot level. It is IsLocal, unlike the Configurable cap, gain and wave-reward
            /// keys around it.
            /// </summary>
            [Number("战利品等级/当前值", true, true)]
            [IsLocal(true)]
            public const string LootLevel = "LootLevel";
            /// <summary>
            /// Loot-level cap. Min(1) appears on no other key in this class, so this is the only
            /// declared lower bound here. Any configured cap is meant to be at least 1.
            /// </summary>
            [NumberStandard("战利品等级/上限", true, null)]
            [Min(1)]
            [Configurable]
            public const string LootLevelMax = "LootLevelMax";
            /// <summary>
            /// 击杀怪物以后增加战利品等级
            /// </summary>
            [Number("战利品等级/获取量", true, true)]
            [Configurable]
            public const string LootLevel_Gain = "LootLevel_Gain";
            /// <summary>
            /// 波次奖励增加战利品等级。boss波次的增加也是t这里
            /// </summary>
            [Number("战利品等级/波次奖励", true, true)]
            [Configurable]
            public const string LootLevel_WaveReward = "LootLevel_WaveReward";
            
            #endregion
            
            #region 抽塔
            /// <summary>
            /// 战斗开始之前不允许抽塔
            /// </summary>
            [Bool("抽塔/可以抽塔", true)]
            [Configurable]
            public const string TurretLottery_Enable = "TurretLottery_Enable";

            /// <summary>
            /// 每个波次次初始赋值为0，更改時頂多只能+1.
            /// <p>因为存档要存当前波次数，所以另开一个来记录这个组件开始之前的抽塔次数</p>
            /// </summary>
            [Number("抽塔/剩余次数", true, true)]
            [IsLocal(true)]
            public const string TurretLotteryNumber = "TurretLotteryNumber";

            /// <summary>
            /// 用金钱刷新过之后，次数会重置，此值不变
            /// </summary>
            [Number("抽塔/每轮可查看次数", true, true)]
            [Configurable]
            public const string TurretLottery_RevealChanceMax = "TurretLottery_RevealChanceMax";

            /// <summary>
            /// Money cost of a lottery refresh. The comment on TurretLottery_RevealChanceMax says
            /// that a paid refresh resets the reveal count while that maximum stays fixed.
            /// </summary>
            [Number("抽塔/刷新花费金钱", true, true)]
            [Configurable]
            public const string TurretLottery_RefreshCost = "TurretLottery_RefreshCost";
            
            /// <summary>
            /// Labelled as revealing every lottery result at once. It is a Configurable Bool next
            /// to the per-round reveal limit.
            /// </summary>
            [Bool("抽塔/一次翻开所有", false)]
            [Configurable]
            public const string TurretLottery_RevealAllAtOnce = "TurretLottery_RevealAllAtOnce";
            /// <summary>
            /// 抽塔展示的炮塔数量
            /// </summary>
            [Number("抽塔/初始刷新数量", true, true)]
            [Configurable]
            public const string TurretLottery_ResultNumberInitial = "TurretLottery_ResultNumberInitial";
            /// <summary>
            /// 每关初始抽塔次数，在关卡开始之前初始化一次，关卡中不再修改。
            /// <p>不初始化的话不允许抽塔。</p>
            /// </summary>
            [Number("抽塔/初始抽塔次数", true, true)]
            [Configurable]
            public const string TurretLottery_LotteryNumberInitial = "TurretLottery_LotteryNumberInitial";
            
            /// <summary>
            /// Labelled as making lottery wave rewards available. It is declared apart from
            /// TurretLottery_Enable, so the two switches are set independently.
            /// </summary>
            [Bool("抽塔/波次奖励可用", true)]
            [Configurable]
            public const string TurretLottery_WaveRewardEnable = "TurretLottery_WaveRewardEnable";
            #endregion
            #region 补给

            /// <summary>
            /// Current supply level. It is the only key in its region and is marked IsLocal.
            /// </summary>
            [Number("补给等级", true, true)]
            [IsLocal(true)]
            public const string SupplyLevel = "SupplyLevel";
            #endregion
            #region 核心血量
            /// <summary>
            /// Current core HP. The cap is CoreHP_Max, and the three damage keys below set how much
            /// each failed wave type removes.
            /// </summary>
            [Number("核心HP/当前值", true, true)]
            [IsLocal(true)]
            public const string CoreHP_Current = "CoreHP_Current";
            
            /// <summary>
            /// Core HP cap, kept as a Configurable Number separate from the IsLocal current value.
            /// </summary>
            [Number("核心HP/上限", true, true)]
            [Configurable]
            public const string CoreHP_Max = "CoreHP_Max";

            /// <summary>
            /// 普通波次失败时减少的核心hp量
            /// </summary>
            [Number("核心HP/普通波次失败减少量", true, true)]
            [Configurable]
            public const string CoreHP_Damage_OrdinaryWaveFail = "CoreHP_Damage_OrdinaryWaveFail";

            /// <summary>
            /// boos波次失败时减少的核心hp量
            /// </summary>
            [Number("核心HP/Boss波次失败减少量", true, true)]
            [Configurable]
            public const string CoreHP_Damage_BossWaveFail = "CoreHP_Damage_BossWaveFail";
            /// <summary>
            /// 精英波次失败时减少的核心hp量
            /// </summary>
            [Number("核心HP/精英波次失败减少量", true, true)]
            [Configurable]
            public const string CoreHP_Damage_EliteWaveFail = "CoreHP_Damage_EliteWaveFail";
            #endregion
            #region 关卡结果
            /// <summary>
            /// Labelled as whether the level was cleared. It sits in the level-result region with
            /// FinishedWaveNumber and TempRewardFactor.
            /// </summary>
            [Bool("是否通关", false)]
            [IsLocal(true)]
            public const string IsWin = "IsWin";
            /// <summary>
            /// Number of waves passed. It is stored apart from WaveNumber and the Wave_ keys, so
            /// the current wave and the finished-wave count are separate values.
            /// </summary>
            [Number("通过的波次数", true, true)]
            [IsLocal(true)]
            public const string FinishedWaveNumber = "FinishedWaveNumber";
            
            /// <summary>
            /// 关卡结束时获得的临时游戏金钱计算系数
            /// </summary>
            [NumberStandard("关卡结束奖励游戏金钱", true, null)]
            [Configurable]
            public const string TempRewardFactor = "TempRewardFactor";
            #endregion
            #region 查询
            /// <summary>
            /// 炮塔与怪物直线距离
            /// </summary>
            [GuidGroup("炮塔/怪物距离")]
            [IsLocal(true)]
            [Param_Guid(0, "怪物Id")]
            [Param_Number(1, "半径")]
            public const string Turret_AroundMonster = "Turret_AroundMonster";
            /// <summary>
            /// Takes a single monster Guid at index 0 and answers whether a turret is within the 4
            /// tiles around that monster. Turret_AroundMonster above returns a Guid group and also
            /// takes a radius at index 1.
            /// </summary>
            [Bool("炮塔/怪物周围4格是否有炮塔", false)]
            [IsLocal(true)]
            [Param_Guid(0, "怪物Id")]
            public const string Turret_AroundMonster_4Tile_IsExist = "Turret_AroundMonster_4Tile_IsExist";

            /// <summary>
            /// 查询炮塔周围8格的其他炮塔
            /// </summary>
            [GuidGroup("炮塔/炮塔周围8格的其他炮塔")]
            [IsLocal(true)]
            [Param_Guid(0, "炮塔Id")]
            public const string Turret_AroundTurret_8Tile = "Turret_AroundTurret_8Tile";

            /// <summary>
            /// Turrets placed on the grid, filtered by four arguments in listed order: level min at
            /// 0, level max at 1, include ordinary turrets at 2 and include special turrets at 3.
            /// The same four-argument list repeats on the inventory, owned and count keys below.
            /// </summary>
            [GuidGroup("建筑/场上的炮塔")]
            [IsLocal(true)]
            [Param_Number(0, "level min")]
            [Param_Number(1, "level max")]
            [Param_Bool(2, "包括普通塔", false)]
            [Param_Bool(3, "包括特殊塔", false)]
            public const string Construct_TurretOnGrid = "Construct_TurretOnGrid";
            

            /// <summary>
            /// Turrets in the inventory, using the same four filter arguments as
            /// Construct_TurretOnGrid. Its count counterpart is ConstructCount_InInventory.
            /// </summary>
            [GuidGroup("建筑/仓库的炮塔")]
            [IsLocal(true)]
            [Param_Number(0, "level min")]
            [Param_Number(1, "level max")]
            [Param_Bool(2, "包括普通塔", false)]
            [Param_Bool(3, "包括特殊塔", false)]
            public const string Construct_InInventory = "Construct_InInventory";
            
            /// <summary>
            /// All owned turrets as a Guid group with the shared level and type filters. Its count
            /// counterpart is TurretCount_Own.
            /// </summary>
            [GuidGroup("炮塔/拥有的炮塔")]
            [IsLocal(true)]
            [Param_Number(0, "level min")]
            [Param_Number(1, "level max")]
            [Param_Bool(2, "包括普通塔", false)]
            [Param_Bool(3, "包括特殊塔", false)]
            public const string Turret_Own = "Turret_Own";

            /// <summary>
            /// Number form of Construct_TurretOnGrid with an identical parameter list. Its filter
            /// arguments should stay in step with the group key so that the count matches the group
            /// size.
            /// </summary>
            [Number("建筑/场上的炮塔数量", true, true)]
            [IsLocal(true)]
            [Param_Number(0, "level min")]
            [Param_Number(1, "level max")]
            [Param_Bool(2, "包括普通塔", false)]
            [Param_Bool(3, "包括特殊塔", false)]
            public const string ConstructCount_TurretOnGrid = "ConstructCount_TurretOnGrid";
            
            /// <summary>
            /// Number form of Construct_InInventory, taking the same four filter arguments in the
            /// same order.
            /// </summary>
            [Number("建筑/仓库的炮塔数量", true, true)]
            [IsLocal(true)]
            [Param_Number(0, "level min")]
            [Param_Number(1, "level max")]
            [Param_Bool(2, "包括普通塔", false)]
            [Param_Bool(3, "包括特殊塔", false)]
            public const string ConstructCount_InInventory = "ConstructCount_InInventory";
            
            /// <summary>
            /// Takes two building Guids at indices 0 and 1 and answers whether the two buildings
            /// share the same setting.
            /// </summary>
            [Bool("建筑/设定相同", false)]
            [IsLocal(true)]
            [Param_Guid(0, "建筑Id")]
            [Param_Guid(1, "建筑Id")]
            public const string Construct_SettingEqual = "Construct_SettingEqual";
            
            /// <summary>
            /// Number form of Turret_Own with the shared level-min, level-max, ordinary and special
            /// filters.
            /// </summary>
            [Number("炮塔/拥有的炮塔数量", true, true)]
            [IsLocal(true)]
            [Param_Number(0, "level min")]
            [Param_Number(1, "level max")]
            [Param_Bool(2, "包括普通塔", false)]
            [Param_Bool(3, "包括特殊塔", false)]
            public const string TurretCount_Own = "TurretCount_Own";

            /// <summary>
            /// On-map turrets with no parameters, unlike Construct_TurretOnGrid, which filters by
            /// level and type.
            /// </summary>
            [GuidGroup("炮塔/场上的炮塔")]
            [IsLocal(true)]
            public const string Turret_OnMap = "Turret_OnMap";
            
            /// <summary>
            /// Crafted turrets on the map as a Guid group with no filter arguments.
            /// </summary>
            [GuidGroup("炮塔/场上的合成塔炮塔")]
            [IsLocal(true)]
            public const string Turret_AdvancedOnMap = "Turret_AdvancedOnMap";
            
            /// <summary>
            /// Count of Y1 turrets on the grid. It takes no parameter, whereas Turret_NumberOnGrid
            /// below takes a construct setting to pick the type.
            /// </summary>
            [Number("炮塔/场上的Y1数量", true, true)]
            [IsLocal(true)]
            public const string Turret_Y1NumberOnGrid = "Turret_Y1NumberOnGrid";

            /// <summary>
            /// 查询特定类型的炮塔在场上的数量
            /// </summary>
            [Number("炮塔/指定类型场上的数量", true, true)]
            [IsLocal(true)]
            [Param_Setting(0, typeof(ConstructSystem.ConstructSetting),"炮塔的建筑Setting")]
            public const string Turret_NumberOnGrid = "Turret_NumberOnGrid";

            /// <summary>
            /// 随机获取一个场上炮塔Id
            /// </summary>
            [Guid("炮塔/随机获取一个场上炮塔Id")]
            [IsLocal(true)]
            public const string Turret_RandomIdOnGrid = "Turret_RandomIdOnGrid";
            /// <summary>
            /// 存活且当前可见的怪物
            /// </summary>
            [GuidGroup("怪物/场上怪物")]
            [IsLocal(true)]
            public const string AliveMonsters = "AliveMonsters";
            /// <summary>
            /// 真的存活的怪物数量，还包括一些等待生成但是确保会生成的怪物
            /// </summary>
            [Number("怪物/存活数量", true, true)]
            [IsLocal(true)]
            public const string Monster_NumberAlive = "Monster_NumberAlive";

            /// <summary>
            /// 真的存活的怪物数量，还包括一些等待生成但是确保会生成的怪物
            /// </summary>
            [GuidGroup("怪物/存活的怪物")]
            [IsLocal(true)]
            public const string Monster_Alive = "Monster_Alive";

            /// <summary>
            /// 包括还没有出生的
            /// </summary>
            [GuidGroup("怪物/随机一组未出场的怪物")]
            [IsLocal(true)]
            [Param_Number(0, "怪物数量")]
            public const string Monster_RandomNotPresent = "Monster_RandomNotPresent";
            /// <summary>
            /// Factor for extra monster spawns. It is declared as a Number rather than
            /// NumberStandard and is marked Configurable.
            /// </summary>
            [Number("怪物/额外生成数量系数", true, true)]
            [Configurable]
            public const string Monster_ExtraSpawnNumberFactor = "Monster_ExtraSpawnNumberFactor";
            /// <summary>
            /// Guid of the most recently spawned special monster. A single Guid is returned, not a
            /// group.
            /// </summary>
            [Guid("怪物/上一个生成的特殊怪")]
            [IsLocal(true)]
            public const string Monster_LastSpecial = "Monster_LastSpecial";
            /// <summary>
            /// 返回怪物在场上当前总距离百分比。两个走完就是2.
            /// </summary>
            [Number("怪物/距离百分比-序号", true, true)]
            [IsLocal(true)]
            [Param_Number(0, "序号[0,-)")]
            public const string Monster_DistancePercentage = "Monster_DistancePercentage";
            /// <summary>
            /// Same distance percentage as Monster_DistancePercentage, but the monster is picked by
            /// Guid at index 0 instead of by position index. By that key's comment, a value of 2
            /// means two full path lengths.
            /// </summary>
            [Number("怪物/距离百分比-Id", true, true)]
            [IsLocal(true)]
            [Param_Guid(0, "怪物Id")]
            public const string Monster_DistancePercentageId = "Monster_DistancePercentageId";
            #endregion

            #region 插件

            /// <summary>
            /// Number of plugins currently owned. PluginSystem_Enable further down is the
            /// Configurable switch for the plugin system itself.
            /// </summary>
            [Number("插件/当前拥有的插件数量", true, true)]
            [IsLocal(true)]
            public const string Plugin_OwnNumber = "Plugin_OwnNumber";

            #endregion
            #region 其他
            /// <summary>
            /// 炮塔DPS排名，前提是场上有这座炮塔
            /// </summary>
            [Number("排名/炮塔DPS", true, true)]
            [IsLocal(true)]
            [Param_Guid(0, "炮塔Id")]
            public const string Rank_TurretDPS = "Rank_TurretDPS";
            #endregion
            #region 统计
            /// <summary>
            /// 一轮之内一直使用这个Property
            /// </summary>
            [Number("统计/波次/使用的抽塔次数", true, true)]
            [IsLocal(true)]
            public const string Statistic_Wave_TurretLotteryNumber = "Statistic_Wave_TurretLotteryNumber";
            /// <summary>
            /// 一轮之内一直使用这个Property
            /// </summary>
            [Number("统计/波次/抽塔使用金钱刷新次数", true, true)]
            [IsLocal(true)]
            public const string Statistic_Wave_TurretLottery_MoneyRefreshTimes = "Statistic_Wave_TurretLottery_MoneyRefreshTimes";
            
            /// <summary>
            /// 一局之内一直使用这个
            /// </summary>
            [Number("统计/关卡/使用的抽塔次数", true, true)]
            [IsLocal(true)]
            public const string Statistic_Level_TurretLotteryNumber = "Statistic_Level_TurretLotteryNumber";
            
            /// <summary>
            /// 一局之内一直使用这个
            /// </summary>
            [Number("统计/关卡/抽塔使用金钱刷新次数", true, true)]
            [IsLocal(true)]
            public const string Statistic_Level_TurretLottery_MoneyRefreshTimes = "Statistic_Level_TurretLottery_MoneyRefreshTimes";
            
            /// <summary>
            /// Count of boss waves passed in this level. Unlike the paired lottery statistics
            /// above, it has no wave-level counterpart.
            /// </summary>
            [Number("统计/关卡/通过的Boss波次数", true, true)]
            [IsLocal(true)]
            public const string Statistic_Level_PassedWaveNumberBoss = "Statistic_Level_PassedWaveNumberBoss";
            
            #endregion
            #region 建造设置

            /// <summary>
            /// 地板不可放置
            /// </summary>
            [Bool("禁止放置/地板", false)]
            [Configurable]
            public const string DisablePlacement_Floor = "DisablePlacement_Floor";
            /// <summary>
            /// 平台不可放置
            /// </summary>
            [Bool("禁止放置/平台", false)]
            [Configurable]
            public const string DisablePlacement_Platform = "DisablePlacement_Platform";
            /// <summary>
            /// 基础塔可以升级
            /// </summary>
            [Bool("金钱升级/可升级基础塔", false)]
            [Configurable]
            public const string MoneyUpgradeEnable_BaseTurret = "MoneyUpgradeEnable_BaseTurret";
            /// <summary>
            /// 特殊塔可以升级
            /// </summary>
            [Bool("金钱升级/可升级特殊塔", false)]
            [Configurable]
            public const string MoneyUpgradeEnable_SpecialTurret = "MoneyUpgradeEnable_SpecialTurret";
            #endregion
            #region 酸液
            /// <summary>
            /// 每次进入格子时的效果，每个格子只激活一次
            /// </summary>
            [Bool("酸液/每格激活一次", true)]
            [Configurable]
            public const string Acid_ActivePerGrid = "Acid_ActivePerGrid";
            /// <summary>
            /// 每时间间隔的效果，每中描述在一个格子里时的效果
            /// </summary>
            [Bool("酸液/每秒激活一次", false)]
            [Configurable]
            public const string Acid_ActivePerSecond = "Acid_ActivePerSecond";
            #endregion
            #region 伤害
            /// <summary>
            /// 在monster受伤前计算，此时可以获取到目标剩余血量。（检查 血量 - 伤害是否小于 阈值）
            /// </summary>
            [Bool("伤害Context/是否能击杀", false)]
            [IsLocal(true)]
            public const string DamageContext_CanKillTarget = "DamageContext_CanKillTarget";
            #endregion
            #region 路径

            /// <summary>
            ///  0左边一个格子内能走到多少个地图边缘，其他方向类推
            /// </summary>
            [Number("路径/可通行方向数_水平/怪物格子", true, true)]
            [IsLocal(true)]
            [Param_Guid(0, "怪物Id")]
            public const string Path_PassableDirections_ByMonsterPosition = "Path_PassableDirections_ByMonsterPosition";

            /// <summary>
            /// 路径是否有效(所有已放置的出怪点)
            /// </summary>
            [Bool("路径/路径是否有效(所有已放置的出怪点)", false)]
            [IsLocal(true)]
            [Param_Enum(0, typeof(PathTypes), "路径类型")]
            public const string Path_IsExist = "Path_IsExist";

            /// <summary>
            /// 路径长度
            /// </summary>
            [Number("路径/当前路径长度(最长的一条)", true, true)]
            [IsLocal(true)]
            [Param_Enum(0, typeof(PathTypes), "路径类型")]
            public const string Path_Length = "Path_Length";
            #endregion

            #region 商店
            /// <summary>
            /// Returns one shop item Guid, looked up by a ShopItemSetting passed at index 0.
            /// </summary>
            [Guid("商店/使用Setting获取商店物品")]
            [IsLocal(true)]
            [Param_Setting(0, typeof(ShopItemSetting), "商店物品Setting")]
            public const string Shop_GetShopItemBySetting = "Shop_GetShopItemBySetting";
            #endregion
            #region 合成

            /// <summary>
            /// Labelled as allowing a higher-level turret to stand in during crafting. It is a
            /// Configurable Bool.
            /// </summary>
            [Bool("合成/允许高级塔替换", false)]
            [Configurable]
            public const string Craft_EnableHigherLevelReplacement = "Craft_EnableHigherLevelReplacement";
            #endregion

            #region 波次
            
            /// <summary>
            /// 基础波次
            /// </summary>
            [Number("波次/当前基础波次", true, true)]
            [IsLocal(true)]
            public const string Wave_BaseWaveNumber = "Wave_BaseWaveNumber";

            /// <summary>
            /// 无尽波次
            /// </summary>
            [Number("波次/当前无尽波次", true, true)]
            [IsLocal(true)]
            public const string Wave_EndlessWaveNumber = "Wave_EndlessWaveNumber";

            /// <summary>
            /// Whether the current wave is a boss wave. It pairs with the boss-specific money and
            /// core-damage keys above.
            /// </summary>
            [Bool("波次/当前波次/是boss波次", false)]
            [IsLocal(true)]
            public const string Wave_Current_IsBossWave = "Wave_Current_IsBossWave";
            
            /// <summary>
            /// Per its label, true only when the combat has finished and the core took no damage. A
            /// finished wave that hurt the core therefore does not count as won.
            /// </summary>
            [Bool("波次/当前波次/是否已胜利(战斗完成且核心未受伤)", false)]
            [IsLocal(true)]
            public const string Wave_Current_IsWin = "Wave_Current_IsWin";

            /// <summary>
            /// Labelled as unlocking the damage-test wave. It is a Configurable Bool.
            /// </summary>
            [Bool("波次/伤害测试解锁", false)]
            [Configurable]
            public const string Wave_DamageTestUnlocked = "Wave_DamageTestUnlocked";
            
            /// <summary>
            /// Labelled as unlocking endless waves. It is separate from Wave_EndlessWaveNumber,
            /// which holds the current endless wave.
            /// </summary>
            [Bool("波次/无尽波次解锁", false)]
            [Configurable]
            public const string Wave_EndlessWaveUnlocked = "Wave_EndlessWaveUnlocked";
            #endregion
            
            #region 地形系统

            /// <summary>
            /// 是否启用程序化噪声地形生成
            /// </summary>
            [Bool("地形/启用噪音", true)]
            [Configurable]
            public const string TerrainSystem_EnableNoise = "TerrainSystem_EnableNoise";

            /// <summary>
            /// 是否启用地形预制体
            /// </summary>
            [Bool("地形/启用地形预制体", true)]
            [Configurable]
            public const string TerrainSystem_EnableTerrainPrefab = "TerrainSystem_EnableTerrainPrefab";

            /// <summary>
            /// 是否启用地图物件
            /// </summary>
            [Bool("地形/启用地图物件", true)]
            [Configurable]
            public const string TerrainSystem_EnableMapObjects = "TerrainSystem_EnableMapObjects";
            
            #endregion

            #region 插件系统
            /// <summary>
            /// 是否可以使用插件
            /// </summary>
            [Bool("插件系统可用", true)]
            [Configurable]
            public const string PluginSystem_Enable = "PluginSystem_Enable";
            #endregion
            #region 建造
            /// <summary>
            /// 平台只能放置在0层
            /// </summary>
            [Bool("放置限制/平台/只能放置在0层", false)]
            [Configurable]
            public const string PlaceLimit_Platform_Floor0 = "PlaceLimit_Platform_Floor0";
            
            /// <summary>
            /// 炮塔只能放置在平台上
            /// </summary>
            [Bool("放置限制/炮塔/只能放置在平台上", false)]
            [Configurable]
            public const string PlaceLimit_Turret_RequirePlatform = "PlaceLimit_Turret_RequirePlatform";
            #endregion
            #region 装备
            
            /// <summary>
            /// Permanent layer count for an equipment setting passed at index 0. It has neither
            /// IsLocal nor Configurable; Time_BattleTime_IsPassed is the only other key declared
            /// that way.
            /// </summary>
            [Number("装备Setting/永久层数", true, true)]
            [Param_Setting(0, typeof(EquipmentSystem.EquipmentSetting), "setting")]
            public const string EquipmentSetting_PermanentLayer = "EquipmentSetting_PermanentLayer";
            #endregion
        }
    }


}
