/*
 * When a construct may be removed: at any time, only while newly added, or never.
 */
using UnityEngine;
using Pelrero;
namespace Pelrero.ConstructSystem
{
	public enum RemoveTypes
	{
		[InspectorName("随时")]
		Always = 0,
		[InspectorName("新创建的")]
		NewAdded = 1,
		[InspectorName("无法移除")]
		Cannot = 2
	}
}
