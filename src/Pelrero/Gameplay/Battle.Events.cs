/*
 * Declares the battle's event names as string constants nested in the partial Battle class, each
 * tagged with an Event attribute whose argument is a slash-separated Chinese display path, and in
 * some cases a Param_Number or Param_Guid attribute that describes argument index 0. Every
 * constant's value is set with nameof, so the string equals the identifier itself, and renaming a
 * constant changes the key that any matching code or data relies on.
 */
using Utility.GameSystem.EffectSystem;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;


namespace Pelrero.Gameplay
{
    /// <summary>
    /// 简介：战斗
    /// </summary>
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        /// <summary>
        /// Nested static class of const strings, marked with EventEnum. Its constants carry
        /// metadata only through attributes and hold no state or logic.
        /// </summary>
        [EventEnum]
        public static class Events
        {
            #region 战斗生命周期
            /// <summary>
            /// The lifecycle trio has no Param attribute, so these events declare no arguments. The
            /// labels read start, end and clear, which makes OnBattleFinish a separate event from
            /// OnBattleEnd.
            /// </summary>
            [Event("开始时")]
            public const string OnBattleStart = nameof(OnBattleStart);
            [Event("结束时")]
            public const string OnBattleEnd = nameof(OnBattleEnd);
            [Event("通关时")]
            public const string OnBattleFinish = nameof(OnBattleFinish);
            #endregion

            #region 地图
            [Event("地图/生成完成时")]
            public const string OnMapGenerated = nameof(OnMapGenerated);
            #endregion

            #region 装备
            [Event("装备/获取时")]
            public const string OnGainEquipment = nameof(OnGainEquipment);
            [Event("装备/销毁时")]
            public const string OnDestoryEquipment = nameof(OnDestoryEquipment);
            [Event("装备/合成时")]
            public const string OnEquipment_Craft = nameof(OnEquipment_Craft);
            [Event("装备/初始化可用装备池_结束时")]
            public const string OnEquipment_InitAvaliableSetting_End = nameof(OnEquipment_InitAvaliableSetting_End);
            #endregion

            #region 波次
            [Event("关卡/开始时")]
            public const string OnLevel_Start = nameof(OnLevel_Start);
            [Event("关卡/结束时")]
            public const string OnLevel_End = nameof(OnLevel_End);
            /// <summary>
            /// Each wave and stage event declares one number at index 0, labelled as the wave
            /// count. OnLevel_Start and OnLevel_End above, and OnGenerateWaveMonster_End below,
            /// declare no parameter.
            /// </summary>
            [Event("波次/开始时")]
            [Param_Number(0, "波次数")]
            public const string OnWave_Start = nameof(OnWave_Start);
            [Event("波次/结束时")]
            [Param_Number(0, "波次数")]
            public const string OnWave_End = nameof(OnWave_End);
            [Event("建设阶段开始时")]
            [Param_Number(0, "波次数")]
            public const string OnStageConstruct_Start = nameof(OnStageConstruct_Start);
            [Event("建设阶段结束时")]
            [Param_Number(0, "波次数")]
            public const string OnStageConstruct_End = nameof(OnStageConstruct_End);
            [Event("战斗阶段开始时")]
            [Param_Number(0, "波次数")]
            public const string OnStageBattle_Start = nameof(OnStageBattle_Start);
            [Event("战斗阶段结束时")]
            [Param_Number(0, "波次数")]
            public const string OnStageBattle_End = nameof(OnStageBattle_End);
            [Event("生成波次怪物结束时")]
            public const string OnGenerateWaveMonster_End = nameof(OnGenerateWaveMonster_End);
            #endregion

            #region 怪物
            /// <summary>
            /// Every monster event declares a Guid at index 0, labelled as the monster Id. The
            /// death event has three labelled variants (normal, splash and acid) next to the
            /// general Monster_OnDeath.
            /// </summary>
            [Event("怪物/出场时")]
            [Param_Guid(0, "怪物Id")]
            public const string OnSpawnMonster = nameof(OnSpawnMonster);
            [Event("怪物/死亡时")]
            [Param_Guid(0, "怪物Id")]
            public const string Monster_OnDeath = nameof(Monster_OnDeath);
            [Event("怪物/死亡时_普通")]
            [Param_Guid(0, "怪物Id")]
            public const string Monster_OnDeathNormal = nameof(Monster_OnDeathNormal);
            [Event("怪物/死亡时_溅射")]
            [Param_Guid(0, "怪物Id")]
            public const string Monster_OnDeathSplash = nameof(Monster_OnDeathSplash);
            [Event("怪物/死亡时_酸液")]
            [Param_Guid(0, "怪物Id")]
            public const string Monster_OnDeathAcid = nameof(Monster_OnDeathAcid);
            #endregion

            #region 核心
            /// <summary>
            /// The single number at index 0 is labelled as the damage the core received.
            /// </summary>
            [Event("核心/受到伤害时")]
            [Param_Number(0, "受到伤害")]
            public const string Core_OnApplyDamage = nameof(Core_OnApplyDamage);
            #endregion

            #region 战斗时间
            /// <summary>
            /// The three battle-time ticks, at 1 s, 0.1 s and 0.5 s, declare no parameters.
            /// </summary>
            [Event("战斗时间/每过1秒")]
            public const string Time_PerSecond = nameof(Time_PerSecond);
            [Event("战斗时间/每过0.1秒")]
            public const string Time_Per100MilliSecond = nameof(Time_Per100MilliSecond);
            [Event("战斗时间/每过0.5秒")]
            public const string Time_Per500MilliSecond = nameof(Time_Per500MilliSecond);
            /// <summary>
            /// Its label says that the wave time includes the construction stage, unlike the
            /// battle-time ticks above.
            /// </summary>
            [Event("波次时间(包括建筑阶段)/每过一秒")]
            public const string WaveTime_PerSecond = nameof(WaveTime_PerSecond);
            #endregion

            #region 炮塔
            /// <summary>
            /// All turret events declare a Guid at index 0, labelled as the turret Id.
            /// </summary>
            [Event("炮塔/换弹时")]
            [Param_Guid(0, "炮塔Id")]
            public const string Turret_OnReload = nameof(Turret_OnReload);

            [Event("炮塔/放置_完成时")]
            [Param_Guid(0, "炮塔Id")]
            public const string Turret_Place_End = nameof(Turret_Place_End);

            [Event("炮塔/从地图上移除_完成时")]
            [Param_Guid(0, "炮塔Id")]
            public const string Turret_RemoveFromMap_End = nameof(Turret_RemoveFromMap_End);
            #endregion

            #region 建筑
            /// <summary>
            /// All construct events declare a Guid at index 0, labelled as the building Id. The
            /// labels mark them as fired on completion: gained, placed, or removed from the map.
            /// </summary>
            [Event("建筑/获取_结束时")]
            [Param_Guid(0, "建筑Id")]
            public const string Construct_OnGain_End = nameof(Construct_OnGain_End);

            [Event("建筑/放置_完成时")]
            [Param_Guid(0, "建筑Id")]
            public const string Construct_Place_End = nameof(Construct_Place_End);

            [Event("建筑/从地图上移除_完成时")]
            [Param_Guid(0, "建筑Id")]
            public const string Construct_OnRemoveFromMap_End = nameof(Construct_OnRemoveFromMap_End);
            #endregion
        }
    }
}
