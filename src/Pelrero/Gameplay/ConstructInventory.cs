/*
 * Keeps the battle's constructs in an inventory keyed by string, checks each construct's state
 * when it is added or removed, and updates the battle UI's per-key count after every change. Add
 * requires state None and notifies the construct before base.Add. Remove requires state Inventory
 * and notifies the construct before base.Remove. The after-add and after-remove hook overrides
 * then read the new count for that key. Lookups for the core, the spawner and the turrets scan the
 * keys of m_itemKeyDict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    public class ConstructInventory : Inventory<string, Construct>
    {
        /// <summary>
        /// Returns the first construct, in the dictionary's enumeration order, whose Setting is the
        /// very object configured as the core setting. Returns null if no such construct is held.
        /// </summary>
        public Construct GetCoreFromInventory()
        {
            foreach (var kv in m_itemKeyDict)
            {
                Construct construct = kv.Key;
                if (construct.Setting == GameConfigSingletonSetting.Inst.ConstructSetting_Core)
                {
                    return construct;
                }
            }
            return null;
        }

        /// <summary>
        /// Works like GetCoreFromInventory but matches against the configured spawner setting.
        /// </summary>
        public Construct GetSpawnerFromInventory()
        {
            foreach (var kv in m_itemKeyDict)
            {
                Construct construct = kv.Key;
                if (construct.Setting == GameConfigSingletonSetting.Inst.ConstructSetting_Spawner)
                {
                    return construct;
                }
            }
            return null;
        }

        /// <summary>
        /// This filter is lazy, so it is run again on each enumeration and reflects the current
        /// contents.
        /// </summary>
        public IEnumerable<Construct> Turrets => m_itemKeyDict.Keys.Where(c => c.Turret != null);

        // root object for items
        private Transform m_rootObj;
        /// <summary>
        /// Finds or creates the "Inventory" child under the battle root on first access, then
        /// reuses the cached Transform.
        /// </summary>
        public Transform RootObj => m_rootObj ?? (m_rootObj = Main.Battle.RootObject.transform.FindOrCreateChild("Inventory"));

        public override void Add(Construct construct)
        {
            // Rejects a construct that already has any state, which prevents the same construct
            // from being added twice.
            if (construct.State != ConstructStates.None)
            {
                throw new Exception("Invalid construct state.");
            }
            // The construct is notified before base.Add, so its state changes before the base add
            // runs.
            construct.OnAddToInventory(this);
            base.Add(construct);
        }

        public override bool Remove(Construct construct)
        {
            // Only a construct currently marked as being in the inventory can be removed; any
            // other state throws.
            if (construct.State != ConstructStates.Inventory)
            {
                throw new Exception("Invalid construct state.");
            }
            construct.OnRemoveFromInventory();
            return base.Remove(construct);
        }

        protected override void OnAfterAdd(Construct item)
        {
            base.OnAfterAdd(item);
            string key = item.GetKey();
            // The count is read after the base change, so the UI shows the updated number for this
            // key.
            UICenter.View_Battle_Main.SetConstructNumber(key, item.Setting, GetItemCount(key));
            UICenter.View_Battle_Main.RecipePanel_SetDirty();
        }

        protected override void OnAfterRemove(Construct item)
        {
            base.OnAfterRemove(item);
            string key = item.GetKey();
            UICenter.View_Battle_Main.SetConstructNumber(key, item.Setting, GetItemCount(key));
            UICenter.View_Battle_Main.RecipePanel_SetDirty();
        }
    }
}
