/*
 * Pooled fragment whose items are CustomPlatformMaterialSetting values. Spawn takes a fresh
 * instance from SimplePools and copies another fragment's expiry battle number, life time and
 * items into it. Its typed inventory key is the fragment instance itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility;
using Pelrero.ConstructSystem;
using Utility.PoolSystem;

namespace Pelrero.FragmentSystem
{
	public class CustomPlatformFragment : Fragment<CustomPlatformMaterialSetting>, IInventoryItem<CustomPlatformFragment>
	{
		public static CustomPlatformFragment Spawn(CustomPlatformFragment src, bool copyId = false)
		{
			var o = SimplePools.Spawn<CustomPlatformFragment>();
			// Without copyId, the clone keeps the id it got when spawned, so it stays distinct
			// from the source.
			if (copyId)
			{
				o.id = src.id;
			}
			o.expireBattleNumber = src.expireBattleNumber;
			o.lifeTime = src.lifeTime;
			o.items.AddRange(src.items);
			return o;
		}

		CustomPlatformFragment IInventoryItem<CustomPlatformFragment>.GetKey()
		{
			return this;
		}

	}
}
