/*
 * Holds one supply's upgrade cost and its list of level weights; the weight list is wrapped into a
 * read-only collection once in OnInit.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 补给等级设定的数据结构。
    /// </summary>
    public class SupplyLevelSettingObject : SettingScriptableObject<SupplyLevelSetting>
    {
        /// <summary>
        /// 升级所需的货币数量。
        /// </summary>
        public int upgradeCost;
        /// <summary>
        /// 等级权重列表。
        /// </summary>
        public List<float> levelWeights = new List<float>();
    }

    /// <summary>
    /// 一个补给的等级设定。
    /// </summary>
    public class SupplyLevelSetting : Setting<SupplyLevelSettingObject>
    {
        /// <summary>
        /// 升级所需的货币数量。
        /// </summary>
        public int UpgradeCost => SettingObject.upgradeCost;

        /// <summary>
        /// 等级权重列表。
        /// </summary>
        public ReadOnlyCollection<float> LevelWeights { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();
            // LevelWeights is assigned only here, so it is null until OnInit has run.
            LevelWeights = SettingObject.levelWeights.ToReadOnly();
        }
    }
}
