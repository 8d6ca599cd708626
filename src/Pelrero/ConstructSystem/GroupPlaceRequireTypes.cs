/*
 * Placement requirement for a construct group. Platform (2) demands at least one platform, as its
 * label states.
 */
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
namespace Pelrero.ConstructSystem
{
	public enum GroupPlaceRequireTypes
	{
		[InspectorName("无")]
		None = 0,
		[InspectorName("至少有一个平台")]
		Platform = 2
	}
}
