/*
 * A flag set of achievement reward kinds. Single-bit values combine, so Money | GameUpgrade is 5.
 */
using System;
using UnityEngine;
using Pelrero;
namespace Pelrero.AchievementSystem
{
	[Flags]
	public enum AchievementReward
	{
		[InspectorName("奖励金钱")]
		Money = 1,
		[InspectorName("奖励关卡效果")]
		LevelEffect = 2,
		[InspectorName("奖励游戏升级")]
		GameUpgrade = 4,
		[InspectorName("解锁装备阶段")]
		UnlockEquipStage = 8
	}
}
