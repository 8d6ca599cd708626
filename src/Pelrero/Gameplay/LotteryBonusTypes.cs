/*
 * Lottery bonus kinds: change an item's level, or apply an attribute bonus (Mod).
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum LotteryBonusTypes
	{
		[InspectorName("改变等级")]
		ModifyLevel = 0,
		[InspectorName("属性加成")]
		Mod = 1
	}
}
