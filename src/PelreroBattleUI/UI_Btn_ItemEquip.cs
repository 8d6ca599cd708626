/*
 * Drives one equipment slot in the battle inventory around a single held equipment.
 * ConstructFromXML binds controllers, children and transitions by layout index, and
 * ConstructFromResource wires the stage, click and right-click handlers. SetEquipment stores the
 * equipment and calls Init, which adds the hover handlers and the drag setup, so it is the call
 * that makes a slot usable. Hovering shows the details panel, right-click tries to use the item,
 * left click opens an upgrade confirmation, and dragging the icon onto a hovered turret moves the
 * item there. Reset clears marked fields so a reused button keeps no earlier references.
 */
using Utility;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Btn_ItemEquip : GButton,IReset
    {
        // 静态初始化
        public   FairyGUI.Controller m_button;
        public      FairyGUI.Controller m_State;
        public      FairyGUI.GGraph m_Img_Line_Equip;
        public      UI_C_Btn_ItemEquip_Over m_C_Over;
        public      FairyGUI.GLoader m_Loader_Equip;
        public      UI_C_ItemBuilding_Line m_n10;
        public      FairyGUI.GImage m_n13;
        public      FairyGUI.GImage m_n14;
        public      FairyGUI.Transition m_UpToOver;
        public      FairyGUI.Transition m_OverToUp;
        public      FairyGUI.Transition m_NewGet;
        public      FairyGUI.Transition m_NewGet_End;
        public      FairyGUI.Transition m_Equip;
        public      FairyGUI.Transition m_Consumables;
        public      FairyGUI.Transition m_OverToDown;
        public      FairyGUI.Transition m_DownToOver;
        public      FairyGUI.Transition m_DownToUp;
        public      FairyGUI.Transition m_Use;
        public      FairyGUI.Transition m_Back;
        public const string URL = "ui://rkteh6xhaver1d";
        public static UI_Btn_ItemEquip CreateInstance()
        {
            // The cast only works if the package item is registered as an extension of this class;
            // otherwise CreateObject returns a plain component and the cast throws.
            return (UI_Btn_ItemEquip)UIPackage.CreateObject("PelreroBattleUI", "Btn_ItemEquip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Indices follow the order of controllers, children and transitions in the editor
            // layout; reordering there without matching changes here gives wrong references or a
            // failed cast.
            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_Img_Line_Equip = (GGraph)GetChildAt(0);
            m_C_Over = (UI_C_Btn_ItemEquip_Over)GetChildAt(1);
            m_Loader_Equip = (GLoader)GetChildAt(2);
            m_n10 = (UI_C_ItemBuilding_Line)GetChildAt(3);
            m_n13 = (GImage)GetChildAt(4);
            m_n14 = (GImage)GetChildAt(5);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_NewGet = GetTransitionAt(2);
            m_NewGet_End = GetTransitionAt(3);
            m_Equip = GetTransitionAt(4);
            m_Consumables = GetTransitionAt(5);
            m_OverToDown = GetTransitionAt(6);
            m_DownToOver = GetTransitionAt(7);
            m_DownToUp = GetTransitionAt(8);
            m_Use = GetTransitionAt(9);
            m_Back = GetTransitionAt(10);
        }
        /// <summary>
        /// Both shortcuts resolve global objects on every access instead of caching them.
        /// </summary>
        public UI_C_EquipMessage UIEquipMessage => UICenter.View_Battle_Main.m_C_EquipMessage;
        public Pelrero.Gameplay.Battle Battle => Main.Battle;

        // 自定义添加
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            //必须进行重置,否则可能存在引用残留
            Reset();

            // Clearing before adding leaves one handler from this method on each of these events,
            // even if construction runs again on the same object.
            onAddedToStage.Clear();
            onAddedToStage.Add(() =>
            {
                m_Back.Play();
            });

            onRightClick.Clear();
            onRightClick.Add(() =>
            {
                // On success plays the gear sound and pops this button's details message; on
                // failure it only plays the unavailable sound.
                if (Battle.Equipment_TryUseInventoryEquip(m_equipment))
                {
                    UICenter.PlaySE("OnRightClickGear");
                    UICenter.View_Battle_Main.EquipmentMessage_Pop(this);
                }
                else
                {
                    UICenter.PlaySE("OnUnavailableClick");
                }
            });
            onClick.Clear();
            onClick.Add(() =>
            {
                // Left click does nothing unless Upgrade_Enable is true; Upgrade only opens a
                // confirmation, and money is spent later in its confirm handler.
                if (m_equipment.Upgrade_Enable)
                {
                    Upgrade();
                    UICenter.PlaySE("OnClickGear");
                }
            });

            // Popping on removal keeps the details panel from staying tied to a slot that is no
            // longer shown.
            onRemovedFromStage.Add(() =>
            {
                UICenter.View_Battle_Main.EquipmentMessage_Pop(this);
            });
        }

        //全局直接访问属性,将在ResetAttribute中被序列化重置
        [ResetAttribute]
        Pelrero.EquipmentSystem.Equipment m_equipment;

        /// <summary>
        /// Runs from SetEquipment after the equipment is stored, because DragInit reads m_equipment
        /// to decide whether the icon can be dragged.
        /// </summary>
        public void Init()
        {
            onRollOver.Add(RollOver_ShowMessage);
            onRollOut.Add(RollOut_HideMessage);

            DragInit();
        }

        void DragInit()
        {
            // Only equipment whose Setting.CanUse is false gets a draggable icon; usable items go
            // through right-click use.
            if (m_equipment != null && !m_equipment.Setting.CanUse)
            {
                m_Loader_Equip.draggable = true;
                m_Loader_Equip.onDragStart.Add((context) =>
                {
                    // PreventDefault stops FairyGUI dragging the loader itself, so DragDropManager
                    // shows a separate agent carrying the icon URL with the equipment as payload;
                    // context.data is the touch id.
                    context.PreventDefault();

                    DragDropManager.inst.StartDrag(null, m_Loader_Equip.url, m_equipment, (int)context.data);
                    // The agent is drawn at half size, and its move and end handlers are attached
                    // for this drag and removed in OnDragMove_HideToEquip.
                    DragDropManager.inst.dragAgent.scale = new Vector2(0.5f, 0.5f);
                    DragDropManager.inst.dragAgent.onDragMove.Add(OnDragMove_ShowToEquip);
                    DragDropManager.inst.dragAgent.onDragEnd.Add(OnDragMove_HideToEquip);

                    // The slot icon is hidden while the agent is dragged and shown again when the
                    // drag ends.
                    m_Loader_Equip.visible = false;
                });
            }
            onDrop.Add((context) =>
            {
                // A drop here succeeds only for equipment that is in a turret, moving it back into
                // the inventory; inventory items and non-equipment payloads play the unavailable
                // sound.
                if (context.data is Pelrero.EquipmentSystem.Equipment)
                {
                    var equip = context.data as Pelrero.EquipmentSystem.Equipment;
                    if (equip.InTurret)
                    {
                        if (Battle.Equipment_TryMoveFromTurretToInventory(equip))
                        {
                            UICenter.PlaySE("OnRightClickGear");
                        }
                        else
                        {
                            UICenter.PlaySE("OnUnavailableClick");
                        }
                    }
                    else
                    {
                        UICenter.PlaySE("OnUnavailableClick");
                    }
                }
                else
                {
                    UICenter.PlaySE("OnUnavailableClick");
                }
            });
        }

        void RollOver_ShowMessage()
        {
            // Stops the pending out-animation, registers the equipment through OldEquipment_Add,
            // then pushes a details message keyed by this button at level 1; roll-out, removal or
            // successful use pops it.
            m_OverToUp.Stop();
            Battle.OldEquipment_Add(m_equipment);
            UICenter.View_Battle_Main.EquipmentMessage_Push(this, m_equipment, 1);
        }
        void RollOut_HideMessage()
        {
            m_UpToOver.Stop();
            UICenter.View_Battle_Main.EquipmentMessage_Pop(this);
        }

        /// <summary>
        /// Init runs before the null check, so a null equipment still gets handlers but keeps the
        /// loader's previous icon URL.
        /// </summary>
        public void SetEquipment(Pelrero.EquipmentSystem.Equipment equipment)
        {
            m_equipment = equipment;
            Init();
            if (equipment == null) return;
            var setting = equipment.Setting;
            SetTexture(setting.Icon);
        }
        public void SetTexture(Texture2D texture)
        {
            m_Loader_Equip.url = Pelrero.ResourceManager.Inst.GetTextureUrl(texture);
        }
        public void Reset()//必须进行重置,否则可能存在引用残留
        {
            ResetUtility.Reset(this);
        }

        void Upgrade()
        {
            //升级确认
            var m_Window_tip = UICenter.View_Battle_Main.m_C_Window_Tip;
            // The shared tip window gets one-based levels: with EffectLevel 0, level shows 1 and
            // nextlevel shows 2.
            m_Window_tip.SetMessageContent("ConfirmUpgradeGear");
            m_Window_tip.m_Text_Target
                .SetVar("level", (m_equipment.EffectLevel + 1).ToString())
                .SetVar("nextlevel", (m_equipment.EffectLevel + 2).ToString())
                .SetVar("cost", m_equipment.Upgrade_Cost.ToString())
                .FlushVars();
            // The tip window is shared by all slots, so both button click lists are cleared first;
            // otherwise a confirm would also run handlers left by an earlier slot.
            m_Window_tip.m_Btn_Confirm.onClick.Clear();
            m_Window_tip.m_Btn_Confirm.onClick.Add(() =>
            {
                // TryUpgradeWithMoney decides whether the upgrade goes through; the window closes
                // only on success and stays open after a failed attempt.
                if (m_equipment.TryUpgradeWithMoney())
                {
                    UICenter.PlaySE("OnMessageBoxConfirm");
                    m_Window_tip.Hide();
                }
                else
                {
                    UICenter.PlaySE("OnUnavailableClick");
                    Debug.Log("没钱！");
                }
            }); 
            
            m_Window_tip.m_Btn_Cancel.onClick.Clear();
            m_Window_tip.m_Btn_Cancel.onClick.Add(() =>
            {
                UICenter.PlaySE("OnMessageBoxCancel");
                m_Window_tip.Hide();
            });

            m_Window_tip.Show();
        }

        void OnDragMove_ShowToEquip()
        {
            // Runs on each drag move: when a construct with a turret is hovered and the
            // turret-equipment state is not active, that turret is added to the equipment view and
            // the view is repositioned.
            if (Battle.StageConstructLogic.HoverConstruct?.Turret != null&&!Battle.UIFSMLogic.FSM.S_TurretEquipment.IsActive)
            {
                var turret = Battle.StageConstructLogic.HoverConstruct.Turret;
                UICenter.View_Battle_Main.TurretEquipment_Add(turret);
                UICenter.View_Battle_Main.TurretEquipment_UpdateUIPosition();
            }
        }
        void OnDragMove_HideToEquip()
        {
            // The icon is restored first so it reappears whether or not the move succeeds.
            m_Loader_Equip.visible = true;

            if (Battle.StageConstructLogic.HoverConstruct?.Turret != null&&!Battle.UIFSMLogic.FSM.S_TurretEquipment.IsActive)
            {
                var turret = Battle.StageConstructLogic.HoverConstruct.Turret;
                // Uses the same hover condition as the move handler; releasing elsewhere leaves
                // the item in the inventory with no sound.
                if (Battle.Equipment_TryMoveFromInventoryToTurret(m_equipment, turret))
                {
                    UICenter.PlaySE("OnRightClickGear");
                }
                else
                {
                    UICenter.PlaySE("OnUnavailableClick");
                }
            }
            // Detaching both handlers stops them from piling up on the shared drag agent across
            // later drags.
            DragDropManager.inst.dragAgent.onDragMove.Remove(OnDragMove_ShowToEquip);
            DragDropManager.inst.dragAgent.onDragEnd.Remove(OnDragMove_HideToEquip);
        }
    }
}
