/*
 * Special monster movement: the default path, or a spiral.
 */
using UnityEngine;
using Pelrero;
using Pelrero.MonsterSystem;
namespace Pelrero.MonsterSystem
{
	public enum MonsterSpecialPathTypes
	{
		[InspectorName("无")]
		Default = 0,
		[InspectorName("螺线")]
		Spiral = 1
	}
}
