/*
 * Recipe constraints, labeled none, prime turret count, distinct category and level, not
 * identical, level sum, and same category. Values 2 and 3 have no member.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum RecipeLimitTypes
	{
		[InspectorName("无")]
		None = 0,
		[InspectorName("炮塔数为质数")]
		PrimeTurretNumber = 1,
		[InspectorName("种类等级不同")]
		DistinctCategoryAndLevel = 4,
		[InspectorName("不相同")]
		Distinct = 5,
		[InspectorName("等级之和")]
		LevelSum = 6,
		[InspectorName("种类相同")]
		SameCategory = 7
	}
}
