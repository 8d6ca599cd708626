/*
 * Keeps equipment keyed by EquipmentSetting. Its add and remove hooks notify the equipment and the
 * battle UI. On add, any equipment not found in the battle's OldEquipmentSet is also passed to the
 * tsukkomi list and the new-gear animation.
 */
using Pelrero.EquipmentSystem;

namespace Pelrero.Gameplay
{
    public class EquipmentInventory : Inventory<EquipmentSetting, Equipment>
    {
        protected override void OnAfterAdd(Equipment equipment)
        {
            base.OnAfterAdd(equipment);

            // Runs after the base hook, so the equipment is already stored when it is notified.
            equipment.OnAddToInventory(this);

            // UI
            UICenter.View_Battle_Main.AddEquipment(equipment);

            // 记录新上手的装备
            if (!Main.Battle.OldEquipmentSet.Contains(equipment))
            {
                // Runs only for equipment missing from Main.Battle.OldEquipmentSet, so equipment
                // already held earlier gets no new-gear effects.
                UICenter.View_Battle_Main.EquipmentTsukkomi_Add(equipment);
                UICenter.View_Battle_Main.NewGearAnimation_Set(equipment);
            }
        }

        protected override void OnAfterRemove(Equipment equipment)
        {
            base.OnAfterRemove(equipment);

            // Mirrors OnAfterAdd: the base hook runs first, then the equipment is notified, then
            // the UI entry is removed.
            equipment.OnRemoveFromInventory();

            // UI
            UICenter.View_Battle_Main.RemoveEquipment(equipment);
        }


    }
}
