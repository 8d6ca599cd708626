/*
 * Pooled fragment of EquipmentSetting items. Spawn clones expiry battle number, life time and
 * items from a source fragment into a pool instance, and the typed inventory key is the fragment
 * object itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Utility.PoolSystem;

namespace Pelrero.FragmentSystem
{
	public class EquipmentFragment : Fragment<EquipmentSetting>, IInventoryItem<EquipmentFragment>
	{
		public static EquipmentFragment Spawn(EquipmentFragment src, bool copyId = false)
		{
			var o = SimplePools.Spawn<EquipmentFragment>();
			// The id is copied only on request; otherwise the clone keeps its own spawn id.
			if (copyId)
			{
				o.id = src.id;
			}
			o.expireBattleNumber = src.expireBattleNumber;
			o.lifeTime = src.lifeTime;
			o.items.AddRange(src.items);
			return o;
		}

		EquipmentFragment IInventoryItem<EquipmentFragment>.GetKey()
		{
			return this;
		}

	}
}
