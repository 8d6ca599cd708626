/*
 * Runs a dialog for choosing turrets from a list of constructs. SetTurretList fills the list with
 * pooled item buttons that each show their turret, and clicks toggle turrets in a selection capped
 * at max, evicting the oldest pick when full. For constructs on the grid whose setting marks them
 * as turrets, hovering an item forwards mouse enter and exit to that turret's performer. The
 * selection and the turret-to-button dictionary persist between calls, so Clear should come before
 * a new fill. GetSelectedTurrets returns the live selection.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;
using Pelrero.TurretSystem;
using Utility;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.GridSystem;

namespace PelreroBattleUI
{
    public class UI_C_Window_TheTower : GComponent
    {
        public GGraph m_n0;
        public GGraph m_n14;
        public GTextField m_Text_Target;
        public GList m_List_Tower;
        public UI_Btn_Windows_Confirm m_Btn_Cancel;
        public UI_Btn_Windows_Confirm m_Btn_Confirm;
        public GImage m_n19;
        public const string URL = "ui://rkteh6xhf39i162";

        public static UI_C_Window_TheTower CreateInstance()
        {
            return (UI_C_Window_TheTower)UIPackage.CreateObject("PelreroBattleUI", "C_Window_TheTower");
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
            m_n19 = (GImage)GetChildAt(6);
        }

        /// <summary>
        /// Runs once the component is built from its resource, so the dialog starts hidden until
        /// Show is called.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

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

        private List<Turret> m_SelectedTurrets = new();
        /// <summary>
        /// Keyed by each construct's Turret. Add throws if a turret appears twice or if the list is
        /// filled again without Clear.
        /// </summary>
        private Dictionary<Turret, UI_C_Window_TheTower_Item> TurretUIDict = new();

        public void SetTurretList(List<Construct> turretList, int min, int max)
        {
            m_List_Tower.RemoveChildrenToPool();

            // With max 1 and A already picked, selecting B resets A's button to index 0 and leaves
            // [B]. It returns false only when max is 0 or less.
            bool TryToPick(Turret equip)
            {
                if (m_SelectedTurrets.Count < max)
                {
                    m_SelectedTurrets.Add(equip);
                    return true;
                }
                else if (m_SelectedTurrets.Count == 0)
                {
                    return false;
                }
                else
                {
                    var old = m_SelectedTurrets[0];
                    m_SelectedTurrets.Remove(old);
                    TurretUIDict[old].m_Type.SetSelectedIndex(0);
                    m_SelectedTurrets.Add(equip);
                    return true;
                }
            }

            void SetItem(Construct construct, Turret turret, UI_C_Window_TheTower_Item itemUI)
            {
                itemUI.SetTurretItem(turret);

                TurretUIDict.Add(turret, itemUI);

                itemUI.m_Type.SetSelectedIndex(0);
                // Hover handlers are cleared on every pooled item but re-added only for qualifying
                // constructs. This way, an item recycled from an on-grid turret stops forwarding
                // hover to that turret.
                itemUI.onRollOver.Clear();
                itemUI.onRollOut.Clear();
                if (construct.IsOnGrid && construct.Setting.IsTurret)
                {
                    itemUI.onRollOver.Add(() =>
                    {
                        construct.Turret.Performer.OnMouseEnter();
                    });
                    itemUI.onRollOut.Add(() =>
                    {
                        construct.Turret.Performer.OnMouseExit();
                    });
                }

                itemUI.onClick.Clear();
                itemUI.onClick.Add(() =>
                {
                    if (m_SelectedTurrets.Contains(turret))
                    {
                        UICenter.PlaySE("OnCancelInMessageBox");
                        m_SelectedTurrets.Remove(turret);
                        itemUI.m_Type.SetSelectedIndex(0);
                        return;
                    }
                    if (TryToPick(turret))
                    {
                        UICenter.PlaySE("OnPickInMessageBox");
                        itemUI.m_Type.SetSelectedIndex(1);
                    }
                });
            }

            foreach (var construct in turretList)
            {
                // The construct's Turret serves both as the source for the item's display and as
                // the selection key.
                var turret = construct.Turret;
                var itemUI = (UI_C_Window_TheTower_Item)m_List_Tower.AddItemFromPool(UI_C_Window_TheTower_Item.URL);
                SetItem(construct, turret, itemUI);
            }
        }

        public void Clear()
        {
            m_SelectedTurrets.Clear();
            TurretUIDict.Clear();
        }

        public List<Turret> GetSelectedTurrets()
        {
            return m_SelectedTurrets;
        }
    }
}
