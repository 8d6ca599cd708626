/*
 * Shows one equipment fragment in the second layout, as a normal view and a selected view, each
 * holding an item list. Init stores the owning equip panel and must precede SetFragment, which
 * rebuilds both lists and wires every button. Hovering a button fills and shows the owner's
 * message panel. Clicking or right-clicking adds or removes the fragment in BattlePrepare and
 * plays a sound. SetSelected and SetColor only change controller pages or play transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_EquipFragment_2 : GComponent, IEquipFragmentUI
    {
        public Controller m_Type;
        public Controller m_State;
        public UI_C_EquipFragment_2_Selected m_C_Selected;
        public UI_C_EquipFragment_2_Normal m_C_Normal;
        public Transition m_STO;
        public Transition m_OTS;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76u4eyzo";

        /// <summary>
        /// Holds the fragment last passed to SetFragment; it is null before that. The click
        /// handlers read it when they fire.
        /// </summary>
        private Pelrero.FragmentSystem.EquipmentFragment m_fragment;
        /// <summary>
        /// While this is null, SetMouseEvent adds no handlers at all.
        /// </summary>
        private UI_C_Level_Equip m_parent;

        public static UI_C_EquipFragment_2 CreateInstance()
        {
            return (UI_C_EquipFragment_2)UIPackage.CreateObject("PelreroUI", "C_EquipFragment_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Type = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_C_Selected = (UI_C_EquipFragment_2_Selected)GetChildAt(0);
            m_C_Normal = (UI_C_EquipFragment_2_Normal)GetChildAt(1);
            m_STO = GetTransitionAt(0);
            m_OTS = GetTransitionAt(1);
            m_C = GetTransitionAt(2);
            m_D = GetTransitionAt(3);
        }

        public Pelrero.FragmentSystem.EquipmentFragment Fragment { get { return m_fragment; } }
        /// <summary>
        /// Each access reads Main.Game again rather than caching the value.
        /// </summary>
        private BattlePrepare BattlePrepare { get { return Main.Game.BattlePrepare; } }

        public void Init(UI_C_Level_Equip parent)
        {
            m_parent = parent;
        }

        /// <summary>
        /// The item loop runs once per entry of fragment.Items. Each pass adds one button to the
        /// normal list and one to the selected list, so two items yield two buttons per list. A
        /// null fragment throws only after both lists are emptied.
        /// </summary>
        public void SetFragment(Pelrero.FragmentSystem.EquipmentFragment fragment)
        {
            m_fragment = fragment;

            // Clearing both lists to the pool first keeps a repeat call from stacking new buttons
            // on old ones.
            m_C_Selected.m_List_Equip.RemoveChildrenToPool();
            m_C_Normal.m_C_Mod.m_List_Equip.RemoveChildrenToPool();

            foreach (var item in fragment.Items)
            {
                UI_Btn_EquipFragment_Item temp1 = (UI_Btn_EquipFragment_Item)m_C_Normal.m_C_Mod.m_List_Equip.AddItemFromPool("ui://jsuuai76cfyezr");
                temp1.SetSetting(item);
                SetMouseEvent(temp1, item);

                UI_Btn_EquipFragment_Item temp2 = (UI_Btn_EquipFragment_Item)m_C_Selected.m_List_Equip.AddItemFromPool("ui://jsuuai76cfyezr");
                temp2.SetSetting(item);
                SetMouseEvent(temp2, item);
            }
        }

        private void SetMouseEvent(GObject item, Pelrero.EquipmentSystem.EquipmentSetting setting)
        {
            if (m_parent != null)
            {
                // Buttons reused from the pool still carry older handlers. Clearing each event
                // first keeps one handler per event.
                item.onRollOver.Clear();
                item.onRollOver.Add(() =>
                {
                    m_parent.m_C_Message.Show();
                    m_parent.m_C_Message.SetDetail(setting);
                });
                item.onRollOut.Clear();
                item.onRollOut.Add(() =>
                {
                    m_parent.m_C_Message.Hide();
                });
                item.onRightClick.Clear();
                item.onRightClick.Add(() =>
                {
                    // Left and right click behave the same. The check reads the current selection,
                    // so each click flips it, and the matching sound plays regardless of the Try
                    // result.
                    if (BattlePrepare.EquipFragment_IsSelected(m_fragment))
                    {
                        BattlePrepare.EquipFragment_TryRemoveSelected(m_fragment);
                        UICenter.PlaySE("OnLevel_Cancel");
                    }
                    else
                    {
                        BattlePrepare.EquipFragment_TryAddSelected(m_fragment);
                        UICenter.PlaySE("OnLevel_Select");
                    }
                });
                item.onClick.Clear();
                item.onClick.Add(() =>
                {
                    if (BattlePrepare.EquipFragment_IsSelected(m_fragment))
                    {
                        BattlePrepare.EquipFragment_TryRemoveSelected(m_fragment);
                        UICenter.PlaySE("OnLevel_Cancel");
                    }
                    else
                    {
                        BattlePrepare.EquipFragment_TryAddSelected(m_fragment);
                        UICenter.PlaySE("OnLevel_Select");
                    }
                });
            }
        }

        /// <summary>
        /// Moves m_State to page 1 when true and page 0 when false; it has no effect on
        /// BattlePrepare.
        /// </summary>
        public void SetSelected(bool isSelected)
        {
            if (isSelected == true)
            {
                m_State.SetSelectedIndex(1);
            }
            else
            {
                m_State.SetSelectedIndex(0);
            }
        }

        /// <summary>
        /// Only indices 1 and 2 do anything, playing m_C and m_D. Every other value is ignored.
        /// </summary>
        public void SetColor(int index)
        {
            switch (index)
            {
                case 1:
                    m_C.Play();
                    break;
                case 2:
                    m_D.Play();
                    break;
                default:
                    break;
            }
        }
    }
}
