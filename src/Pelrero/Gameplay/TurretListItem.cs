/*
 * List entry for a Construct that also records whether it sits in the inventory. Init sets both
 * and shows the construct setting's title, and despawn clears them before the base reset.
 */
using FairyGUI;
using UnityEngine;
using Utility.PoolSystem;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    public class TurretListItem : BaseItem
    {
        public Construct construct;
        public bool inInventory;

        public override void OnDespawn(PoolEventContext context)
        {
            construct = null;
            inInventory = false;
            base.OnDespawn(context);
        }

        public void Init(Construct _construct, bool _inInventory)
        {
            construct = _construct;
            inInventory = _inInventory;
            UI_BaseItem.SetTitle(construct.Setting.GetTitle());
        }
    }
}
