/*
 * Runs a dialog for choosing turret categories. SetTurretTypeList fills the list with pooled
 * category buttons, and clicks toggle categories in a selection capped at max; a pick past the cap
 * evicts the oldest one and resets its button. Turret.Category values key both the selection list
 * and the button dictionary, so each category may appear only once per fill, and Clear must run
 * before the list is filled again. The dialog starts hidden once built, and GetSelectedTurretTypes
 * hands out the live selection.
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
    public class UI_C_Window_TowerType : GComponent
    {
        public GGraph m_n0;
        public GGraph m_n14;
        public GTextField m_Text_Target;
        public GList m_List_Tower;
        public UI_Btn_Windows_Confirm m_Btn_Cancel;
        public UI_Btn_Windows_Confirm m_Btn_Confirm;
        public GImage m_n17;
        public const string URL = "ui://rkteh6xhf39i15z";

        public static UI_C_Window_TowerType CreateInstance()
        {
            return (UI_C_Window_TowerType)UIPackage.CreateObject("PelreroBattleUI", "C_Window_TowerType");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (GGraph)GetChildAt(0);
            m_n14 = (GGraph)GetChildAt(1);
            m_Text_Target = (GTextField)GetChildAt(2);
            m_List_Tower = (GList)GetChildAt(3);
            m_Btn_Cancel = (UI_Btn_Windows_Confirm)GetChildAt(4);
            m_Btn_Confirm = (UI_Btn_Windows_Confirm)GetChildAt(5);
            m_n17 = (GImage)GetChildAt(6);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // Runs once the component is built from its resource, so the dialog stays hidden until
            // Show is called.
            Hide();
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
        /// Holds the selected categories in pick order. The first element is the one evicted when a
        /// new pick would exceed max.
        /// </summary>
        private List<Turret.Category> m_SelectedTurretTypes = new();
        private Dictionary<Turret.Category, UI_C_Window_TowerType_Item> TurretTypeUIDict = new();

        public void SetTurretTypeList(List<Turret.Category> types, int min, int max)
        {
            m_List_Tower.RemoveChildrenToPool();

            // With max 2 and picks X then Y, picking Z removes X, resets X's button to index 0 and
            // leaves [Y, Z]. It returns false only when max is 0 or less and nothing is selected.
            bool TryToPick(Turret.Category equip)
            {
                if (m_SelectedTurretTypes.Count < max)
                {
                    m_SelectedTurretTypes.Add(equip);
                    return true;
                }
                else if (m_SelectedTurretTypes.Count == 0)
                {
                    return false;
                }
                else
                {
                    var old = m_SelectedTurretTypes[0];
                    m_SelectedTurretTypes.Remove(old);
                    TurretTypeUIDict[old].m_Type.SetSelectedIndex(0);
                    m_SelectedTurretTypes.Add(equip);
                    return true;
                }
            }

            void SetItem(Turret.Category category, UI_C_Window_TowerType_Item itemUI)
            {
                itemUI.SetIcon(category);

                TurretTypeUIDict.Add(category, itemUI);

                itemUI.m_Type.SetSelectedIndex(0);
                // Clearing first keeps a recycled button from also running a handler from a
                // previous fill.
                itemUI.onClick.Clear();
                itemUI.onClick.Add(() =>
                {
                    if (m_SelectedTurretTypes.Contains(category))
                    {
                        UICenter.PlaySE("OnCancelInMessageBox");
                        m_SelectedTurretTypes.Remove(category);
                        itemUI.m_Type.SetSelectedIndex(0);
                        return;
                    }
                    if (TryToPick(category))
                    {
                        UICenter.PlaySE("OnPickInMessageBox");
                        itemUI.m_Type.SetSelectedIndex(1);
                    }
                });
            }

            // Logs the number of categories offered to the Unity console on each fill.
            UnityEngine.Debug.Log(types.Count);

            foreach (var category in types)
            {
                var itemUI = (UI_C_Window_TowerType_Item)m_List_Tower.AddItemFromPool("ui://rkteh6xhf39i160");
                SetItem(category, itemUI);
            }
        }

        public void Clear()
        {
            m_SelectedTurretTypes.Clear();
            TurretTypeUIDict.Clear();
        }

        public List<Turret.Category> GetSelectedTurretTypes()
        {
            // Returns the list itself, so it keeps changing with clicks and is emptied by Clear.
            return m_SelectedTurretTypes;
        }
    }
}
