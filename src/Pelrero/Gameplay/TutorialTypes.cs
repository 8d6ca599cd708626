/*
 * Tutorial kinds, labeled scene, supply, gear and monster tutorials. TutorialCover is labeled as
 * being used as an interface screen.
 */
using UnityEngine;
using Pelrero;
using Pelrero.Gameplay;
namespace Pelrero.Gameplay
{
	public enum TutorialTypes
	{
		[InspectorName("场景教学")]
		TutorialScene = 0,
		[InspectorName("补给教学")]
		TutorialSupply = 1,
		[InspectorName("装备教学")]
		TutorialGear = 2,
		[InspectorName("怪物教学")]
		TutorialMonster = 3,
		[InspectorName("作为界面用")]
		TutorialCover = 4
	}
}
