/*
 * Decides when an achievement is visible: always, never, or depending on its preconditions.
 */
using UnityEngine;
using Pelrero;
namespace Pelrero.AchievementSystem
{
	public enum AchievementShowTypes
	{
		[InspectorName("总是显示")]
		AlwaysShow = 0,
		[InspectorName("总是隐藏")]
		AlwaysHide = 1,
		[InspectorName("前置条件")]
		Preconditions = 2
	}
}
