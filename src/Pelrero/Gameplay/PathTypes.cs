/*
 * Path kinds: ground (Standard), flying and jumping. Numbering starts at 1, so a
 * default-initialized field holds 0, which is no named member.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum PathTypes
	{
		[InspectorName("地面")]
		Standard = 1,
		[InspectorName("飞行")]
		Fly = 2,
		[InspectorName("跳跃")]
		Jump = 3
	}
}
