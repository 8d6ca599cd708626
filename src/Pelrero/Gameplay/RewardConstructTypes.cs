/*
 * Reward construct kinds: a single ordinary construct, a construct group, or a custom platform.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum RewardConstructTypes
	{
		[InspectorName("普通建筑")]
		Normal = 0,
		[InspectorName("建筑分组")]
		Group = 1,
		[InspectorName("自定义平台")]
		CustomPlatform = 2
	}
}
