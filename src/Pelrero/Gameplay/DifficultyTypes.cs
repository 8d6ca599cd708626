/*
 * Difficulty tiers, labeled normal (表), hidden (里) and tutorial level (教学关).
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum DifficultyTypes
	{
		[InspectorName("表难度")]
		Normal = 0,
		[InspectorName("里难度")]
		Hidden = 1,
		[InspectorName("教学关")]
		Guide = 2
	}
}
