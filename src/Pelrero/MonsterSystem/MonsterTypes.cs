/*
 * Monster ranks: ordinary, elite and boss, numbered 0 to 2.
 */
using UnityEngine;
using Pelrero;
using Pelrero.MonsterSystem;
namespace Pelrero.MonsterSystem
{
	public enum MonsterTypes
	{
		Ordinary = 0,
		Elite = 1,
		Boss = 2
	}
}
