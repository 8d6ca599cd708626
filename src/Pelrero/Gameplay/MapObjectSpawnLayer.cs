/*
 * A flag set of map layers 0 to 2 for spawning objects. Layers combine, so Level0 | Level2 is 5.
 */
using System;
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	[Flags]
	public enum MapObjectSpawnLayer
	{
		[InspectorName("第 0 层")]
		Level0 = 1,
		[InspectorName("第 1 层")]
		Level1 = 2,
		[InspectorName("第 2 层")]
		Level2 = 4
	}
}
