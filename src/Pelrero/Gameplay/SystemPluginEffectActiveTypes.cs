/*
 * Whether a system plugin effect's activation wave is counted as an absolute or a relative wave
 * number.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum SystemPluginEffectActiveTypes
	{
		[InspectorName("绝对波次")]
		WaveNumberAbsolute = 0,
		[InspectorName("相对波次")]
		WaveNumberRelative = 1
	}
}
