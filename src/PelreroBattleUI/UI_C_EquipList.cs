/*
 * Side panel holding two pooled lists of owned equipment. Items whose setting cannot be used go to
 * the equipment list and usable ones to the prop list; a dictionary maps each equipment to its row
 * so the row can be removed later. Show makes the panel visible, positions the divider between the
 * lists from their current counts and accepts drops that move gear from a turret back to
 * inventory; Hide reverses both. Clear empties both lists and all tracking, and must come before
 * rebuilding from scratch because AddEquipment rejects duplicates.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using System;
    using System.Collections.Generic;
    using Pelrero;
    using Pelrero.EquipmentSystem;

    public class UI_C_EquipList : GComponent
    {
        public Controller m_State;
        public GGraph m_n0;
        public GImage m_n5;
        public UI_Btn_Equipment_Item_Class m_n9;
        public GList m_List_Equip;
        public UI_Btn_Equipment_Item_Class m_n11;
        public GList m_List_Prop;
        public UI_Btn_Equipment_Item_Class m_n15;
        public UI_Btn_Equipment_Item_Class m_n16;
        public Transition m_EquipmentOpen;
        public Transition m_PropOpen;
        public Transition m_Init;
        public Transition m_Hide;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhtawa2g";

        /// <summary>
        /// One row per equipment; it is also the duplicate guard for AddEquipment and the lookup
        /// for RemoveEquipment.
        /// </summary>
        private Dictionary<Equipment, UI_Btn_ItemEquip> m_UIItemDict = new Dictionary<Equipment, UI_Btn_ItemEquip>();
        /// <summary>
        /// Records which list each entry went to; the counts of this list and the next drive the
        /// layout in Init.
        /// </summary>
        private List<Equipment> m_Gears = new List<Equipment>();
        private List<Equipment> m_Items = new List<Equipment>();

        public static UI_C_EquipList CreateInstance()
        {
            return (UI_C_EquipList)UIPackage.CreateObject("PelreroBattleUI", "C_EquipList");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n0 = (GGraph)GetChildAt(0);
            m_n5 = (GImage)GetChildAt(1);
            m_n9 = (UI_Btn_Equipment_Item_Class)GetChildAt(2);
            m_List_Equip = (GList)GetChildAt(3);
            m_n11 = (UI_Btn_Equipment_Item_Class)GetChildAt(4);
            m_List_Prop = (GList)GetChildAt(5);
            m_n15 = (UI_Btn_Equipment_Item_Class)GetChildAt(6);
            m_n16 = (UI_Btn_Equipment_Item_Class)GetChildAt(7);
            m_EquipmentOpen = GetTransitionAt(0);
            m_PropOpen = GetTransitionAt(1);
            m_Init = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
            m_Show = GetTransitionAt(4);
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // Checked every frame, but fires only on the frame the right button goes down while
            // the pointer is over the equipment list.
            if (GRoot.inst.touchTarget == m_List_Equip && UnityEngine.Input.GetMouseButtonDown(1))
            {
                Main.Battle.UIFSMLogic.SendSignal("ClickMenu_Equip", null);
            }
        }

        public void Show()
        {
            visible = true;
            Init();

            // This handler stays until Hide clears it, so Show and Hide are meant to alternate.
            onDrop.Add(context =>
            {
                // Anything dropped that is not equipment only plays the unavailable sound.
                if (!(context.data is Equipment))
                {
                    UICenter.PlaySE("OnUnavailableClick");
                    return;
                }

                Equipment equipment = context.data as Equipment;
                // Equipment can be returned only if it is currently in a turret and the battle
                // accepts the move; every other case plays the unavailable sound.
                if (equipment.InTurret && Main.Battle.Equipment_TryMoveFromTurretToInventory(equipment))
                    UICenter.PlaySE("OnRightClickGear");
                else
                    UICenter.PlaySE("OnUnavailableClick");
            });
        }

        public void Hide()
        {
            visible = false;
            onDrop.Clear();
        }

        void Init()
        {
            m_State.SetSelectedIndex(0);
            float height = this.height;
            //设置装备列表位置
            m_EquipmentOpen.SetValue("Position", 0, height - 40);

            //设置收藏列表位置
            float downValue = 0;
            // Each list's needed length is estimated as 81 units per two entries, counting one
            // extra entry, so 3 gears give 81*4/2 = 162.
            float gearsLength = 81f * (m_Gears.Count + 1) / 2f;
            float itemsLength = 81f * (m_Items.Count + 1) / 2f;
            // Picks the divider between the two lists. If both fit in half the height minus 40, it
            // sits at the middle; if one list overflows, the other gets just its needed length.
            // Example with height 600: the thresholds are 260 and 560, and 3 gears (162) with 9
            // props (405) give 600 - 405 = 195.
            if (gearsLength <= height / 2f - 40f)
            {
                if (itemsLength <= height / 2f - 40f)
                {
                    downValue = this.height / 2f;
                }
                else if (itemsLength > height / 2f - 40f && itemsLength < height - 40f)
                {
                    downValue = height - itemsLength;
                }
                else
                {
                    downValue = 40 + gearsLength;
                }
            }
            else if (gearsLength > height / 2f - 40f && gearsLength < height - 40f)
            {
                if (itemsLength <= height / 2f - 40f)
                {
                    downValue = 40 + gearsLength;
                }
                else if (itemsLength > height / 2f - 40f && itemsLength < height - 40f)
                {
                    downValue = height / 2f;
                }
                else
                {
                    downValue = height / 2f;
                }
            }
            else
            {
                if (itemsLength <= height / 2f - 40f)
                {
                    downValue = height - itemsLength;
                }
                else if (itemsLength > height / 2f - 40f && itemsLength < height - 40f)
                {
                    downValue = height / 2f;
                }
                else
                {
                    downValue = height / 2f;
                }
            }
            // The computed divider is written into the Init transition before it plays, so the
            // panel animates to this position.
            m_Init.SetValue("Position", 0, downValue);
            m_Init.Play();
        }

        public void Clear()
        {
            m_List_Equip.RemoveChildrenToPool();
            m_List_Prop.RemoveChildrenToPool();
            m_UIItemDict.Clear();
            m_Gears.Clear();
            m_Items.Clear();
        }

        public void AddEquipment(Equipment equipment)
        {
            // Adding the same equipment twice throws instead of creating a second row.
            if (m_UIItemDict.ContainsKey(equipment))
                throw new Exception("Equipment already in UI list.");

            UI_Btn_ItemEquip UIItem;
            if (!equipment.Setting.CanUse)
            {
                UIItem = m_List_Equip.AddItemFromPool("ui://rkteh6xhaver1d") as UI_Btn_ItemEquip;
                m_Gears.Add(equipment);
            }
            else
            {
                UIItem = m_List_Prop.AddItemFromPool("ui://rkteh6xhaver1d") as UI_Btn_ItemEquip;
                m_Items.Add(equipment);
            }
            m_UIItemDict.Add(equipment, UIItem);
            // Equipment that is not in the battle's set of previously owned items plays the
            // new-item highlight.
            if (!Main.Battle.OldEquipmentSet.Contains(equipment))
            {
                UIItem.m_NewGet.Play();
            }

            UIItem.SetEquipment(equipment);
        }

        public void RemoveEquipment(Equipment equipment)
        {
            // Unknown equipment is ignored.
            if (!m_UIItemDict.TryGetValue(equipment, out UI_Btn_ItemEquip UIItem))
                return;
            // The mapping is removed at once, but the row goes back to the pool only after the use
            // transition finishes, so it stays visible while it animates.
            m_UIItemDict.Remove(equipment);
            if (m_Gears.Contains(equipment))
            {
                m_Gears.Remove(equipment);
                UIItem.m_Use.Play(() =>
                {
                    m_List_Equip.RemoveChildToPool(UIItem);
                });
            }
            if (m_Items.Contains(equipment))
            {
                m_Items.Remove(equipment);
                UIItem.m_Use.Play(() =>
                {
                    m_List_Prop.RemoveChildToPool(UIItem);
                });
            }
        }
    }
}
