/*
 * Describes one material a custom platform can use: the construct it stands for, its score, its
 * lottery and battle weights, an optional override weight, and per-slot and per-plan count ranges.
 * The setting class exposes these read-only and takes only the upper bound of each count range as
 * the limit.
 */
using UnityEngine;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
	/// <summary>
	/// 自定义平台材料配置对象
	/// </summary>
	public class CustomPlatformMaterialSettingObject : SettingScriptableObject<CustomPlatformMaterialSetting>
	{
		public ConstructSettingObject construct;
		
		// 默认构建的分值，目前为1
		public int materialScore = 1;
		
		// 抽奖权重，目前为1
		public int lotteryWeight = 1;
		
		// 权重配置
		public bool isOverrideBattleWeight;
		public float overrideBattleWeight;
		// 总权重计算值
		public int battleWeight;
		
		public IntInterval slotCount;
		public IntInterval planCount;
	}

	/// <summary>
	/// 自定义平台材料配置
	/// </summary>
	public class CustomPlatformMaterialSetting : Setting<CustomPlatformMaterialSettingObject>
	{
		public ConstructSetting ConstructSetting => this.SettingObject.construct.GetSetting();
		public int MaterialScore => this.SettingObject.materialScore;
		public int LotteryWeight => this.SettingObject.lotteryWeight;
		public bool IsOverrideBattleWeight => this.SettingObject.isOverrideBattleWeight;

		public float OverrideBattleWeight
		{
			get
			{
				// Reads 0 when the override flag is off, whatever value is stored.
				if (!this.SettingObject.isOverrideBattleWeight)
				{
					return 0;
				}
				return this.SettingObject.overrideBattleWeight;
			}
		}
		public int BattleWeight => this.SettingObject.battleWeight;
		/// <summary>
		/// 单个平台上单素材建筑的最大数量
		/// </summary>
		public int SlotMaxCount => (int)this.SettingObject.slotCount.max;
		/// <summary>
		/// 一个方案上单素材建筑的最大数量
		/// </summary>
		public int PlanMaxCount => (int)this.SettingObject.planCount.max;
	}
}
