/*
 * Bullet states: new, in the magazine, in the chamber, consumed, and temporary.
 */
using UnityEngine;
using Pelrero;
using Pelrero.TurretSystem;
namespace Pelrero.TurretSystem
{
	public enum BulletStates
	{
		New = 0,
		Magazine = 1,
		Chamber = 2,
		Consumed = 3,
		Temporary = 4
	}
}
