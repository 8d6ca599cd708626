/*
 * Keeps a pooled list of building buttons in step with per-key construct counts.
 * SetConstructNumber is the entry point: a positive count adds or refreshes a button, and zero or
 * less removes it. Each button's click handler resolves the construct by key at click time and
 * hands it to stage placement, unless placement for that construct type is disabled. Reset empties
 * the list, ResetItemUI clears selection, and OnUpdate turns a right click over the list into a
 * menu signal.
 */
namespace PelreroBattleUI
{
    using System;
    using System.Collections.Generic;
    using FairyGUI;
    using UnityEngine;
    using Pelrero.ConstructSystem;
    using Pelrero.Gameplay;
    
    [Serializable]
    public class UI_C_BuildingList : GComponent, Utility.IReset
    {
        public GGraph m_n0;
        public GList m_List_Building;
        public GImage m_n2;
        public Transition m_Hide;
        public Transition m_Show;
        /// <summary>
        /// Maps each construct key to its button, with at most one button per key; presence here
        /// decides between adding and updating.
        /// </summary>
        private readonly Dictionary<string, UI_Btn_ItemBuilding> m_uiItemDict = new Dictionary<string, UI_Btn_ItemBuilding>();
        /// <summary>
        /// Remembers the handler last attached to each button so it can be detached before a new
        /// one is added. Entries survive TryRemove and Reset, so a pooled button reused for another
        /// key still has its stale handler found and removed.
        /// </summary>
        private readonly Dictionary<UI_Btn_ItemBuilding, EventCallback0> m_clickDict = new Dictionary<UI_Btn_ItemBuilding, EventCallback0>();
        public const string URL = "ui://rkteh6xhtawa2h";
        
        public static UI_C_BuildingList CreateInstance()
        {
            return (UI_C_BuildingList)UIPackage.CreateObject("PelreroBattleUI", "C_BuildingList");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n0 = ((GGraph)(this.GetChildAt(0)));
            this.m_List_Building = ((GList)(this.GetChildAt(1)));
            this.m_n2 = ((GImage)(this.GetChildAt(2)));
            this.m_Hide = this.GetTransitionAt(0);
            this.m_Show = this.GetTransitionAt(1);
        }
        
        public Battle Battle
        {
            get
            {
                return Main.Battle;
            }
        }
        
        protected override void OnUpdate()
        {
            base.OnUpdate();
            // Fires only on the frame the right mouse button goes down while the touch target is
            // the building list itself.
            if ((ReferenceEquals(GRoot.inst.touchTarget, m_List_Building) && Input.GetMouseButtonDown(1)))
            {
                Battle.UIFSMLogic.SendSignal("ClickMenu_Building");
            }
        }
        
        public void Show()
        {
            this.visible = true;
        }
        
        public void Hide()
        {
            this.visible = false;
        }
        
        /// <summary>
        /// Example: a number of 3 adds or updates the key's button with count 3. A number of 0 or
        /// less removes the button if it is present, and does nothing otherwise.
        /// </summary>
        public void SetConstructNumber(string key, ConstructSetting setting, int number)
        {
            if ((0 < number))
            {
                this.AddOrUpdate(key, setting, number);
            }
            else
            {
                this.TryRemove(key);
            }
        }
        
        private void AddOrUpdate(string key, ConstructSetting setting, int number)
        {
            UI_Btn_ItemBuilding item;
            // First time a key appears: take a button from the pool, register it, unlock map
            // objects, and play the new-item animation unless the battle's old construct set
            // already holds the key. Updates skip all of this.
            if ((!m_uiItemDict.TryGetValue(key, out item)))
            {
                item = (this.m_List_Building.AddItemFromPool("ui://rkteh6xhaver1i") as UI_Btn_ItemBuilding);
                m_uiItemDict.Add(key, item);
                if (setting.IsMapObject)
                {
                    Main.Game.MapObject_Unlock(setting);
                }
                if ((!Battle.Data.oldConstructs.Contains(key)))
                {
                    item.m_NewGet.Play();
                }
            }
            item.SetConstructKey(key, setting);
            item.SetNumber(number);
            EventCallback0 oldClick;
            // Detaching the previous handler means a repeated call for the same key, or a reused
            // pooled button, fires only one click action.
            if (m_clickDict.TryGetValue(item, out oldClick))
            {
                item.onClick.Remove(oldClick);
            }
            EventCallback0 newClick = onClick;
            m_clickDict[item] = newClick;
            item.onClick.Add(newClick);
            // Captures key and setting; the construct is looked up from the inventory on each
            // click, not when the handler is bound.
            void onClick()
            {
                Construct construct = Battle.ConstructLogic.Inventory.GetOneByKey(key);
                // When floor or platform placement is disabled, a click on a construct of that
                // type only plays the unavailable sound. Otherwise the construct becomes the
                // placing construct and the current selection is cleared.
                if ((Battle.DisablePlacement_Floor && (setting.ConstructType == ConstructTypes.Floor)))
                {
                    UICenter.PlaySE("OnUnavailableClick");
                }
                else
                {
                    if ((Battle.DisablePlacement_Platform && (setting.ConstructType == ConstructTypes.Platform)))
                    {
                        UICenter.PlaySE("OnUnavailableClick");
                    }
                    else
                    {
                        Battle.StageConstructLogic.SetPlacingConstruct(construct);
                        Battle.StageConstructLogic.SelectedConstruct = default;
                    }
                }
            }
        }
        
        private void TryRemove(string key)
        {
            UI_Btn_ItemBuilding item;
            if ((!m_uiItemDict.TryGetValue(key, out item)))
            {
                return;
            }
            m_uiItemDict.Remove(key);
            this.m_List_Building.RemoveChildToPool(item);
        }
        
        public void ResetItemUI()
        {
            foreach (KeyValuePair<string, UI_Btn_ItemBuilding> keyValuePair in this.m_uiItemDict)
            {
                UI_Btn_ItemBuilding ui = keyValuePair.Value;
                ui.m_button.SetSelectedIndex(0);
                ui.selected = false;
            }
        }
        
        /// <summary>
        /// Returns every list child to the pool and forgets the key mappings; m_clickDict is kept.
        /// </summary>
        public void Reset()
        {
            m_uiItemDict.Clear();
            this.m_List_Building.RemoveChildrenToPool();
        }
    }
}
