/*
 * Holds the serialized data for one achievement reward and a read-only wrapper over it.
 * AchievementCollection reads RewardType first and then only the field that type needs.
 */
using Utility.GameSystem.UnlockSystem;
using Utility.SettingSystem;
using Pelrero.Gameplay;

namespace Pelrero.AchievementSystem
{
    [System.Serializable]
    public class AchievementRewardSettingObject : SettingObject<AchievementRewardSetting>
    {
        /// <summary>
        /// Combined with the achievement key to form the per-item claim flag, so two rewards of one
        /// achievement with the same id share a single flag.
        /// </summary>
        public int rewardId;
        public AchievementReward rewardType;
        public double varCoinReward;
        public LevelEffectSettingObject levelEffectSettingObject;
        public GameUpgradeSettingObject gameUpgradeSettingObject;
        public int equipStageId;
    }

    public class AchievementRewardSetting : Setting<AchievementRewardSettingObject>
    {
        public int RewardId => SettingObject.rewardId;
        public AchievementReward RewardType => SettingObject.rewardType;
        public double VarCoinReward => SettingObject.varCoinReward;
        /// <summary>
        /// Resolved from the nested setting object on every access, and needed only for LevelEffect
        /// and GameUpgrade rewards.
        /// </summary>
        public LevelEffectSetting LevelEffectSetting => SettingObject.levelEffectSettingObject.GetSetting();
        public GameUpgradeSetting GameUpgradeSetting => SettingObject.gameUpgradeSettingObject.GetSetting();
        public int EquipStageId => SettingObject.equipStageId;
    }
}
