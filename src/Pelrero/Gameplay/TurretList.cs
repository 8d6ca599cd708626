/*
 * Turret list whose Dispose returns it to SimplePools, so a using block releases it.
 */
using FairyGUI;
using System;
using UnityEngine;
using Utility.PoolSystem;

namespace Pelrero.Gameplay
{
	public class TurretList : BaseList<TurretListItem>, IDisposable
	{
		public void Dispose()
		{
			SimplePools.Despawn(this);
		}
	}
}
