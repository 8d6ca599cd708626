/*
 * Declares, inside the partial Battle class, a catalog of named battle actions as string constants
 * that carry metadata but no behavior. Each constant equals its own identifier through nameof, so
 * a rename changes the string value as well. An Action attribute gives each constant a
 * slash-separated display path, such as money, turret lottery, equipment, shop or fog field.
 * Param_* attributes give each parameter's position, kind (number, bool, Guid, enum, string or
 * setting type) and label. The dispatch that runs these actions lies outside this class.
 */
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Pelrero.AchievementSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.MonsterSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {

        /// <summary>
        /// ActionEnum marks this static class as the holder of action keys. Every member is a const
        /// string, so the class has no state, and the attribute metadata is the only link between a
        /// key and its parameter layout.
        /// </summary>
        [ActionEnum]
        public static class Actions
        {
            /// <summary>
            /// Money_Add and Money_Set show a pattern that recurs later: the Add form takes a
            /// "delta" number and the Set form takes an absolute "value". The same pairing is used
            /// for turret lottery count, supply level and loot level.
            /// </summary>
            [Action("改变金钱")]
            [Param_Number(0, "delta")]
            public const string Money_Add = nameof(Money_Add);
            [Action("设置金钱")]
            [Param_Number(0, "value")]
            public const string Money_Set = nameof(Money_Set);

            [Action("变量币/金雕奖励系数/增加")]
            [Param_Number(0, "delta")]
            public const string VarCoin_GoldenEagleFactor_Add = nameof(VarCoin_GoldenEagleFactor_Add);

            /// <summary>
            /// The label says the wave can end during either the combat or the building phase. The
            /// single bool parameter is labelled as whether the wave counts as won.
            /// </summary>
            [Action("立即结束波次(战斗或建设中均可)")]
            [Param_Bool(0, "波次是否胜利")]
            public const string FinishWave = nameof(FinishWave);

            /// <summary>
            /// Its parameters are, in order, a ConstructSetting, a count and a "direct gain" bool.
            /// The two construct actions that follow each drop one of these: the group variant
            /// takes a ConstructSetSetting and a count but no bool, and the Id variant takes a Guid
            /// and a bool but no count.
            /// </summary>
            [Action("获得/建筑/使用Setting")]
            [Param_Setting(0, typeof(ConstructSetting))]
            [Param_Number(1, "数量")]
            [Param_Bool(2, "直接获取")]
            public const string Gain_Construct_BySetting = nameof(Gain_Construct_BySetting);
            [Action("获得/建筑/使用建筑组")]
            [Param_Setting(0, typeof(ConstructSetSetting))]
            [Param_Number(1, "数量")]
            public const string Gain_Construct_ByGroupSetting = nameof(Gain_Construct_ByGroupSetting);
            [Action("获得/建筑/获取一个与指定Id相同的新建筑")]
            [Param_Guid(0, "建筑Id")]
            [Param_Bool(1, "直接获取")]
            public const string Gain_Construct_ById = nameof(Gain_Construct_ById);

            /// <summary>
            /// The Setting and Id equipment variants share a layout of source, count and "direct
            /// gain" bool. The random and "next" variants below take only a count.
            /// </summary>
            [Action("获得/装备/使用Setting")]
            [Param_Setting(0, typeof(EquipmentSetting))]
            [Param_Number(1, "数量")]
            [Param_Bool(2, "直接获得")]
            public const string Gain_Equipment_BySetting = nameof(Gain_Equipment_BySetting);
            [Action("获得/装备/使用装备Id")]
            [Param_Guid(0, "装备Id")]
            [Param_Number(1, "数量")]
            [Param_Bool(2, "直接获得")]
            public const string Gain_Equipment_ById = nameof(Gain_Equipment_ById);
            [Action("获得/装备/随机装备")]
            [Param_Number(0, "数量")]
            public const string Gain_Equipment_Random = nameof(Gain_Equipment_Random);
            [Action("获得/装备/下一件")]
            [Param_Number(0, "数量")]
            public const string Gain_Equipment_Next = nameof(Gain_Equipment_Next);

            /// <summary>
            /// The number parameter is labelled as how many damage-immunity charges the core gains.
            /// </summary>
            [Action("核心/增加伤害免疫次数")]
            [Param_Number(0, "num")]
            public const string Core_AddImmuneTimes = nameof(Core_AddImmuneTimes);

            [Action("抽塔次数/增加")]
            [Param_Number(0, "delta")]
            public const string TurretLotteryNumber_Add = nameof(TurretLotteryNumber_Add);
            [Action("抽塔次数/设置")]
            [Param_Number(0, "value")]
            public const string TurretLotteryNumber_Set = nameof(TurretLotteryNumber_Set);
            /// <summary>
            /// This action and LootLevel_ExchangeTurretLotteryNumber are mirror images. Each takes
            /// a per-point exchange ratio as parameter 0 and a minimum as parameter 1, labelled
            /// minimum lottery count here and minimum luck value there.
            /// </summary>
            [Action("抽塔次数/交换战利品等级")]
            [Param_Number(0, "每点次数交换比例")]
            [Param_Number(1, "最低抽塔次数")]
            public const string TurretLotteryNumber_ExchangeLootLevel = nameof(TurretLotteryNumber_ExchangeLootLevel);
            /// <summary>
            /// The add and remove actions take the same Turret.Category enum parameter, so one
            /// category can be disabled for the lottery and later restored.
            /// </summary>
            [Action("抽塔/添加一类无法抽到的炮塔")]
            [Param_Enum(0, typeof(Turret.Category), "炮塔类型")]
            public const string TurretLottery_AddDisableCategory = nameof(TurretLottery_AddDisableCategory);
            [Action("抽塔/移除一类无法抽到的炮塔")]
            [Param_Enum(0, typeof(Turret.Category), "炮塔类型")]
            public const string TurretLottery_RemoveDisableCategory = nameof(TurretLottery_RemoveDisableCategory);

            [Action("补给等级/增加")]
            [Param_Number(0, "delta")]
            public const string SupplyLevel_Add = nameof(SupplyLevel_Add);
            [Action("补给等级/设置")]
            [Param_Number(0, "value")]
            public const string SupplyLevel_Set = nameof(SupplyLevel_Set);
            /// <summary>
            /// Declares no Param_* attributes, so the action takes no parameters.
            /// </summary>
            [Action("补给等级/升级至最大")]
            public const string SupplyLevel_UpgradeToMax = nameof(SupplyLevel_UpgradeToMax);

            [Action("战利品等级/增加")]
            [Param_Number(0, "delta")]
            public const string LootLevel_Add = nameof(LootLevel_Add);
            [Action("战利品等级/设置")]
            [Param_Number(0, "value")]
            public const string LootLevel_Set = nameof(LootLevel_Set);
            [Action("战利品等级/交换抽塔次数")]
            [Param_Number(0, "每点次数交换比例")]
            [Param_Number(1, "最低幸运值")]
            public const string LootLevel_ExchangeTurretLotteryNumber = nameof(LootLevel_ExchangeTurretLotteryNumber);

            /// <summary>
            /// Declares only a display path and no parameters.
            /// </summary>
            [Action("切割仓库建筑")]
            public const string SplitInventoryConstruct = nameof(SplitInventoryConstruct);

            [Action("关卡/立即结束关卡")]
            [Param_Bool(0, "是否胜利")]
            public const string Level_InstantFinish = nameof(Level_InstantFinish);

            /// <summary>
            /// Parameter 0 is the number of the wave after which the extra wave goes in. Parameter
            /// 1 is the WaveSetting to insert, and its attribute also passes a label as a third
            /// argument.
            /// </summary>
            [Action("波次/插入额外波次")]
            [Param_Number(0, "插入在几波后")]
            [Param_Setting(1,typeof(WaveSetting), "波次Setting")]
            public const string Wave_InsertExtra = nameof(Wave_InsertExtra);
            /// <summary>
            /// The {0} and {1} placeholders in the display path match the indices of the two number
            /// parameters. These are labelled as offsets relative to the wave start and the wave
            /// end.
            /// </summary>
            [Action("波次/提前获得波次的固定奖励 [{0}, {1}]")]
            [Param_Number(0, "相对波次开始")]
            [Param_Number(1, "相对波次结束")]
            public const string Wave_GainFixedReward = nameof(Wave_GainFixedReward);

            [Action("炮塔/升级")]
            [Param_Guid(0, "炮塔Id")]
            public const string Turret_Upgrade = nameof(Turret_Upgrade);
            [Action("炮塔/装备栏数量设置Dirty")]
            [Param_Guid(0, "装备栏")]
            public const string Turret_EquipSlot_SetNumberDirty = nameof(Turret_EquipSlot_SetNumberDirty);

            [Action("装备/装备池移除一种装备")]
            [Param_Setting(0, typeof(EquipmentSetting), "装备Setting")]
            public const string Equipment_RemoveSettingFromPool = nameof(Equipment_RemoveSettingFromPool);
            [Action("装备/获取一件相同的新装备")]
            [Param_Guid(0, "装备Id")]
            [Param_Bool(1, "直接获取")]
            public const string Equipment_GainByEquipment = nameof(Equipment_GainByEquipment);

            /// <summary>
            /// Takes one number labelled "factor" for the damage context.
            /// </summary>
            [Action("伤害Context/伤害系数")]
            [Param_Number(0, "factor")]
            public const string DamageContext_ApplyDamageFactor = nameof(DamageContext_ApplyDamageFactor);

            [Action("商店/添加物品")]
            [Param_Setting(0, typeof(ShopItemSetting))]
            public const string Shop_AddShopItem = nameof(Shop_AddShopItem);
            /// <summary>
            /// The disable and cancel-disable shop actions share the same two-parameter layout: a
            /// source Guid, then a ShopItemSetting. A change to one should be mirrored in the other
            /// so the pair stays symmetric.
            /// </summary>
            [Action("商店/禁止购买")]
            [Param_Guid(0, "来源Id")]
            [Param_Setting(1, typeof(ShopItemSetting), "商店物品Setting")]
            public const string Shop_ShopItemDisable = nameof(Shop_ShopItemDisable);
            [Action("商店/取消禁止购买")]
            [Param_Guid(0, "来源Id")]
            [Param_Setting(1, typeof(ShopItemSetting), "商店物品Setting")]
            public const string Shop_ShopItemCancelDisable = nameof(Shop_ShopItemCancelDisable);

            /// <summary>
            /// The first of two turret lottery actions. It adds a ConstructSetSetting as a drawable
            /// pool, and the second grants a count of turrets by the current supply level.
            /// </summary>
            [Action("抽塔/添加可抽取炮塔")]
            [Param_Setting(0, typeof(ConstructSetSetting))]
            public const string TurretLottery_AddResultByGroup = nameof(TurretLottery_AddResultByGroup);
            [Action("抽塔/根据当前补给等级获取炮塔")]
            [Param_Number(0, "数量")]
            public const string TurretLottery_GainTurretByCurrentSupplyLevel = nameof(TurretLottery_GainTurretByCurrentSupplyLevel);

            [Action("合成系统/获取万能齿轮")]
            [Param_Number(0, "数量")]
            public const string Craft_GainUniversalGear = nameof(Craft_GainUniversalGear);

            /// <summary>
            /// Both map object effect actions take a spawn-point Guid. Their labels name a gold and
            /// a diamond spawn point respectively.
            /// </summary>
            [Action("地图物件效果/黄金出怪点")]
            [Param_Guid(0, "出怪点Id")]
            public const string MapObjectEffect_18 = nameof(MapObjectEffect_18);
            [Action("地图物件效果/钻石出怪点")]
            [Param_Guid(0, "出怪点Id")]
            public const string MapObjectEffect_19 = nameof(MapObjectEffect_19);

            /// <summary>
            /// Takes a source Guid, and the label limits the action to monsters in the wave that
            /// came from that source.
            /// </summary>
            [Action("怪物/销毁波次指定来源的怪物")]
            [Param_Guid(0, "来源Id")]
            public const string Monster_DestroyBySourceId = nameof(Monster_DestroyBySourceId);

            [Action("成就/添加当前波次胜利后解锁的成就")]
            [Param_Setting(0, typeof(AchievementSetting), "解锁成就")]
            public const string Achievement_AddUnlockOnWaveSuccess = nameof(Achievement_AddUnlockOnWaveSuccess);

            [Action("特殊/关卡效果/大高个")]
            [Param_Setting(0, typeof(MonsterStatusSetting), "最后一只怪物效果")]
            [Param_Setting(1, typeof(MonsterStatusSetting), "其他怪物效果")]
            public const string Special_LevelEffect_Tall = nameof(Special_LevelEffect_Tall);

            /// <summary>
            /// Both UI hint actions take a string parameter labelled MiscLocalizationKey. The Add
            /// variant's label states it does not add the same hint twice.
            /// </summary>
            [Action("UI/提示/设置主要提示信息")]
            [Param_String(0, "MiscLocalizationKey")]
            public const string UI_Hint_SetMain = nameof(UI_Hint_SetMain);
            [Action("UI/提示/添加一条提示信息(不会重复添加)")]
            [Param_String(0, "MiscLocalizationKey")]
            public const string UI_Hint_Add = nameof(UI_Hint_Add);

            /// <summary>
            /// Parameter 0 is the EquipmentSetting whose permanent layer count changes, and
            /// parameter 1 is the delta.
            /// </summary>
            [Action("装备Setting/永久层数/增加")]
            [Param_Setting(0, typeof(EquipmentSetting), "setting")]
            [Param_Number(1, "delta")]
            public const string EquipmentSetting_PermanentLayer_Add = nameof(EquipmentSetting_PermanentLayer_Add);

            [Action("炮塔词缀/移动到其他基础炮塔")]
            [Param_Guid(0, "Mod Id")]
            public const string TurretMod_MoveToRandomBaseTurret = nameof(TurretMod_MoveToRandomBaseTurret);

            /// <summary>
            /// Its label says it places the given ConstructSetting at every position on the map.
            /// </summary>
            [Action("地图/在所有位置放置建筑")]
            [Param_Setting(0, typeof(ConstructSetting), "setting")]
            public const string MapPlaceConstructEverywhere = nameof(MapPlaceConstructEverywhere);

            /// <summary>
            /// This is the only action in this class marked IsLocal(true). Its five parameters are
            /// a minimum and maximum level, two bools choosing whether normal and special turrets
            /// are included, and a count.
            /// </summary>
            [Action("建筑/移除仓库的炮塔")]
            [IsLocal(true)]
            [Param_Number(0, "level min")]
            [Param_Number(1, "level max")]
            [Param_Bool(2, "包括普通塔")]
            [Param_Bool(3, "包括特殊塔")]
            [Param_Number(4, "count")]
            public const string Construct_RemoveTurretInInventory = nameof(Construct_RemoveTurretInInventory);

            /// <summary>
            /// The fog field actions form a create, update-origin and destroy trio keyed by a
            /// monster Guid. Only creation takes a radius and the two Turret range and floor enums.
            /// </summary>
            [Action("迷雾领域/创建")]
            [Param_Guid(0, "怪物Id")]
            [Param_Number(1, "半径")]
            [Param_Enum(2, typeof(Turret.AttackRangeTypes), "范围类型")]
            [Param_Enum(3, typeof(Turret.AttackFloorTypes), "层数类型")]
            public const string FogField_Create = nameof(FogField_Create);
            [Action("迷雾领域/更新位置")]
            [Param_Guid(0, "怪物Id")]
            public const string FogField_UpdateOrigin = nameof(FogField_UpdateOrigin);
            [Action("迷雾领域/销毁")]
            [Param_Guid(0, "怪物Id")]
            public const string FogField_Destroy = nameof(FogField_Destroy);

            /// <summary>
            /// The CP add and remove actions share the layout of target construct Guid then
            /// TurretStatusSetting, so they pair up.
            /// </summary>
            [Action("特殊/自定义平台/添加炮塔效果")]
            [Param_Guid(0, "目标建筑Id")]
            [Param_Setting(1, typeof(TurretStatusSetting), "炮塔效果Setting")]
            public const string Special_CP_AddEffect = nameof(Special_CP_AddEffect);
            [Action("特殊/自定义平台/移除炮塔效果")]
            [Param_Guid(0, "目标建筑Id")]
            [Param_Setting(1, typeof(TurretStatusSetting), "炮塔效果Setting")]
            public const string Special_CP_RemoveEffect = nameof(Special_CP_RemoveEffect);
            /// <summary>
            /// Takes a construct Guid and a BattleStatusSetting rather than the TurretStatusSetting
            /// used by the two actions above.
            /// </summary>
            [Action("特殊/自定义平台/更新发光晶体效果")]
            [Param_Guid(0, "建筑Id")]
            [Param_Setting(1, typeof(BattleStatusSetting), "战斗效果Setting")]
            public const string Special_CP_LuminousCrystal_UpdateEffect = nameof(Special_CP_LuminousCrystal_UpdateEffect);

        }
    }
}
