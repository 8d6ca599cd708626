/*
 * List view for EquipmentListItem entries, with no behaviour of its own.
 */
using FairyGUI;
using UnityEngine;

namespace Pelrero.Gameplay
{
	public class EquipmentList : BaseList<EquipmentListItem>
	{
	}
}
