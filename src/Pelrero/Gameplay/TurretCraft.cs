/*
 * Drives crafting state. It gathers candidate ingredient constructs from turrets on the map and
 * from the inventory, wraps each in a pooled list item, and sorts them by category and then level.
 * Items are placed into CraftSlots, and each slot holds at most one item and marks it selected.
 * After every change, a slot asks its TurretCraft whether to append a repeat slot: this happens
 * when the recipe allows unlimited ingredients and every slot is filled. Reset passes the object
 * to ResetUtility; the fields tagged ResetAttribute are setting, m_slots and m_turretListItems.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using Utility;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    public class TurretCraft : IReset
    {
        /// <summary>
        /// Read from Main on every access rather than stored.
        /// </summary>
        private Battle Battle => Main.Battle;

        [ResetAttribute]
        public RecipeSetting setting;

        public void Reset()
        {
            ResetUtility.Reset(this);
        }

        public void LoadRecipe()
        {

        }

        /// <summary>
        /// Detaches each item's UI from its parent before disposing it, then empties the list.
        /// </summary>
        private void ClearIngredientItems()
        {
            foreach (var item in m_turretListItems)
            {
                item.UI_BaseItem.RemoveFromParent();
                item.UI_BaseItem.Dispose();
            }
            m_turretListItems.Clear();
        }

        /// <summary>
        /// Map turrets are collected first, with false as Init's second argument; inventory
        /// constructs follow with true. The combined list is then sorted, so this collection order
        /// does not decide display order.
        /// </summary>
        public void LoadIngredientItems()
        {
            List<TurretListItem> list = new List<TurretListItem>();
            // The pooled turret buffer is only needed while gathering; items go into the separate
            // local list, which outlives the using block.
            using (var turretList = Buffers.SpawnList<Turret>(null))
            {
                Battle.ConstructLogic.CollectTurretOnMap(turretList, null);
                foreach (var turret in turretList)
                {
                    var construct = turret.construct;
                    // Only base turrets in categories A to E within the allowed level range become
                    // items; see IsIngredientSetting.
                    if (IsIngredientSetting(construct.Setting))
                    {
                        var item = SimplePools.Spawn<TurretListItem>();
                        item.Init(construct, false);
                        list.Add(item);
                    }
                }
                foreach (var construct in Battle.ConstructLogic.Inventory.Items)
                {
                    if (IsIngredientSetting(construct.Setting))
                    {
                        var item = SimplePools.Spawn<TurretListItem>();
                        item.Init(construct, true);
                        list.Add(item);
                    }
                }
            }
            // Sorts by category, then by level. For example, (B,1), (A,3), (A,1) becomes (A,1),
            // (A,3), (B,1). List.Sort is not stable, so items with the same category and level may
            // come out in any order.
            list.Sort((l, r) =>
            {
                var lTurret = l.construct.Setting.TurretSetting;
                var rTurret = r.construct.Setting.TurretSetting;
                var lcategory = lTurret.Category;
                var rcategory = rTurret.Category;
                if (lcategory != rcategory)
                {
                    return lcategory.CompareTo(rcategory);
                }
                return lTurret.Level.CompareTo(rTurret.Level);
            });

            foreach (var item in list)
            {
                AddIngredientItem(item);
            }
        }

        public void SetRecipe(RecipeSetting recipeSetting)
        {

        }

        private void AddSlot(CraftSlot slot)
        {

        }

        /// <summary>
        /// Does nothing unless the recipe has UnlimitNumber, or while any slot is still empty. Only
        /// filling the last open slot triggers AddSlot. With no slots at all, the loop is skipped
        /// and a slot is requested.
        /// </summary>
        public void AddExtraSlotIfNeed()
        {
            if (!setting.UnlimitNumber)
            {
                return;
            }
            foreach (var slot in m_slots)
            {
                if (slot.TurretListItem == null)
                {
                    return;
                }
            }
            // The new slot uses the recipe's RepeatSlot rules and is flagged as extra.
            AddSlot(new CraftSlot(this, setting.RepeatSlot, true));
        }

        private void AddIngredientItem(TurretListItem item)
        {
           
        }

        /// <summary>
        /// Each cleared slot calls back into AddExtraSlotIfNeed, but that returns early as soon as
        /// any slot is empty.
        /// </summary>
        private void ClearSelectedIngredientItems()
        {
            foreach (var slot in m_slots)
            {
                slot.SetIngredientItem(null);
            }
        }

        /// <summary>
        /// Slots are tried in list order; the item goes into the first empty slot that accepts it.
        /// Returns false if none does.
        /// </summary>
        public bool TryAsComponent(TurretListItem item)
        {
            foreach (var slot in m_slots)
            {
                if (slot.CanSetTurretListItem(item))
                {
                    slot.SetIngredientItem(item);
                    return true;
                }
            }
            return false;
        }

        public bool IsIngredientSetting(ConstructSetting setting)
        {
            // Only these five categories count as ingredients; the array is rebuilt on every call.
            var categories = new Turret.Category[] { Turret.Category.A, Turret.Category.B, Turret.Category.C, Turret.Category.D, Turret.Category.E };
            var turretSetting = setting?.TurretSetting;
            if (turretSetting == null)
            {
                return false;
            }
            if (!Array.Exists(categories, (Turret.Category c) => c == turretSetting.Category))
            {
                return false;
            }
            // Levels are valid from 1 up to and including GameConstants.BaseTurretLevel_Max. Level
            // 0 or a negative level is rejected.
            if (turretSetting.Level <= 0 || turretSetting.Level > GameConstants.BaseTurretLevel_Max)
            {
                return false;
            }
            return true;
        }

        [ResetAttribute]
        private List<CraftSlot> m_slots = new List<CraftSlot>();

        [ResetAttribute]
        private List<TurretListItem> m_turretListItems = new List<TurretListItem>();
    }

    /// <summary>
    /// One ingredient position in the craft: it holds the chosen list item, the rule that item must
    /// pass, and the UI element that shows it.
    /// </summary>
    public class CraftSlot
    {
        public TurretCraft turretCraft;

        private TurretListItem m_turretListItem;

        public TurretListItem TurretListItem => m_turretListItem;

        public RecipeSlotSetting slotSetting;

        public UIPackage_Main.UI_C_BaseItem UI_turretItem;

        public bool isExtra;

        /// <summary>
        /// Creates its own UI element with a blank title and wires right-click to empty the slot.
        /// </summary>
        public CraftSlot(TurretCraft _turretCraft, RecipeSlotSetting _slotSetting, bool _isExtra = false)
        {
            turretCraft = _turretCraft;
            slotSetting = _slotSetting;
            isExtra = _isExtra;
            UI_turretItem = UIPackage_Main.UI_C_BaseItem.CreateInstance();
            UI_turretItem.SetTitle(string.Empty);
            UI_turretItem.onRightClick.Add(OnRightClick);
        }

        public void Clear()
        {
            // Must run before turretCraft is cleared, because SetIngredientItem calls
            // turretCraft.AddExtraSlotIfNeed.
            SetIngredientItem(null);
            turretCraft = null;
            slotSetting = null;
            UI_turretItem.RemoveFromParent();
            UI_turretItem = null;
        }

        public bool Ready()
        {
            return m_turretListItem != null;
        }

        /// <summary>
        /// An occupied slot refuses every item. Otherwise the decision is left to the slot rule,
        /// using the battle's current higher-level replacement flag.
        /// </summary>
        public bool CanSetTurretListItem(TurretListItem item)
        {
            return m_turretListItem == null && slotSetting.Allow(item.construct.Setting, Main.Battle.Craft_EnableHigherLevelReplacement);
        }

        /// <summary>
        /// Clears the selection mark on the previous item before marking the new one. Passing the
        /// item already held simply marks it selected again. Passing null leaves the slot empty
        /// with a blank title.
        /// </summary>
        public void SetIngredientItem(TurretListItem item)
        {
            if (m_turretListItem != null)
            {
                m_turretListItem.IsSelect = false;
            }
            m_turretListItem = item;
            if (m_turretListItem != null)
            {
                m_turretListItem.IsSelect = true;
            }
            turretCraft.AddExtraSlotIfNeed();
            UI_turretItem.SetTitle(m_turretListItem?.construct?.Setting?.GetTitle() ?? "");
        }

        /// <summary>
        /// Right-click empties the slot and releases its item.
        /// </summary>
        public void OnRightClick()
        {
            SetIngredientItem(null);
        }
    }
}
