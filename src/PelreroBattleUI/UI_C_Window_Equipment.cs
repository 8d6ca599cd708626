/*
 * Runs a dialog for picking equipment. SetEquipList fills the list with pooled item buttons, and
 * clicking an item toggles it in a selection capped at max entries. A pick beyond the cap drops
 * the oldest pick. The selection list and the equipment-to-button dictionary are shared by the
 * click handlers and outlive each call, so Clear must run before the list is filled again. Callers
 * read the result through GetSelectedList, and each item's m_Type controller shows its state: 0
 * for unselected and 1 for selected.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;
using Pelrero.TurretSystem;
using Utility;
using Pelrero;
using Pelrero.EquipmentSystem;
using Pelrero.GridSystem;

namespace PelreroBattleUI
{
    public class UI_C_Window_Equipment : GComponent
    {
        public Controller m_State;
        public GGraph m_n0;
        public GTextField m_Text_Target;
        public GList m_n14;
        public UI_Btn_Windows_Confirm m_Btn_Cancel;
        public UI_Btn_Windows_Confirm m_Btn_Confirm;
        public UI_Btn_Windows_Confirm m_Btn_Discard;
        public GGraph m_n19;
        public GImage m_n20;
        public Transition m_Normal;
        public Transition m_Plugin;
        public const string URL = "ui://rkteh6xhzl7v165";

        public static UI_C_Window_Equipment CreateInstance()
        {
            return (UI_C_Window_Equipment)UIPackage.CreateObject("PelreroBattleUI", "C_Window_Equipment");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n0 = (GGraph)GetChildAt(0);
            m_Text_Target = (GTextField)GetChildAt(1);
            m_n14 = (GList)GetChildAt(2);
            m_Btn_Cancel = (UI_Btn_Windows_Confirm)GetChildAt(3);
            m_Btn_Confirm = (UI_Btn_Windows_Confirm)GetChildAt(4);
            m_Btn_Discard = (UI_Btn_Windows_Confirm)GetChildAt(5);
            m_n19 = (GGraph)GetChildAt(6);
            m_n20 = (GImage)GetChildAt(7);
            m_Normal = GetTransitionAt(0);
            m_Plugin = GetTransitionAt(1);
        }

        public void Show()
        {
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }

        /// <summary>
        /// Holds the selected equipment in pick order. Index 0 is the oldest pick and is the first
        /// one evicted when the cap is reached.
        /// </summary>
        private List<Equipment> m_SelectedEquipments = new();
        /// <summary>
        /// Maps each listed equipment to its button, so an evicted pick can have its button reset.
        /// Dictionary.Add throws if the same equipment is added twice, which happens with a
        /// duplicate in the input or with a second fill without Clear.
        /// </summary>
        private Dictionary<Equipment, UI_C_Window_Equipment_Item> Dict = new();

        public void SetEquipList(List<Equipment> equipments, int min, int max)
        {
            m_n14.RemoveChildrenToPool();

            // Adds equip while the selection is under max. At the cap it evicts the oldest pick
            // and resets that pick's button, so with max 2 and picks A and B, picking C leaves [B,
            // C]. It returns false only when the cap is reached with nothing selected, which needs
            // a max of 0 or less.
            bool TryToPick(Equipment equip)
            {
                if (m_SelectedEquipments.Count < max)
                {
                    m_SelectedEquipments.Add(equip);
                    return true;
                }
                else if (m_SelectedEquipments.Count == 0)
                {
                    return false;
                }
                else
                {
                    var old = m_SelectedEquipments[0];
                    m_SelectedEquipments.Remove(old);
                    Dict[old].m_Type.SetSelectedIndex(0);
                    m_SelectedEquipments.Add(equip);
                    return true;
                }
            }

            void SetItem(Equipment equip, UI_C_Window_Equipment_Item itemUI)
            {
                itemUI.m_Loader_Tower.url = ResourceManager.Inst.GetTextureUrl(equip.Setting.Icon);

                Dict.Add(equip, itemUI);

                itemUI.m_Type.selectedIndex = 0;
                // Pooled buttons may still hold handlers from an earlier fill, so those handlers
                // are cleared before the new one is added.
                itemUI.onClick.Clear();
                itemUI.onClick.Add(() =>
                {
                    // A second click on a selected item deselects it instead of picking it again,
                    // and plays the cancel sound.
                    if (m_SelectedEquipments.Contains(equip))
                    {
                        UICenter.PlaySE("OnCancelInMessageBox");
                        m_SelectedEquipments.Remove(equip);
                        itemUI.m_Type.SetSelectedIndex(0);
                        return;
                    }
                    if (TryToPick(equip))
                    {
                        UICenter.PlaySE("OnPickInMessageBox");
                        itemUI.m_Type.SetSelectedIndex(1);
                    }
                });
            }

            foreach (var equip in equipments)
            {
                var itemUI = (UI_C_Window_Equipment_Item)m_n14.AddItemFromPool(UI_C_Window_Equipment_Item.URL);
                SetItem(equip, itemUI);
            }
        }

        private void SetItemUI()
        {

        }

        public void Clear()
        {
            m_SelectedEquipments.Clear();
            Dict.Clear();
        }

        public List<Equipment> GetSelectedList()
        {
            // Returns the live list, not a copy, so later clicks and Clear change what the caller
            // holds.
            return m_SelectedEquipments;
        }
    }
}
