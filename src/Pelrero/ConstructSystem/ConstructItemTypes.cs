/*
 * Construct item kinds. The gap from 0 to 4 means the values are not sequential indexes.
 */
using UnityEngine;
using Pelrero;
namespace Pelrero.ConstructSystem
{
	public enum ConstructItemTypes
	{
		[InspectorName("普通建筑块")]
		None = 0,
		[InspectorName("十字路口")]
		Crossroad = 4
	}
}
