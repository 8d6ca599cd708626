/*
 * Level restriction modes: none, a specific level, odd levels or even levels. Odd and Even have no
 * Inspector label.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum LevelLimitTypes
	{
		[InspectorName("无")]
		None = 0,
		[InspectorName("指定")]
		Specific = 1,
		Odd = 2,
		Even = 3
	}
}
