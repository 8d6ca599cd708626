/*
 * Construct categories numbered 0 through 10 without gaps. InspectorName gives each a Chinese
 * label in Unity's enum dropdown; for example, Spawner shows as 出怪点 (monster spawn point).
 */
using UnityEngine;
using Pelrero;
namespace Pelrero.ConstructSystem
{
	public enum ConstructTypes
	{
		[InspectorName("普通建筑")]
		Normal = 0,
		[InspectorName("轨道")]
		Rail = 1,
		[InspectorName("核心")]
		Core = 2,
		[InspectorName("出怪点")]
		Spawner = 3,
		[InspectorName("炮塔")]
		Turret = 4,
		[InspectorName("传送门")]
		Teleporter = 5,
		[InspectorName("平台")]
		Platform = 6,
		[InspectorName("地板")]
		Floor = 7,
		[InspectorName("望远镜")]
		Telescope = 8,
		[InspectorName("鹰眼")]
		EagleEye = 9,
		[InspectorName("地形")]
		Terrain = 10
	}
}
