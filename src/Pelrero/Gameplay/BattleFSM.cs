/*
 * Drives one battle level as a hierarchical state machine. Root holds a Level state and a
 * LevelSummary state, and Level runs WavePrepare, Construct (with five placement and tool
 * children), Battle and NextWavePrepare for each wave. Input and game events arrive as string
 * signals from Signals, and each nested state script reacts in OnSignal by calling the shared
 * Battle object, UI views in UICenter and FSMUtility transitions. Placement, hover, selection and
 * wave progress are kept on Main.Battle rather than in the states. Each wave goes from WavePrepare
 * to Construct to Battle to NextWavePrepare, which either saves and loops back or sends
 * Level_Finish to reach the summary.
 */
using FairyGUI;
using System;
using System.Linq;
using UnityEngine;
using Pelrero.ConstructSystem;
using Utility.FSMSystem;
using Utility.UpdaterSystem;
using static Pelrero.Gameplay.BattleFSM;
using Pelrero.EquipmentSystem;
using Utility.PoolSystem;
using Utility;
using Utility.GridSystem;
using Utility.GeneralObject;
using FSMSystem = Utility.FSMSystem;

namespace Pelrero.Gameplay
{
    public class BattleFSM : FSMSystem.FSM
    {
        /// <summary>
        /// Shorthand for Main.Battle, used by the nested scripts and by UpdateSelectedConstruct.
        /// Code below that writes Main.Battle reaches the same instance.
        /// </summary>
        static Battle Battle => Main.Battle;

        /// <summary>
        /// Handles to each state, filled in OnConstruct; scripts use them as transition targets and
        /// for IsActive checks.
        /// </summary>
        public FSMState S_Level { get; set; }
        /// <summary>
        /// Holds the state named "WavePrepare" (script SS_WavePrepare). It is Root's default entry
        /// and the target each time a new wave begins.
        /// </summary>
        public FSMState S_SelectPlugin { get; set; }
        public FSMState S_Construct { get; set; }
        public FSMState S_Battle { get; set; }
        public FSMState S_NextWavePrepare { get; set; }
        public FSMState S_LevelSummary { get; set; }
        public FSMState S_Construct_PlaceNormal { get; set; }
        public FSMState S_Construct_PlaceContinuous { get; set; }
        public FSMState S_Construct_DragRailPlatform { get; set; }
        public FSMState S_Construct_ItemUse { get; set; }
        public FSMState S_Construct_Remove { get; set; }

        /// <summary>
        /// Builds the tree once. Root gets SS_Root, then Level with its wave-cycle children and the
        /// five Construct children nested inside Construct, and LevelSummary as Level's sibling.
        /// Each assignment inside an AddChild call stores the new state in its property as the tree
        /// is built.
        /// </summary>
        protected override void OnConstruct()
        {
            FSMSystem.FSMUtility.AddScripts<SS_Root>(Root);

            Root.AddChild("Level", S_Level = NewStateWithScript<SS_Level>(p =>
            {
                p.AddChild("WavePrepare", S_SelectPlugin = NewStateWithScript<SS_WavePrepare>(null));
                p.AddChild("Construct", S_Construct = NewStateWithScript<SS_Construct>(b =>
                {
                    b.AddChild("Construct_PlaceNormal", S_Construct_PlaceNormal = NewStateWithScript<SS_Construct_PlaceNormal>(null));
                    b.AddChild("Construct_PlaceContinuous", S_Construct_PlaceContinuous = NewStateWithScript<SS_Construct_PlaceContinuous>(null));
                    b.AddChild("Construct_DragRailPlatform", S_Construct_DragRailPlatform = NewStateWithScript<SS_Construct_DragRailPlatform>(null));
                    // Only this child is wrapped by Set_OnTasksEnd_Exit; SS_Construct adds the
                    // item-use task to it right before moving into it.
                    b.AddChild("Construct_ItemUse", S_Construct_ItemUse = FSMSystem.FSMUtility.Set_OnTasksEnd_Exit(NewStateWithScript<SS_Construct_ItemUse>(null)));
                    b.AddChild("Construct_Remove", S_Construct_Remove = NewStateWithScript<SS_Construct_Remove>(null));
                }));
                p.AddChild("Battle", S_Battle = NewStateWithScript<SS_Battle>(null));
                p.AddChild("NextWavePrepare", S_NextWavePrepare = NewStateWithScript<SS_NextWavePrepare>(null));
            }));

            Root.AddChild("LevelSummary", S_LevelSummary = NewStateWithScript<SS_LevelSummary>(null));
        }

