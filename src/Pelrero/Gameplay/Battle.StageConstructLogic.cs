/*
 * Handles construct selection, hovering and placement during a battle. A change of selection moves
 * the selected state, the range-indicator registration and the info panel from the old construct
 * to the new one, and choosing a selected construct again while its panel is open closes the
 * panel. Placement keeps one PlacingConstruct that follows the mouse at the lowest placeable level
 * from the current level. It is placed through ConstructLogic and then chained to the next
 * inventory item with the same key. The Battle state machine is told through SendFSMSignal when
 * placing starts and finishes.
 */
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.StatusSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.PoolSystem;
using Utility.Random;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using Pelrero.GridSystem;
using Pelrero.MonsterSystem;
using Utility.GameSystem.SaveSystem;

namespace Pelrero.Gameplay
{
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        public partial class C_StageConstructLogic : BaseComponent
        {
            /// <summary>
            /// Either construct may be null; the property patterns below then skip the matching
            /// block.
            /// </summary>
            private void OnSelectedConstructChange(Construct oldConstruct, Construct newConstruct)
            {
                UICenter.View_Battle_Main.m_C_BuildingMessage.Hide();

                var rangeIndicator = Battle.RangeIndicator;

                // 取消原炮塔选中状态
                if (oldConstruct is { Setting: { IsTurret: true } })
                {
                    oldConstruct.OnCancelSelect();
                    rangeIndicator.UnregisterRangeItem(oldConstruct);

                    // When the same construct is chosen again while its panel is shown, the panel
                    // is hidden and the method returns before the blocks that select the new
                    // construct, so a second click deselects; with the panel hidden, it is
                    // selected again.
                    if (oldConstruct == newConstruct && UICenter.View_Battle_Main.m_C_TowerMessage.visible)
                    {
                        UICenter.View_Battle_Main.TowerMessage_Hide();
                        return;
                    }
                    else
                    {
                        UICenter.View_Battle_Main.TowerMessage_Hide();
                    }
                }

                // 取消原建筑选中状态
                if (oldConstruct is { Setting: { IsMapObject: true } })
                {
                    oldConstruct.OnCancelSelect();
                    rangeIndicator.UnregisterRangeItem(oldConstruct);

                    // Same toggle rule as for turrets, using the construct panel.
                    if (oldConstruct == newConstruct && UICenter.View_Battle_Main.m_C_ConstructMessage.visible)
                    {
                        UICenter.View_Battle_Main.ConstructMessage_Hide();
                        return;
                    }
                    else
                    {
                        UICenter.View_Battle_Main.ConstructMessage_Hide();
                    }
                }

                // 新炮塔选中状态
                if (newConstruct is { Setting: { IsTurret: true } })
                {
                    newConstruct.OnSelect();
                    rangeIndicator.RegisterRangeItem(newConstruct);
                    UICenter.View_Battle_Main.TowerMessage_Show();
                    UICenter.View_Battle_Main.TowerMessage_SetTurret(newConstruct.Turret);
                }

                // 新建筑选中状态
                if (newConstruct is { Setting: { IsMapObject: true } })
                {
                    newConstruct.OnSelect();
                    rangeIndicator.RegisterRangeItem(newConstruct);
                    UICenter.View_Battle_Main.ConstructMessage_Show();
                    UICenter.View_Battle_Main.ConstructMessage_Set(newConstruct);
                }
            }

            protected override void OnUpdate(Utility.UpdaterSystem.UpdateContext context)
            {
                // HoverConstruct is cleared by OnRemoveConstruct when that construct is removed,
                // so a removed construct gets no more hover updates.
                if (HoverConstruct != null)
                {
                    HoverConstruct.OnHoverUpdate();
                }
            }

            /// <summary>
            /// Each call adds one more subscription of both handlers; parent is not used.
            /// </summary>
            public void Init(Transform parent)
            {
                Battle.onConstructUpgrade += OnConstructUpgrade;
                Battle.onConstructDestroy += OnConstructDestroy;
            }

            /// <summary>
            /// 设置正在放置建筑，将会跟随鼠标进行移动并且放置
            /// 传入null则表示取消放置行为
            /// </summary>
            public void SetPlacingConstruct(Construct construct)
            {
                // Setting the same construct again, including null over null, does nothing, so no
                // FSM signal is sent twice.
                if (PlacingConstruct == construct)
                {
                    return;
                }

                if (PlacingConstruct != null)
                {
                    // The old construct is unregistered even if it is not a turret. It is hidden
                    // only if it never reached the grid, and it returns to the building layer
                    // either way.
                    Battle.RangeIndicator.UnregisterRangeItem(PlacingConstruct);
                    if (!PlacingConstruct.IsOnGrid)
                    {
                        PlacingConstruct.UObj_SetActive(false);
                    }
                    PlacingConstruct.Layer_SetBuilding();
                }

                if (construct != null)
                {
                    if (construct.Setting.IsTurret)
                    {
                        Battle.RangeIndicator.RegisterRangeItem(construct);
                    }
                    // A construct that cannot rotate always gets the default Rotation4 and ignores
                    // the battle's current rotation.
                    construct.Rotate = construct.Setting.CanRotate ? Battle.Rotate : new Rotation4();
                    construct.Layer_SetIndicator();
                }

                // Assigned before the FSM signal, so anything that signal triggers reads the new
                // PlacingConstruct.
                PlacingConstruct = construct;

                if (construct != null)
                {
                    // A continuous construct that holds no items yet gets its own signal; any
                    // other construct, including a continuous one that has items, gets the normal
                    // one.
                    if (construct.Setting.IsContinuousConstruct && construct.Items.Count == 0)
                    {
                        Battle.SendFSMSignal("SelectContinuousConstruct");
                    }
                    else
                    {
                        Battle.SendFSMSignal("SelectNormalConstruct");
                    }

                    construct.UObj_Update();
                }
            }

            public void OnMouseMove()
            {
                // While the right mouse button is in any state other than None, the construct
                // stays where it is.
                if (PlacingConstruct == null || MouseClickManager.Inst.MouseRightBtnState != MouseClickManager.MouseRightBtnStates.None)
                {
                    return;
                }
                var coord = Battle.gameCamera.GetMouseCoord();
                PlacingConstruct.SetCenterCoord(coord);
                MoveToFirstPlaceableLevel();
                // Shown only after it has been positioned, so it appears at the mouse rather than
                // at its previous spot.
                PlacingConstruct.UObj_SetActive(true);
            }

            public void OnRotate(Rotation4 rotate)
            {
                if (PlacingConstruct != null && PlacingConstruct.Setting.CanRotate)
                {
                    PlacingConstruct.Rotate = rotate;
                }
            }

            public void OnCancel()
            {
                SetPlacingConstruct(null);
                Battle.SendFSMSignal("FinishPlace");
            }

            public void MoveToFirstPlaceableLevel()
            {
                if (PlacingConstruct == null)
                {
                    return;
                }
                var coord = PlacingConstruct.Coord;
                // z is reset to the current level each time, so the map's adjustment starts from
                // that level rather than from wherever the last move left it.
                coord.z = Battle.CurrentLevel;
                PlacingConstruct.Coord = coord;

                Battle.ConstructLogic.Map.SetLowestPlaceableCoord(PlacingConstruct);
            }

            public bool TryPlaceConstruct(bool checkInventory = true)
            {
                if (PlacingConstruct == null)
                {
                    return false;
                }

                if (!Battle.ConstructLogic.CanPlaceConstruct(PlacingConstruct))
                {
                    // On failure, the first result from BuildableTest is shown as the tip, and
                    // nothing is removed or placed.
                    var test = Battle.ConstructLogic.BuildableTest(PlacingConstruct);
                    var firstTest = Battle.ConstructLogic.GetFirstBuildableResult(test);
                    UICenter.View_Battle_Main.Placetip_Show(firstTest);
                    return false;
                }

                if (checkInventory)
                {
                    // With checkInventory false, the construct is placed without touching the
                    // inventory and stays the placing construct, with no FSM signal.
                    Battle.ConstructLogic.Inventory.Remove(PlacingConstruct);
                }
                Battle.ConstructLogic.PlaceConstruct(PlacingConstruct, true, true);
                if (checkInventory)
                {
                    // The key is read from the construct just placed. Example: if two more with
                    // that key remain in the inventory, one of them becomes the next placing
                    // construct; if none remain, placing is cancelled and FinishPlace is sent.
                    string placingName = PlacingConstruct.GetKey();
                    int residueNumber = Battle.ConstructLogic.Inventory.GetItemCount(placingName);
                    if (residueNumber > 0)
                    {
                        SetPlacingConstruct(Battle.ConstructLogic.Inventory.GetOneByKey(placingName));
                    }
                    else
                    {
                        SetPlacingConstruct(null);
                        Battle.SendFSMSignal("FinishPlace");
                    }
                }

                return true;
            }

            /// <summary>
            /// Only references equal to the removed construct are cleared, so other selection or
            /// hover targets survive.
            /// </summary>
            public void OnRemoveConstruct(Construct construct)
            {
                if (SelectedConstruct == construct)
                {
                    SelectedConstruct = null;
                }
                if (HoverConstruct == construct)
                {
                    HoverConstruct = null;
                }
            }

            /// <summary>
            /// Each call replaces the hover target with whatever the map returns for coord.
            /// </summary>
            public void UpdateOnHover(CubicGridCoord coord)
            {
                var construct = Battle.ConstructLogic.Map.GetConstruct(coord);
                HoverConstruct = construct;
            }
        }
    }
}
