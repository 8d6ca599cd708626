/*
 * A reward either names a specific construct or picks one at random.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum RewardTypes
	{
		[InspectorName("建筑")]
		Construct = 0,
		[InspectorName("随机建筑")]
		RandomConstruct = 1
	}
}
