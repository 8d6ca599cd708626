/*
 * A flag set of surfaces a construct may occupy. Values combine, so Floor | Rail is 5.
 */
using System;
using UnityEngine;
using Pelrero;
namespace Pelrero.ConstructSystem
{
	[Flags]
	public enum PositionTypes
	{
		[InspectorName("地板")]
		Floor = 1,
		[InspectorName("建筑")]
		Building = 2,
		[InspectorName("轨道")]
		Rail = 4,
		[InspectorName("轨道平台")]
		RailPlatform = 8
	}
}
