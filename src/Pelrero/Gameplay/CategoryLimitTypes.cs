/*
 * Whether a category restriction applies: none, or one specific category.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum CategoryLimitTypes
	{
		[InspectorName("无")]
		None = 0,
		[InspectorName("指定")]
		Specific = 1
	}
}
