/*
 * Holds the fragment lottery's serialized configuration and exposes it as a runtime setting: a
 * grid size, a property data table, an effector, and three float weight lists. OnInit resolves the
 * nested stats and effector settings and stores the weight lists behind read-only interfaces.
 * OnCollectComponents then registers the two resolved settings, so it relies on OnInit having run
 * first. LotterySize reads straight through to the object on each access and is not cached.
 */
using System.Collections.Generic;

using UnityEngine;

using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.SettingSystem;

namespace Pelrero.FragmentSystem
{
    public class FragmentLotterySettingObject : SettingScriptableObject<FragmentLotterySetting>
    {
        public Vector2Int lotterySize;

        /// <summary>
        /// Initialized inline so OnInit never meets a null nested setting object when an asset
        /// leaves this field unset.
        /// </summary>
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();

        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();

        public List<float> smallPrizeNumberWeights = new List<float>();

        public List<float> pluginFragmentLengthWeights = new List<float>();

        public List<float> equipFragmentLengthWeights = new List<float>();
    }

    /// <summary>
    /// 碎片抽取设置
    /// </summary>
    public class FragmentLotterySetting : LogicSetting<FragmentLotterySettingObject>
    {
        /// <summary>
        /// 属性数值表
        /// </summary>
        public LogicPropertyDataTableSetting Stats { get; private set; }

        /// <summary>
        /// 效果器
        /// </summary>
        public LogicEffectorSetting Effector { get; private set; }

        /// <summary>
        /// 抽取尺寸
        /// </summary>
        public Vector2Int LotterySize => SettingObject.lotterySize;

        /// <summary>
        /// 小奖数量的权重
        /// </summary>
        public IReadOnlyList<float> SmallPrizeNumberWeights { get; private set; }

        /// <summary>
        /// <see cref="SystemPluginFragment"/> 长度权重列表
        /// </summary>
        public IReadOnlyList<float> PluginFragmentLengthWeights { get; private set; }
        /// <summary>
        /// 装备碎片长度权重列表
        /// </summary>
        public IReadOnlyList<float> EquipFragmentLengthWeights { get; private set; }


        protected override void OnInit()
        {
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);

            // Exposed only as IReadOnlyList, so users of the setting get no adding or removing
            // methods for these weights.
            SmallPrizeNumberWeights = SettingObject.smallPrizeNumberWeights.ToReadOnly();
            PluginFragmentLengthWeights = SettingObject.pluginFragmentLengthWeights.ToReadOnly();
            EquipFragmentLengthWeights = SettingObject.equipFragmentLengthWeights.ToReadOnly();
        }

        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            // The base call comes first so components the base class collects are still registered
            // alongside these two.
            base.OnCollectComponents(context);

            // The key comes from nameof, so renaming the property also changes the key it is
            // registered under.
            context.Add(Stats, nameof(Stats));

            context.Add(Effector, nameof(Effector));
        }
    }
}
