/*
 * Shows one equipment slot of a turret and lets the player move equipment by hovering,
 * right-clicking and dragging. SetTurret and SetEquipment store the slot's turret and its content.
 * Show wires the hover tooltip, the right-click removal and the drag handlers, and Hide clears the
 * slot and its tooltip. A drag started on the icon carries the equipment as its payload: a drop on
 * a hovered turret is handled when the drag ends, and equipment dropped onto this slot is handled
 * by onDrop. The isDrag flag, set by a drop, picks which gain animation PlayAnim_AddEquip plays
 * next.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage_Equip_Item : GComponent
    {
        public Controller m_State;
        public UI_C_TowerMessage_Equip_Item_BackGround m_n31;
        public GImage m_n26;
        public GImage m_n27;
        public GGraph m_n28;
        public GGraph m_n29;
        public GGraph m_n32;
        public GGraph m_n33;
        public GLoader m_Loader_Equip;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_Can;
        public Transition m_Cant;
        public Transition m_Get_0;
        public Transition m_Get_1;
        public Transition m_Demount;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhm2nb12s";

        /// <summary>
        /// The explicit cast throws if the package creates an object of another class for this
        /// component name.
        /// </summary>
        public static UI_C_TowerMessage_Equip_Item CreateInstance()
        {
            return (UI_C_TowerMessage_Equip_Item)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage_Equip_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n31 = (UI_C_TowerMessage_Equip_Item_BackGround)GetChildAt(0);
            m_n26 = (GImage)GetChildAt(1);
            m_n27 = (GImage)GetChildAt(2);
            m_n28 = (GGraph)GetChildAt(3);
            m_n29 = (GGraph)GetChildAt(4);
            m_n32 = (GGraph)GetChildAt(5);
            m_n33 = (GGraph)GetChildAt(6);
            m_Loader_Equip = (GLoader)GetChildAt(7);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_Can = GetTransitionAt(2);
            m_Cant = GetTransitionAt(3);
            m_Get_0 = GetTransitionAt(4);
            m_Get_1 = GetTransitionAt(5);
            m_Demount = GetTransitionAt(6);
            m_Show = GetTransitionAt(7);
            m_Hide = GetTransitionAt(8);
        }

        /// <summary>
        /// The turret this slot belongs to. onDrop uses it as the move target and to reject
        /// equipment already mounted on it.
        /// </summary>
        private Pelrero.TurretSystem.Turret m_Turret;

        private Pelrero.Gameplay.Battle Battle => Main.Battle;
        /// <summary>
        /// Set by onDrop and cleared by PlayAnim_AddEquip, so it only affects the first animation
        /// played after a drop.
        /// </summary>
        private bool isDrag;
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Clearing before adding keeps a single handler even if construction runs this hook
            // again.
            onAddedToStage.Clear();
            onAddedToStage.Add(() =>
            {
                m_Show.Play();
                // Stop with setToComplete true jumps each transition to its final frame without
                // calling callbacks, so the slot appears in its shown and gained state at once
                // when added to the stage.
                m_Show.Stop(true, false);

                m_Get_0.Play();
                m_Get_0.Stop(true, false);
            });
        }

        /// <summary>
        /// The equipment in this slot, or null for an empty slot. The hover, right-click and drag
        /// handlers all read it when they fire, not when they are wired.
        /// </summary>
        private Pelrero.EquipmentSystem.Equipment m_equipment;
        public void Show()
        {
            // Each event is cleared before its handler is added, so pooled items that are shown
            // again do not stack duplicate tooltip, removal or drag handlers.
            onRollOver.Clear();
            onRollOver.Add(() =>
            {
                UICenter.View_Battle_Main.EquipmentMessage_Push(this, m_equipment, 1);
            });
            onRollOut.Clear();
            onRollOut.Add(() =>
            {
                UICenter.View_Battle_Main.EquipmentMessage_Pop(this);
            });
            onRightClick.Clear();
            onRightClick.Add(() =>
            {
                Battle.Equipment_TryMoveFromTurretToInventory(m_equipment);
            });
            onRemovedFromStage.Clear();
            onRemovedFromStage.Add(() =>
            {
                // Popping on removal matters because ReloadEquipments returns items to a pool;
                // without it, a tooltip pushed by a hovered slot could stay open after the slot
                // leaves the stage.
                UICenter.View_Battle_Main.EquipmentMessage_Pop(this);
            });
            DragInit();
        }

        public void Hide()
        {
            visible = false;
            UICenter.View_Battle_Main.EquipmentMessage_Pop(this);
            // Clearing the equipment also resets the icon, so a pooled item reused later does not
            // show the previous gear.
            SetEquipment(null);
        }
        public void SetTurret(Pelrero.TurretSystem.Turret turret)
        {
            m_Turret = turret;
        }

        public void SetEquipment(Pelrero.EquipmentSystem.Equipment equipment)
        {
            m_equipment = equipment;
            // A null equipment passes a null texture to SetIcon through the null-conditional,
            // which is how an empty slot is drawn.
            SetIcon(equipment?.Setting.Icon);
        }
        private void SetIcon(Texture2D texture)
        {
            m_Loader_Equip.url = Pelrero.ResourceManager.Inst.GetTextureUrl(texture);
        }

        private void DragInit()
        {
            // Set replaces any earlier drag-start handler, so calling Show again does not start
            // two drags.
            m_Loader_Equip.draggable = true;
            m_Loader_Equip.onDragStart.Set((context) =>
            {
                context.PreventDefault(); //阻止引擎默认的拖动方式

                // The equipment is the drag payload that a target's onDrop reads from
                // context.data, and the icon url becomes the agent's image. context.data carries
                // the touch id here.
                DragDropManager.inst.StartDrag(null, m_Loader_Equip.url, m_equipment, (int)context.data);
                DragDropManager.inst.dragAgent.scale = new Vector2(0.5f, 0.5f);

                // OnDragEnd is a local function tied to this drag. It removes itself from the
                // shared drag agent at the end, so later drags started from other slots do not run
                // it.
                DragDropManager.inst.dragAgent.onDragEnd.Add(OnDragEnd);
                void OnDragEnd()
                {
                    m_Loader_Equip.visible = true;
                    // The move is tried only when the pointer is over a construct that has a
                    // turret and the turret-equipment UI state is not active.
                    if (Battle.StageConstructLogic.HoverConstruct?.Turret != null &&
                        !Battle.UIFSMLogic.FSM.S_TurretEquipment.IsActive)
                    {
                        var turret = Battle.StageConstructLogic.HoverConstruct.Turret;
                        if (Battle.Equipment_TryMoveFromTurretToTurret(m_equipment, turret))
                        {
                            UICenter.PlaySE("OnRightClickGear");
                        }
                        else
                        {
                            UICenter.PlaySE("OnUnavailableClick");
                        }
                    }

                    DragDropManager.inst.dragAgent.onDragEnd.Remove(OnDragEnd);
                }
                // Runs right after the drag starts: the original icon is hidden while the agent
                // carries its copy, and OnDragEnd makes it visible again.
                m_Loader_Equip.visible = false;
            });
            this.onDrop.Set((context) =>
            {
                // Anything that is not equipment, such as a null payload, is refused with the
                // unavailable sound.
                if (!(context.data is Pelrero.EquipmentSystem.Equipment))
                {
                    UICenter.PlaySE("OnUnavailableClick");
                    return;
                }
                UICenter.PlaySE("OnRightClickGear");
                var gear = context.data as Pelrero.EquipmentSystem.Equipment;
                // Set before the move is tried, whatever its result, so the next PlayAnim_AddEquip
                // plays m_Get_0.
                isDrag = true;
                // Three cases: gear on another turret is moved turret to turret; gear in the
                // inventory is mounted; gear already on this turret matches neither branch, so
                // nothing moves.
                if (gear.InTurret && gear.Turret != m_Turret)
                {
                    if (Battle.Equipment_TryMoveFromTurretToTurret(
                            gear,
                            m_Turret))
                    {
                        UICenter.PlaySE("OnRightClickGear");
                    }
                    else
                    {
                        UICenter.PlaySE("OnUnavailableClick");
                    }
                }
                else if (gear.InInventory)
                {
                    // Mounting from the inventory also needs the battle state to be inactive and
                    // the turret to accept the gear. The checks short-circuit in order, so no move
                    // is tried when the battle is running.
                    if (!Battle.FSMLogic.FSM.S_Battle.IsActive &&
                        m_Turret.Equipment_CanAdd(gear) &&
                        Battle.Equipment_TryMoveFromInventoryToTurret(gear, m_Turret))
                    {
                        UICenter.PlaySE("OnRightClickGear");
                    }
                    else
                    {
                        UICenter.PlaySE("OnUnavailableClick");
                    }
                }
            });
        }

        /// <summary>
        /// A drop picks m_Get_0 and any other add picks m_Get_1. The callback is handed to
        /// whichever transition plays.
        /// </summary>
        public void PlayAnim_AddEquip(PlayCompleteCallback callback = null)
        {
            if (isDrag)
            {
                m_Get_0.Play(callback);
            }
            else
            {
                m_Get_1.Play(callback);
            }
            // The reset makes the drop flag one-shot; a later add that does not come from a drop
            // falls back to m_Get_1.
            isDrag = false;
        }
    }
}
