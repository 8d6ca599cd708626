/*
 * Serialised data and a read-only accessor for one unlock condition. Each condition holds a
 * condition type, references to a game upgrade, achievement and difficulty setting object, and a
 * numeric value.
 */
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Utility.SettingSystem;
using Pelrero.AchievementSystem;

namespace Pelrero.Gameplay
{
	[System.Serializable]
	public class UnlockConditionSubSettingObject : SettingObject<UnlockConditionSubSetting>
	{
		public UnlockConditionSubSetting.ConditionTypes conditionType;
		public GameUpgradeSettingObject gameUpgradeSettingObject;
		public AchievementSettingObject achievementSettingObject;
		public DifficultySettingObject difficultySettingObject;
		/// <summary>
		/// A single double holds the threshold for every condition type, including the seconds
		/// counted by BattlePlayTime.
		/// </summary>
		public double value;
	}

	public class UnlockConditionSubSetting : Setting<UnlockConditionSubSettingObject>
	{
		public enum ConditionTypes
		{
			[InspectorName("无")]
			None,

			[InspectorName("需要游戏升级")]
			RequireGameUpgrade,

			[InspectorName("需要成就")]
			RequireAchievement,

			[InspectorName("变量币获取等级")]
			VarCoinLevel,

			[InspectorName("消费的变量币")]
			VarCoinConsume,

			[InspectorName("奖池刷新次数")]
			FragmentLotteryRefreshTimes,

			[InspectorName("抽取大奖次数")]
			BigPrizeTimes,

			[InspectorName("胜利次数")]
			WinTimes,

			[InspectorName("总战斗时间（秒）")]
			BattlePlayTime,

			[InspectorName("通关难度")]
			PassDifficulty,
		}

		#region Accessor

		public ConditionTypes ConditionType => this.SettingObject.conditionType;
		/// <summary>
		/// Each referenced setting is resolved on demand through GetSetting(false) rather than
		/// cached.
		/// </summary>
		public GameUpgradeSetting GameUpgradeSetting => this.SettingObject.gameUpgradeSettingObject.GetSetting(false);
		public AchievementSetting AchievementSetting => this.SettingObject.achievementSettingObject.GetSetting(false);
		public DifficultySetting DifficultySetting => this.SettingObject.difficultySettingObject.GetSetting(false);
		public double Value => this.SettingObject.value;

		#endregion
	}
}
