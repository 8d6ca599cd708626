/*
 * How long a system plugin effect lasts. The labels call Wave lasting, StageEnd permanent and
 * Consume consumable.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum SystemPluginEffectDurationTypes
	{
		[InspectorName("持续型")]
		Wave = 0,
		[InspectorName("永久型")]
		StageEnd = 1,
		[InspectorName("消耗型")]
		Consume = 2
	}
}
