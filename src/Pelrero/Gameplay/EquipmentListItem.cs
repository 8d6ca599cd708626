/*
 * List entry holding an Equipment. Init stores it and shows its setting's icon, and despawn drops
 * the reference before the base reset.
 */
using FairyGUI;
using UnityEngine;
using Utility.PoolSystem;
using Pelrero.EquipmentSystem;

namespace Pelrero.Gameplay
{
	public class EquipmentListItem : BaseItem
	{
		public Equipment equipment;

		public override void OnDespawn(PoolEventContext context)
		{
			equipment = null;
			base.OnDespawn(context);
		}

		public void Init(Equipment _equipment)
		{
			equipment = _equipment;
			UI_BaseItem.SetIcon(equipment.Setting.Icon);
		}
	}
}