        /// <summary>
        /// Script on the root state: keeps the UI state machine running while this FSM is entered
        /// and routes the jump to the level summary.
        /// </summary>
        public class SS_Root : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                Battle.UIFSMLogic.Start();

                // A caller may pass an FSMState as the transition parameter to start inside that
                // child. Any other parameter, including null, starts the level at WavePrepare.
                if (context.Param is FSMState childEntry)
                {
                    FSMSystem.FSMUtility.MoveTo(State, childEntry);
                }
                else
                {
                    FSMSystem.FSMUtility.MoveTo(State, FSM.S_SelectPlugin);
                }
            }

            public override void OnExit(FSMTransitionContext context)
            {
                Battle.UIFSMLogic.Stop();
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    // Level is exited first so its OnExit (Battle.OnStageLevel_Exit) runs before
                    // the summary state is entered.
                    case Signals.Enter_LevelSummary:
                        FSMSystem.FSMUtility.Exit(FSM.S_Level);
                        FSMSystem.FSMUtility.MoveTo(State, FSM.S_LevelSummary);
                        break;

                    default:
                        base.OnSignal(context);
                        break;
                }
            }
        }

        /// <summary>
        /// Script for the Level state, which stays active across every wave. Its enter and exit
        /// bracket the whole level on the Battle object, and it handles selection, quitting and
        /// finishing in any wave phase.
        /// </summary>
        public class SS_Level : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                Battle.OnStageLevel_Enter();
            }

            public override void OnExit(FSMTransitionContext context)
            {
                Battle.OnStageLevel_Exit();
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.MouseDown:
                        {
                            // The signal parameter must be a CubicGridCoord; the cast throws
                            // otherwise.
                            UpdateSelectedConstruct((CubicGridCoord)context.Param);
                        }
                        break;

                    // Right click always clears the selection, while a left click on an empty cell
                    // leaves it untouched (see UpdateSelectedConstruct).
                    case Signals.MouseRightDown:
                        {
                            Battle.TrySetSelectedConstruct(null);
                        }
                        break;

                    case Signals.Level_ToNextWavePrepare:
                        {
                            // Guarded so a repeat signal while NextWavePrepare is already active
                            // does not exit and re-enter it, which would run its wave-finishing
                            // OnEnter again.
                            if (!FSM.S_NextWavePrepare.IsActive)
                            {
                                FSMSystem.FSMUtility.ExitSubStates(State);
                                FSMSystem.FSMUtility.EnterTo(State, FSM.S_NextWavePrepare);
                            }
                        }
                        break;

                    // Quitting exits the whole FSM without calling OnLevel_End or deleting the
                    // saved battle, unlike give up and finish below.
                    case Signals.Level_Quit:
                        FSMSystem.FSMUtility.ExitFSM(FSM);
                        break;

                    // Give up and finish share one path: end the level on Battle, delete the saved
                    // battle, then show the summary. SS_NextWavePrepare reaches this path through
                    // FinishLevel.
                    case Signals.Level_GiveUp:
                    case Signals.Level_Finish:
                        Battle.OnLevel_End();
                        SaveManager.DeleteBattle();
                        FSMSystem.FSMUtility.MoveTo(State, FSM.S_LevelSummary);
                        break;
                }
            }

            public override void OnUpdate(UpdateContext context)
            {
                // Adds each update's Time.deltaTime to the play-time statistic, so time in every
                // Level child (construct, battle and prepare phases) is counted.
                Main.Game.Statistic_Add("Battle_Sum_PlayTime", Time.deltaTime);
            }
        }

        /// <summary>
        /// Selects the construct at a clicked cell. Clicks are ignored while a construct is being
        /// placed, and a click on an empty cell keeps the current selection.
        /// </summary>
        static void UpdateSelectedConstruct(CubicGridCoord coord)
        {
            if (Battle.StageConstructLogic.PlacingConstruct is not null)
            {
                return;
            }

            Construct c = Battle.ConstructLogic.Map.GetConstruct(coord);
            if (c is not null)
            {
                Debug.Log("Click construct: " + c.Setting.ShowName);

                Battle.TrySetSelectedConstruct(c);
            }
        }

        /// <summary>
        /// Creates a state, attaches script T, then runs the optional callback so child states can
        /// be added to it. This lets OnConstruct nest AddChild calls in the same shape as the tree.
        /// </summary>
        FSMState NewStateWithScript<T>(Action<FSMState> constructor) where T : FSMSystem.FSMStateScript
        {
            var s = FSMSystem.FSMUtility.AddScripts<T>(NewState());
            constructor?.Invoke(s);
            return s;
        }

        /// <summary>
        /// Opens each wave: starts the wave, plays the aerial-unit warning and picks music. Once
        /// the warning animation is no longer playing, it shows plugin selection and moves to
        /// Construct.
        /// </summary>
        public class SS_WavePrepare : FSMStateScript<BattleFSM>
        {
            [Reset]
            bool m_playingAnim;

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);

                Battle.OnWaveStart();

                // The start hook raises m_playingAnim and the end hook clears it; OnUpdate polls
                // the flag to wait for the animation.
                UICenter.View_Battle_Main.AerialUnitWarning_Display(
                    callbackStart: new TransitionHook(() => { m_playingAnim = true; }),
                    callbackEnd: new TransitionHook(() => { m_playingAnim = false; }));

                {
                    // Music switches at a wave threshold: wave 17 plays Battle_0 and wave 18 plays
                    // Battle_1. This runs on each WavePrepare entry, so the list is chosen per
                    // wave.
                    if (Battle.StageBattleLogic.WaveNumber <= 17)
                    {
                        Main.SwitchMusicList("Battle_0");
                    }
                    else
                    {
                        Main.SwitchMusicList("Battle_1");
                    }
                }
            }

            public override void OnUpdate(UpdateContext context)
            {
                base.OnUpdate(context);

                // While the flag is true the state just waits. The first update after it clears
                // shows plugins and leaves, so this branch runs once per entry.
                if (!m_playingAnim)
                {
                    SelectPlugin_Show();

                    FSMSystem.FSMUtility.MoveTo(State, FSM.S_Construct);
                }
            }

            /// <summary>
            /// Shows the plugin picker only when the plugin system is enabled and at least one
            /// plugin is available for the current wave. Otherwise nothing is shown and the wave
            /// goes on to construction.
            /// </summary>
            void SelectPlugin_Show()
            {
                // Pooled list from Buffers; the using declaration disposes it when the method
                // ends, after the UI calls below.
                using var pluginSettings = Buffers.SpawnList<SystemPluginSetting>();
                Battle.SystemPluginLogic.CollectCurrentWaveAvaliablePlugins(pluginSettings);

                if (Battle.PluginSystem_Enable && !pluginSettings.IsEmpty())
                {
                    // Marks the wave as needing a plugin choice and drops any construct selection
                    // before the picker opens.
                    Battle.StageBattleLogic.Wave_SetRequireSelectPlugin();
                    Battle.StageConstructLogic.SelectedConstruct = null;

                    if (Battle.UIFSM.S_Menu.IsActive || Battle.StageConstructLogic.SelectedConstruct is not null)
                    {
                        Main.Battle.UIFSMLogic.SendSignal(BattleUIFSM.Signals.ExitMenu);
                    }

                    UICenter.View_Battle_Main.SelectPlugin_SetPlugins(pluginSettings);
                    UICenter.View_Battle_Main.SelectPlugin_Show();
                }
            }
        }

        /// <summary>
        /// Build phase between WavePrepare and Battle. It owns five children; each Select or Click
        /// handler exits any active child before moving to the new one, so only one runs at a time.
        /// </summary>
        public class SS_Construct : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                Main.Battle.OnStageConstructStart();

                // Music variant "General" here pairs with "Battle" set in SS_Battle, so the
                // variant follows the phase.
                Main.SwitchVariant("General");
            }

            public override void OnExit(FSMTransitionContext context)
            {
                Main.Battle.OnStageConstructEnd();
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.StartWave:
                        // The wave starts only when StageBattleLogic allows it. Otherwise the
                        // start warning and an unavailable-click sound play and the state stays in
                        // Construct.
                        if (Battle.StageBattleLogic.CanEnterBattleStage())
                        {
                            FSMSystem.FSMUtility.MoveTo(State, FSM.S_Battle);
                            UICenter.PlaySE("OnClickTaskBar");
                        }
                        else
                        {
                            UICenter.View_Battle_Main.StartWarning_Show();
                            UICenter.PlaySE("OnUnavailableClick");
                        }

                        break;

                    case Signals.MouseMove:
                        {
                            CubicGridCoord coord = (CubicGridCoord)context.Param;
                            Construct constructOnMouse = Main.Battle.ConstructLogic.Map.GetConstruct(coord);
                            // When the pointer is over UI or the right button is in a long press,
                            // hover keeps its previous value instead of taking the construct under
                            // the cursor (or null).
                            if (Stage.isTouchOnUI == true || SingletonBehaviour<MouseClickManager>.Inst.MouseRightBtnState == MouseClickManager.MouseRightBtnStates.RightButton_LongPress)
                            {
                                break;
                            }

                            Battle.StageConstructLogic.HoverConstruct = constructOnMouse;
                        }
                        break;

                    case Signals.MouseRightDown:
                        {
                            CubicGridCoord coord = (CubicGridCoord)context.Param;
                            Debug.Log(string.Format("MouseRightDown: {0}", coord));

                            Battle.C_StageConstructLogic stageLogic = Battle.StageConstructLogic;
                            // Right click cancels an in-progress placement first; only with
                            // nothing being placed does it try to remove the construct at the
                            // clicked cell.
                            if (stageLogic.PlacingConstruct is not null)
                            {
                                stageLogic.OnCancel();
                                break;
                            }

                            Battle.ConstructLogic.Map_TryRemoveConstruct(coord, true, true);
                        }
                        break;

                    case Signals.SelectNormalConstruct:
                        // Re-selecting while already in this child does nothing, so the placement
                        // state is not torn down and rebuilt.
                        if (!FSM.S_Construct_PlaceNormal.IsActive)
                        {
                            FSMSystem.FSMUtility.ExitSubStates(State);
                            FSMSystem.FSMUtility.MoveTo(State, FSM.S_Construct_PlaceNormal);
                        }
                        break;

                    case Signals.SelectContinuousConstruct:
                        if (!FSM.S_Construct_PlaceContinuous.IsActive)
                        {
                            FSMSystem.FSMUtility.ExitSubStates(State);
                            FSMSystem.FSMUtility.MoveTo(State, FSM.S_Construct_PlaceContinuous);
                        }
                        break;

                    // The parameter must be the Equipment being used. An ItemUseContext is taken
                    // from the pool and bound to the equipment, and the equipment's Item_OnUse
                    // event runs. The context's task is then queued on the ItemUse state before
                    // entering it.
                    case Signals.StartItemUse:
                        if (!FSM.S_Construct_ItemUse.IsActive)
                        {
                            FSMSystem.FSMUtility.ExitSubStates(State);

                            var equipment = (Equipment)context.Param;
                            var itemUseContext = SimplePools.Spawn<ItemUseContext>();
                            itemUseContext.Init(equipment);
                            equipment.SetItemUseContext(itemUseContext);

                            var eventContext = equipment.LocalEvent("Item_OnUse");
                            eventContext.Execute();

                            var task = itemUseContext.GetTask_ItemUse();
                            // When the task stops, the context is detached from the equipment
                            // before it goes back to the pool, so the equipment does not keep a
                            // context that may be handed out again.
                            task.E_OnStop.Add(() =>
                            {
                                equipment.RemoveItemUseContext();
                                SimplePools.Despawn(itemUseContext);
                            });
                            FSM.S_Construct_ItemUse.AddTask(task);
                            FSMSystem.FSMUtility.MoveTo(State, FSM.S_Construct_ItemUse);
                        }
                        break;

                    case Signals.Click_Construct_Remove:
                        // Works as a toggle: a second click leaves remove mode; otherwise any
                        // active child is exited and remove mode begins.
                        if (FSM.S_Construct_Remove.IsActive)
                        {
                            FSMSystem.FSMUtility.Exit(FSM.S_Construct_Remove);
                        }
                        else
                        {
                            FSMSystem.FSMUtility.ExitSubStates(State);
                            FSMSystem.FSMUtility.MoveTo(State, FSM.S_Construct_Remove);
                        }

                        break;

                    case Signals.Rotate:
                        {
                            // A construct being placed takes priority over the hovered one. For
                            // the placing construct, rotation increments Battle.Rotate and reruns
                            // OnMouseMove to refresh the preview. A hovered construct is rotated
                            // on the grid only when both CanRotate and CanRotateOnGrid are true.
                            Construct c = Battle.StageConstructLogic.PlacingConstruct;
                            if (c is not null)
                            {
                                if (c.Setting.CanRotate == false)
                                {
                                    // These returns leave OnSignal rather than only the switch;
                                    // nothing follows the switch, so the effect is the same.
                                    return;
                                }
                                Battle.Rotate++;
                                Battle.StageConstructLogic.OnMouseMove();
                                return;
                            }

                            Construct hoverConstruct = Battle.StageConstructLogic.HoverConstruct;
                            if (hoverConstruct is not null)
                            {
                                ConstructSetting setting = hoverConstruct.Setting;
                                if (setting.CanRotate == false || setting.CanRotateOnGrid == false)
                                {
                                    return;
                                }
                                Battle.ConstructLogic.TryRotate(Battle.StageConstructLogic.HoverConstruct);
                                return;
                            }
                        }
                        break;

                    case Signals.RemoveAllSpawner:
                        Battle.ConstructLogic.RemoveAllSpawnerFromGrid();
                        break;

                    default:
                        break;
                }
            }
            /// <summary>
            /// Moves from Construct into the rail-platform drag child.
            /// </summary>
            void EnterConstruct_DragRailPlatformState(Construct rail, CubicGridCoord dragStartCoord)
            {
                FSMSystem.FSMUtility.MoveTo(State, FSM.S_Construct_DragRailPlatform);
            }
        }

        /// <summary>
        /// Single placement mode: mouse moves update the preview, a left click tries to place, and
        /// right click cancels and leaves. The build-list UI is reset on every exit.
        /// </summary>
        public class SS_Construct_PlaceNormal : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);
                // Disband and Permit are paired across enter and exit, so every exit path restores
                // the message state.
                UICenter.View_Battle_Main.ShowMessage_Disband();
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
                UICenter.View_Battle_Main.ShowMessage_Permit();
                UICenter.View_Battle_Main.m_C_BuildingList.ResetItemUI();
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.MouseMove:
                        Main.Battle.StageConstructLogic.OnMouseMove();
                        break;

                    case Signals.MouseDown:
                        // This does not check whether placement succeeded. The state leaves
                        // through OnUpdate once PlacingConstruct becomes null, or through
                        // FinishPlace.
                        Main.Battle.StageConstructLogic.TryPlaceConstruct(true);
                        break;

                    case Signals.MouseRightDown:
                        Main.Battle.StageConstructLogic.OnCancel();
                        FSMSystem.FSMUtility.ExitState(FSM, State);
                        break;

                    case Signals.FinishPlace:
                        FSMSystem.FSMUtility.ExitState(FSM, State);
                        break;

                    default:
                        base.OnSignal(context);
                        break;
                }
            }

            public override void OnUpdate(UpdateContext context)
            {
                base.OnUpdate(context);

                // Keeps the state from staying active without a construct to place.
                if (Battle.StageConstructLogic.PlacingConstruct is null) // Construct finished out of the state script
                {
                    FSMSystem.FSMUtility.Exit(State);
                }
            }
        }

        /// <summary>
        /// Builds a construct out of repeated items, one click at a time. m_construct is the
        /// placing construct, m_lastFixedItem the most recently fixed item, and m_newItem the item
        /// that follows the mouse.
        /// </summary>
        public class SS_Construct_PlaceContinuous : FSMStateScript<BattleFSM>
        {
            [Reset(ResetTypes.SetNull)]
            Construct m_construct;

            [Reset(ResetTypes.SetNull)]
            ConstructItem m_lastFixedItem;

            [Reset(ResetTypes.SetNull)]
            ConstructItem m_newItem;

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);

                UICenter.View_Battle_Main.ShowMessage_Disband();

                // Expects a construct to be in placement when this state is entered. With no items
                // yet, the first repeat item is added and becomes m_newItem.
                m_construct = Main.Battle.StageConstructLogic.PlacingConstruct;
                if (m_construct.Items.Count == 0)
                {
                    m_newItem = m_construct.Items.AddNew(m_construct.Setting.RepeatItemSetting);
                }
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
                UICenter.View_Battle_Main.ShowMessage_Permit();
                UICenter.View_Battle_Main.m_C_BuildingList.ResetItemUI();

                // A construct that never reached the grid drops its partial items, so the next
                // entry starts from zero and OnEnter adds a fresh first item.
                if (m_construct.IsOnGrid == false)
                {
                    m_construct.Items.Clear();
                }
                m_construct = null;
                m_lastFixedItem = null;
                m_newItem = null;
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.MouseMove:
                        var coord = (CubicGridCoord)context.Param;
                        // Before the first click there is no fixed item to extend from, so the
                        // preview follows the general placing logic.
                        if (m_lastFixedItem is null)
                        {
                            Main.Battle.StageConstructLogic.OnMouseMove();
                            break;
                        }

                        // After that, the new item is positioned next to the last fixed item,
                        // toward the mouse cell. If no position is set, the preview is left
                        // unchanged.
                        if (!Main.Battle.ConstructLogic.ContinuousConstructPlace_SetNearestNewItemPositionToMouseCoord(m_construct, m_lastFixedItem, m_newItem, coord))
                        {
                            break;
                        }
                        m_construct.UObj_Update();
                        m_newItem.SetUObjActive(true);
                        break;

                    case Signals.MouseDown:
                        // A click is ignored if the new item shares a cell with another item of
                        // the same construct or cannot be placed there.
                        if (m_construct.Items.Any(item => item != m_newItem && item.WorldCoord == m_newItem.WorldCoord))
                        {
                            break;
                        }
                        else if (!Main.Battle.ConstructLogic.CanPlaceItem(m_newItem))
                        {
                            break;
                        }

                        // Example with repeatItemLengthMax 3: entry leaves 1 item. The first click
                        // finds 3 <= 1 false and adds a second, the next finds 3 <= 2 false and
                        // adds a third. The third click finds 3 <= 3 true, so the construct is
                        // removed from inventory and placed with 3 items.
                        if (m_construct.Data.repeatItemLengthMax <= m_construct.Items.Count) // reach the max length
                        {
                            Main.Battle.ConstructLogic.Inventory.Remove(m_construct);
                            Main.Battle.ConstructLogic.PlaceConstruct(m_construct, true, true, false);
                            FSMSystem.FSMUtility.Exit(State);
                        }
                        else
                        {
                            m_lastFixedItem = m_newItem;
                            // The next item starts at (-1,-1,-1) and hidden; a later mouse move
                            // positions it and makes it visible.
                            m_newItem = m_construct.Items.AddNew(m_construct.Setting.RepeatItemSetting, (CubicGridCoord)(-1, -1, -1), Rotation4.Identity);
                            m_construct.UObj_Update();
                            m_newItem.SetUObjActive(false);
                        }
                        break;

                    case Signals.MouseRightDown:
                        Main.Battle.StageConstructLogic.OnCancel();
                        // Cancelling clears all items, fixed ones included, before leaving.
                        m_construct.Items.Clear();
                        FSMSystem.FSMUtility.ExitState(FSM, State);
                        break;

                    case Signals.FinishPlace:
                        FSMSystem.FSMUtility.ExitState(FSM, State);
                        break;

                    default:
                        base.OnSignal(context);
                        break;
                }
            }

            public override void OnUpdate(UpdateContext context)
            {
                base.OnUpdate(context);

                if (Main.Battle.StageConstructLogic.PlacingConstruct is null) // Construct finished out of the state script
                {
                    FSMSystem.FSMUtility.Exit(State);
                }
            }
        }

        /// <summary>
        /// Drag mode for rail platforms. It leaves on a MouseUp signal, or in OnUpdate as soon as
        /// the left mouse button is no longer held.
        /// </summary>
        public class SS_Construct_DragRailPlatform : FSMStateScript<BattleFSM>
        {
            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.MouseMove:
                        break;

                    case Signals.MouseUp:
                        ExitToConstructState();
                        break;
                }
            }
            public override void OnUpdate(UpdateContext context)
            {
                // Polling the button catches a release even when no MouseUp signal reaches this
                // state.
                if (Input.GetMouseButton(0) == false)
                {
                    ExitToConstructState();
                }

                base.OnUpdate(context);
            }

            void ExitToConstructState()
            {
                ApplyMove();
                FSMSystem.FSMUtility.ExitState(FSM, FSM.S_Construct_DragRailPlatform);
            }

            void ApplyMove()
            {
            }
        }

        /// <summary>
        /// Item-use mode. It leaves on FinishItemUse, and every signal, that one included, is then
        /// passed on to the base script.
        /// </summary>
        public class SS_Construct_ItemUse : FSMStateScript<BattleFSM>
        {
            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.FinishItemUse:
                        FSMSystem.FSMUtility.ExitState(FSM, FSM.S_Construct_ItemUse);
                        break;
                }

                base.OnSignal(context);
            }
        }

        /// <summary>
        /// Remove mode, mirrored in the UI FSM: entering enters the UI's S_Menu_Delete state and
        /// exiting exits it, so the two stay in step. Each left click tries to remove the construct
        /// at the clicked cell. The mode stays active until Construct_Remove_Exit or another
        /// Click_Construct_Remove.
        /// </summary>
        public class SS_Construct_Remove : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                FSMSystem.FSMUtility.Enter(Battle.UIFSM.S_Menu_Delete);
            }

            public override void OnExit(FSMTransitionContext context)
            {
                FSMSystem.FSMUtility.Exit(Battle.UIFSM.S_Menu_Delete);
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.Construct_Remove_Exit:
                        FSMSystem.FSMUtility.Exit(State);
                        break;

                    case Signals.MouseDown:
                        {
                            CubicGridCoord coord = (CubicGridCoord)context.Param;
                            Battle.ConstructLogic.Map_TryRemoveConstruct(coord, true, true);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Battle phase for one wave. FinishStageBattle exits it, and OnExit then moves on if the
        /// wave has a result. Battle_ToNextWavePrepare moves it straight to NextWavePrepare.
        /// </summary>
        public class SS_Battle : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                // StageBattleLogic is entered before Battle.OnStageBattleStart and the UI. OnExit
                // mirrors this by exiting StageBattleLogic after the wave-end calls.
                Battle.StageBattleLogic.OnBattleStage_Enter();

                Battle.OnStageBattleStart();
                UICenter.View_Battle_Main.OnStageBattleEnter();

                Main.SwitchVariant("Battle");
            }

            public override void OnExit(FSMTransitionContext context)
            {
                // Wave-end work and the move to NextWavePrepare happen only when the current wave
                // has a result; without one, only the stage cleanup below runs.
                if (Battle.StageBattleLogic.Wave_GetCurrentWaveResult() is not null)
                {
                    Battle.OnStageBattleEnd();
                    Battle.OnWaveEnd();
                    FSMSystem.FSMUtility.MoveTo(State, FSM.S_NextWavePrepare);
                }

                Battle.StageBattleLogic.OnBattleStage_Exit();

                // Monster HUDs are cleared on every exit.
                UICenter.View_Battle_Main.m_C_MonsterHudManager.Clear();
                UICenter.View_Battle_Main.OnStageBattleExit();
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.MouseMove:
                        {
                            CubicGridCoord coord = (CubicGridCoord)context.Param;
                            Main.Battle.StageConstructLogic.UpdateOnHover(coord);
                        }
                        break;

                    case Signals.FinishStageBattle:
                        FSMSystem.FSMUtility.Exit(State);
                        break;

                    case Signals.Battle_ToNextWavePrepare:
                        FSMSystem.FSMUtility.MoveTo(State, FSM.S_NextWavePrepare);
                        break;
                }
            }
        }

        /// <summary>
        /// Decides what follows a wave. Core HP at or below zero ends the level at once. Otherwise
        /// the wave is recorded as finished, win is set when all base waves are done, and play goes
        /// on with the next wave, the next endless wave, an endless prompt, or the end.
        /// </summary>
        public class SS_NextWavePrepare : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);

                // Example: with CoreHP_Current 0 the else branch calls FinishLevel, which sends
                // Level_Finish, and SS_Level ends the level and opens the summary. In that case
                // the wave is not marked finished and the win flag is not set here.
                if (Battle.CoreHP_Current > 0)
                {
                    Battle.StageBattleLogic.Wave_FinishCurrent(true);

                    if (Battle.StageBattleLogic.Wave_IsFinishAllBaseWave())
                    {
                        Battle.SetIsWin(true);
                    }
                }
                else
                {
                    FinishLevel();
                    return;
                }

                // Checked in order: a remaining wave, then an endless run already in progress,
                // then the option to start endless, else finish.
                if (Battle.StageBattleLogic.Wave_HasNext())
                {
                    Battle.StageBattleLogic.Wave_MoveNext();
                    MoveToNextWave();

                    return;
                }
                else if (Battle.Data.waveInEndless)
                {
                    PushAndStartNextEndlessWave();
                    return;
                }
                else if (Battle.StageBattleLogic.CanEnterEndless())
                {
                    // The state stays active waiting for the player's answer, which comes back as
                    // NextWavePrepare_EnterEndless or NextWavePrepare_EndLevel.
                    UICenter.View_Battle_Main.MsgBox_EnterEndless_Show();
                }
                else
                {
                    FinishLevel();
                }
            }

            public override void OnSignal(FSMSignalContext context)
            {
                base.OnSignal(context);

                switch (context.Signal)
                {
                    case Signals.NextWavePrepare_EnterEndless:
                        // Endless mode is entered first, then the first endless wave is pushed and
                        // started.
                        Battle.StageBattleLogic.Wave_EnterEndless();
                        PushAndStartNextEndlessWave();
                        break;

                    case Signals.NextWavePrepare_EndLevel:
                        FinishLevel();
                        break;
                }
            }

            /// <summary>
            /// Adds an endless wave and advances to it, then saves and starts WavePrepare like a
            /// normal wave.
            /// </summary>
            void PushAndStartNextEndlessWave()
            {
                Battle.StageBattleLogic.Wave_PushEndlessWave();
                Battle.StageBattleLogic.Wave_MoveNext();
                MoveToNextWave();
            }

            /// <summary>
            /// Sends Level_Finish through the FSM rather than transitioning directly, so SS_Level's
            /// shared finish handling runs: OnLevel_End, deleting the save, and the summary.
            /// </summary>
            void FinishLevel()
            {
                FSM.SendSignal(Signals.Level_Finish);
            }
            /// <summary>
            /// Saves after the wave index has advanced and before WavePrepare starts. SaveBattle
            /// runs before SaveToFile so the file receives the updated battle.
            /// </summary>
            void MoveToNextWave()
            {
                SaveManager.SaveBattle();
                SaveManager.SaveToFile();
                FSMSystem.FSMUtility.MoveTo(State, FSM.S_SelectPlugin);
            }
        }

        /// <summary>
        /// Summary after the level. The main battle view stops taking input, and the tutorial or
        /// normal summary is filled depending on the level.
        /// </summary>
        public class SS_LevelSummary : FSMStateScript<BattleFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);

                UICenter.View_Battle_Main.touchable = false;

                if (Battle.IsTutorialLevel())
                {
                    UICenter.C_TutorialSummary.SetSummary();
                }
                else
                {
                    UICenter.View_BattleSummary.SetSummary();
                }
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);

                UICenter.View_BattleSummary.Hide();
            }

            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    // The FSM is exited before moving to the menu.
                    case Signals.FinishBattle:
                        FSMSystem.FSMUtility.ExitFSM(FSM);
                        Main.Inst.Battle_MoveToMenu();
                        break;

                    default:
                        base.OnSignal(context);
                        break;
                }
            }
        }

        /// <summary>
        /// Signal names. Each constant's value equals its own name through nameof, so any string
        /// with the same text matches the case labels above.
        /// </summary>
        public static class Signals
        {
            public const string StartBattle = nameof(StartBattle);
            public const string StartWave = nameof(StartWave);
            public const string StartConstruct = nameof(StartConstruct);
            public const string ReturnMainMenu = nameof(ReturnMainMenu);
            public const string FinishStageBattle = nameof(FinishStageBattle);
            public const string FinishBattle = nameof(FinishBattle);
            public const string MouseClick = nameof(MouseClick);
            public const string MouseOver = nameof(MouseOver);
            public const string MouseEnter = nameof(MouseEnter);
            public const string MouseExit = nameof(MouseExit);
            public const string MouseDown = nameof(MouseDown);
            public const string MouseUp = nameof(MouseUp);
            public const string MouseRightDown = nameof(MouseRightDown);
            public const string MouseMove = nameof(MouseMove);
            public const string Rotate = nameof(Rotate);
            public const string RemoveAllSpawner = nameof(RemoveAllSpawner);
            public const string SelectNormalConstruct = nameof(SelectNormalConstruct);
            public const string SelectContinuousConstruct = nameof(SelectContinuousConstruct);
            public const string FinishPlace = nameof(FinishPlace);
            public const string StartItemUse = nameof(StartItemUse);
            public const string FinishItemUse = nameof(FinishItemUse);
            public const string Click_Construct_Remove = nameof(Click_Construct_Remove);
            public const string Enter_LevelSummary = nameof(Enter_LevelSummary);
            public const string Battle_ToNextWavePrepare = nameof(Battle_ToNextWavePrepare);
            public const string Level_ToNextWavePrepare = nameof(Level_ToNextWavePrepare);
            public const string Level_Finish = nameof(Level_Finish);
            public const string Level_GiveUp = nameof(Level_GiveUp);
            public const string Level_Quit = nameof(Level_Quit);
            public const string NextWavePrepare_EnterEndless = nameof(NextWavePrepare_EnterEndless);
            public const string NextWavePrepare_EndLevel = nameof(NextWavePrepare_EndLevel);
            public const string Construct_Remove_Exit = nameof(Construct_Remove_Exit);
        }
    }
}
