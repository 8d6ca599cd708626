/*
 * Drives the battle screen's UI as a hierarchical state machine. OnConstruct builds a tree under
 * Root with Menu, Message, TopMenu, TurretEquipment, Config and Shop branches, and each state's
 * script shows its panel on enter and hides it on exit. Nearly all routing lives in
 * SS_Root.OnSignal, which turns string signals from the Signals class into enter and exit calls,
 * with several Click signals toggling a panel by checking IsActive. Scripts reach the game and the
 * view through the static Battle and UIMain shortcuts, so Main.Battle and
 * UICenter.View_Battle_Main must be set before any state is entered or updated.
 */
using System;
using FairyGUI;
using Utility;
using Utility.FSMSystem;
using Utility.GeneralObject;
using Utility.TreeModel;
using Utility.UpdaterSystem;
using PelreroBattleUI;
using Pelrero.Gameplay;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// Holds one FSMState handle per panel. The handles are filled in OnConstruct, and the nested
    /// scripts read them through FSM to test IsActive and to pick enter and exit targets.
    /// </summary>
    public class BattleUIFSM : FSM
    {
        /// <summary>
        /// Expression-bodied, so each access reads Main.Battle and UICenter.View_Battle_Main as
        /// they are at that moment rather than a cached value.
        /// </summary>
        public static Battle Battle => Main.Battle;
        public static UI_View_BattleMainUI UIMain => UICenter.View_Battle_Main;

        public FSMState S_Menu         { get; set; }
        public FSMState S_Menu_Merge   { get; set; }
        public FSMState S_Menu_Building{ get; set; }
        public FSMState S_Menu_Equip   { get; set; }
        public FSMState S_Menu_Lottery { get; set; }
        public FSMState S_Menu_Rank    { get; set; }
        public FSMState S_Menu_Delete  { get; set; }
        public FSMState S_Menu_Shop    { get; set; }
        public FSMState S_Message      { get; set; }
        public FSMState S_Message_Building{ get; set; }
        public FSMState S_Message_Equip{ get; set; }
        public FSMState S_TopMenu      { get; set; }
        public FSMState S_TopMenu_Enemy{ get; set; }
        public FSMState S_TopMenu_Recipe{ get; set; }
        public FSMState S_TopMenu_Overview{ get; set; }
        public FSMState S_Shop         { get; set; }
        public FSMState S_TurretEquipment{ get; set; }
        public FSMState S_SelectPlugin { get; set; }
        public FSMState S_Config{ get; set; }

        /// <summary>
        /// Builds the state tree once. The strings passed to AddChild name the children, and the
        /// assignment inside each call stores the handle that SS_Root later uses. Menu_Delete and
        /// Shop are plain states without a script, so entering or leaving them runs no UI code of
        /// their own.
        /// </summary>
        protected override void OnConstruct()
        {
            base.OnConstruct();

            // Root gets SS_Root, which shows the main view on enter and handles the signals for
            // the whole tree.
            FSMUtility.AddScripts<BattleUIFSM.SS_Root>( Root );

            // Menu children are opened one at a time by SS_Root, which runs ExitSubStates on
            // S_Menu before EnterTo.
            Root.AddChild( "Menu", S_Menu = NewStateWithScript<SS_Menu>() );
                S_Menu.AddChild( "Menu_Merge", S_Menu_Merge = NewStateWithScript<BattleUIFSM.SS_Menu_Merge>() );
                S_Menu.AddChild( "Menu_Building", S_Menu_Building = NewStateWithScript<BattleUIFSM.SS_Menu_Building>() );
                S_Menu.AddChild( "Menu_Equip", S_Menu_Equip = NewStateWithScript<BattleUIFSM.SS_Menu_Equip>() );
                S_Menu.AddChild( "Menu_Lottery", S_Menu_Lottery = NewStateWithScript<BattleUIFSM.SS_Menu_Lottery>() );
                S_Menu.AddChild( "Menu_Rank", S_Menu_Rank = NewStateWithScript<BattleUIFSM.SS_Menu_Rank>() );
                S_Menu.AddChild( "Menu_Shop", S_Menu_Shop = NewStateWithScript<BattleUIFSM.SS_Menu_Shop>() );
                S_Menu.AddChild( "Menu_Delete", S_Menu_Delete = NewState() );

            Root.AddChild( "Message", S_Message = NewStateWithScript<BattleUIFSM.SS_Message>() );
                S_Message.AddChild( "Message_Building", S_Message_Building = NewStateWithScript<BattleUIFSM.SS_Message_Building>() );
                S_Message.AddChild( "Message_Equip", S_Message_Equip = NewStateWithScript<BattleUIFSM.SS_Message_Equip>() );

            // TopMenu tabs close each other through ExitSubStates on S_TopMenu, but they do not
            // touch the Menu branch.
            Root.AddChild( "TopMenu", S_TopMenu = NewStateWithScript<SS_TopMenu>() );
                S_TopMenu.AddChild( "TopMenu_Enemy", S_TopMenu_Enemy = NewStateWithScript<BattleUIFSM.SS_TopMenu_Enemy>() );
                S_TopMenu.AddChild( "TopMenu_Recipe", S_TopMenu_Recipe = NewStateWithScript<BattleUIFSM.SS_TopMenu_Recipe>() );
                S_TopMenu.AddChild( "TopMenu_Overview", S_TopMenu_Overview = NewStateWithScript<BattleUIFSM.SS_TopMenu_Overview>() );

            // TurretEquipment, Config and Shop hang directly off Root, beside the Menu branch
            // rather than inside it, so the menu's ExitSubStates calls do not close them.
            Root.AddChild( "TurretEquipment", S_TurretEquipment = NewStateWithScript<BattleUIFSM.SS_TurretEquipment>() );

            Root.AddChild( "Config", S_Config = NewStateWithScript<BattleUIFSM.SS_Config>() );

            Root.AddChild( "Shop", S_Shop = NewState() );
        }

        /// <summary>
        /// Creates a fresh state, attaches a script of type T, and returns the state, so the caller
        /// can store and parent it in one expression.
        /// </summary>
        private FSMState NewStateWithScript<T>()where T:FSMStateScript
        {
            return FSMUtility.AddScripts<T>(NewState());
        }

        /// <summary>
        /// Script of the root state. It ties the main battle view's visibility and per-update
        /// refresh to the root, and it turns every UI signal into entering or exiting the right
        /// substate.
        /// </summary>
        public class SS_Root : FSMStateScript<BattleUIFSM>
        {

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);
                // A battle loaded from a save keeps its camera where it is; only a fresh battle
                // moves the camera home before the view is shown.
                if( !( BattleUIFSM.Battle.isLoadFromSave ) )
    {
        BattleUIFSM.Battle.gameCamera.MoveToHome();
    }
    BattleUIFSM.UIMain.Show();
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
            BattleUIFSM.UIMain.Hide();
    BattleUIFSM.UIMain.Reset();
            }

            public override void OnUpdate( UpdateContext context )
    {
        base.OnUpdate(context);
        // Refreshes the main battle view on every update the root state receives, whichever child
        // panel is open.
        BattleUIFSM.UIMain.UpdateUI();
    }
    /*
     * ---------------------------------------------------------
	 * 	Menu
	 * ---------------------------------------------------------
     */
    public override void OnSignal( FSMSignalContext context )
    {
        // Every case except ExitMenu breaks to the return after the switch. Signals with no case
        // here are passed to the base script.
        switch ( context.Signal )
        {
            case BattleUIFSM.Signals.ExitMenu:
                // ExitMenu closes the menu branch and clears the selected construct when either
                // one is present; only when neither is does it toggle Config instead. Example:
                // with no menu open and nothing selected, the first ExitMenu opens Config. A
                // second one reaches the else branch again and, since S_Config is now active,
                // closes it.
                if (this.FSM.S_Menu.IsActive || BattleUIFSM.Battle.StageConstructLogic.SelectedConstruct != null)
                {
                    FSMUtility.Exit(this.FSM.S_Menu);
                    BattleUIFSM.Battle.StageConstructLogic.SelectedConstruct = null;
                }
                else
                {
                    FSM.SendSignal(Signals.ClickMenu_Config);
                }
                return;
            case BattleUIFSM.Signals.ShowMenu_Merge:
                // Show signals first exit every child under S_Menu, so the newly entered menu
                // panel does not stay open beside another one.
                FSMUtility.ExitSubStates( this.FSM.S_Menu );
                FSMUtility.EnterTo( this.State, this.FSM.S_Menu_Merge );
                break;
            case BattleUIFSM.Signals.HideMenu_Merge:
                FSMUtility.Exit( this.FSM.S_Menu_Merge );
                break;
            case BattleUIFSM.Signals.ClickMenu_Building:
                // The Click signals for Building and Equip change no state themselves. They
                // re-send the matching Show or Hide signal depending on whether the panel is open,
                // so both paths run the same cases below.
                this.FSM.SendSignal(
                    this.FSM.S_Menu_Building.IsActive ? BattleUIFSM.Signals.HideMenu_Building : BattleUIFSM.Signals.ShowMenu_Building );
                break;
            case BattleUIFSM.Signals.ShowMenu_Building:
                FSMUtility.ExitSubStates( this.FSM.S_Menu );
                FSMUtility.EnterTo( this.State, this.FSM.S_Menu_Building );
                break;
            case BattleUIFSM.Signals.HideMenu_Building:
                // Exits only the Building child, whereas the Lottery, Rank and Shop toggles exit
                // the whole S_Menu when clicked a second time.
                FSMUtility.Exit( this.FSM.S_Menu_Building );
                break;
            case BattleUIFSM.Signals.ClickMenu_Equip:
                this.FSM.SendSignal( this.FSM.S_Menu_Equip.IsActive ? BattleUIFSM.Signals.HideMenu_Equip : BattleUIFSM.Signals.ShowMenu_Equip );
                break;
            case BattleUIFSM.Signals.ShowMenu_Equip:
                FSMUtility.ExitSubStates( this.FSM.S_Menu );
                FSMUtility.EnterTo( this.State, this.FSM.S_Menu_Equip );
                break;
            case BattleUIFSM.Signals.HideMenu_Equip:
                FSMUtility.Exit( this.FSM.S_Menu_Equip );
                break;
            case BattleUIFSM.Signals.ClickMenu_Lottery:
                // Toggle: clicking the open Lottery panel exits the whole menu branch; otherwise
                // the other menu children are closed and Lottery is entered. Rank and Shop below
                // follow the same pattern.
                if( this.FSM.S_Menu_Lottery.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_Menu );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_Menu );
                    FSMUtility.EnterTo( this.State, this.FSM.S_Menu_Lottery );
                }

                break;
            case Signals.HideMenu_Lottery:
                FSMUtility.Exit( this.FSM.S_Menu_Lottery );
                break;
            case BattleUIFSM.Signals.ClickMenu_Rank:
                if( this.FSM.S_Menu_Rank.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_Menu );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_Menu );
                    FSMUtility.EnterTo( this.State, this.FSM.S_Menu_Rank );
                }

                break;
            case BattleUIFSM.Signals.ClickMenu_Delete:
                if( this.FSM.S_Menu_Delete.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_Menu_Delete );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_Menu_Delete );
                    FSMUtility.EnterTo( this.State, this.FSM.S_Menu_Delete );
                    // Entering Delete also forwards the literal signal Click_Construct_Remove to
                    // the battle's logic FSM. Leaving Delete sends nothing there.
                    BattleUIFSM.Battle.FSMLogic.SendSignal( "Click_Construct_Remove" );
                }

                break;
            case BattleUIFSM.Signals.ClickMenu_Shop:
                if( this.FSM.S_Menu_Shop.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_Menu );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_Menu );
                    FSMUtility.EnterTo( this.State, this.FSM.S_Menu_Shop );
                }

                break;

            /*
             * ---------------------------------------------------------
             * 	TopMenu
             * ---------------------------------------------------------
             */
            case BattleUIFSM.Signals.ClickTopMenu_Enemy:
                // TopMenu tabs toggle like the menu ones. Clicking the open tab exits the whole
                // TopMenu branch, and SS_TopMenu.OnExit then hides the top panel.
                if( this.FSM.S_TopMenu_Enemy.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_TopMenu );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_TopMenu );
                    FSMUtility.EnterTo( this.State, this.FSM.S_TopMenu_Enemy );
                }

                break;
            case BattleUIFSM.Signals.ClickTopMenu_Recipe:
                if( this.FSM.S_TopMenu_Recipe.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_TopMenu );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_TopMenu );
                    FSMUtility.EnterTo( this.State, this.FSM.S_TopMenu_Recipe );
                }

                break;
            case BattleUIFSM.Signals.ClickTopMenu_Overview:
                if( this.FSM.S_TopMenu_Overview.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_TopMenu );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_TopMenu );
                    FSMUtility.EnterTo( this.State, this.FSM.S_TopMenu_Overview );
                }

                break;

            // Shop 
            case BattleUIFSM.Signals.Click_Shop:
                // Shop is a scriptless state, so this toggle only changes which states are active
                // and calls no UI code here.
                if( this.FSM.S_Shop.IsActive )
                {
                    FSMUtility.Exit( this.FSM.S_Shop );
                }
                else
                {
                    FSMUtility.ExitSubStates( this.FSM.S_Shop );
                    FSMUtility.EnterTo( this.State, this.FSM.S_Shop );
                }

                break;

            /*
             * ---------------------------------------------------------
             * 	Message
             * ---------------------------------------------------------
             */
            case BattleUIFSM.Signals.ShowMessage_Equip:
                // Messages are entered without first exiting the other message. Each message
                // script exits itself on its own Hide signal.
                FSMUtility.EnterTo( this.State, this.FSM.S_Message_Equip );
                break;
            case BattleUIFSM.Signals.ShowMessage_Building:
                FSMUtility.EnterTo( this.State, this.FSM.S_Message_Building );
                break;

            /*
             * ---------------------------------------------------------
             * 	TurretEquipment
             * ---------------------------------------------------------
             */
            case BattleUIFSM.Signals.Click_TurretEquipment:
                // TurretEquipment and Config are closed through FSMUtility.ExitState with the FSM
                // passed in, rather than through Exit, and they are entered without clearing any
                // other state.
                if( this.FSM.S_TurretEquipment.IsActive )
                {
                    FSMUtility.ExitState( this.FSM, this.FSM.S_TurretEquipment );
                }
                else
                {
                    FSMUtility.EnterTo( this.State, this.FSM.S_TurretEquipment );
                }

                break;

            /*
             * ---------------------------------------------------------
             * 	Option_Config
             * ---------------------------------------------------------
             */
            case Signals.ClickMenu_Config:
                if( this.FSM.S_Config.IsActive )
                {
                    FSMUtility.ExitState( this.FSM, this.FSM.S_Config );
                }
                else
                {
                    FSMUtility.EnterTo( this.State, this.FSM.S_Config );
                }

                break;
            default:
                base.OnSignal( context );
                break;
        }
        return;
    }
    }

    /// <summary>
    /// Empty script: the Menu parent adds no UI of its own, and its children show and hide their
    /// own panels.
    /// </summary>
    public class SS_Menu : FSMStateScript<BattleUIFSM>
    {
    }

    public class SS_Menu_Merge : FSMStateScript<BattleUIFSM>
    {
        /// <summary>
        /// Opens the craft view and highlights the Recipe taskbar button, the same button
        /// SS_TopMenu_Recipe highlights.
        /// </summary>
        public override void OnEnter( FSMTransitionContext context )
        {
            UICenter.View_Battle_Main.ShowCraft();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Recipe.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Recipe.selected = true;
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            UICenter.View_Battle_Main.HideCraft();
        }
    }

    public class SS_Menu_Building : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            // Plays the button's over-to-selected transition and marks it selected before showing
            // the list, so the taskbar matches the open panel. The other menu and top-menu scripts
            // do the same with their own buttons.
            BattleUIFSM.UIMain.m_C_TaskBar.m_Btn_Building.m_OverToSelectedOver.Play();
            BattleUIFSM.UIMain.m_C_TaskBar.m_Btn_Building.selected = true;
            BattleUIFSM.UIMain.ShowBuildingList();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.HideBuildingList();
        }

        public override void OnSignal( FSMSignalContext context )
        {
            switch ( context.Signal )
            {
	            // Exits this state on HideMenu_Building, the same signal SS_Root answers by
	            // exiting S_Menu_Building.
	            case Signals.HideMenu_Building:
                    FSMUtility.Exit(this.State);
                    break;
                default:
                    base.OnSignal( context );
                    break;
            }
        }
    }

    public class SS_Menu_Equip : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Equip.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Equip.selected = true;
            BattleUIFSM.UIMain.ShowEquipmentList();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.HideEquipmentList();
        }
    }

    public class SS_Menu_Lottery : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Card.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Card.selected = true;
            BattleUIFSM.UIMain.Lottery_Show();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.Lottery_Hide();
        }

        /// <summary>
        /// Refreshes the lottery UI on each update, but only while this panel is open.
        /// </summary>
        public override void OnUpdate( UpdateContext context )
        {
            base.OnUpdate( context );
            BattleUIFSM.UIMain.Lottery_UpdateUI();
        }
    }

    public class SS_Menu_Rank : FSMStateScript<BattleUIFSM>
    {
        /// <summary>
        /// Counts updates on this script instance, and the rank UI is not refreshed until five have
        /// passed. Trace: updates one to five raise counter from 0 to 5 with no refresh, and from
        /// the sixth update on UpdateUI runs every time. Neither OnEnter nor OnExit resets it.
        /// </summary>
        int counter = 0;

        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Rank.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Rank.selected = true;
            BattleUIFSM.UIMain.ShowRank();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.HideRank();
        }

        public override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);
            if(counter >= 5)
            {
                BattleUIFSM.UIMain.m_C_Rank.UpdateUI();
            }
            else
            {
                counter++;
            }
        }
    }

    public class SS_Menu_Shop : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Shop.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Shop.selected = true;
            BattleUIFSM.UIMain.ShowShop();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.HideShop();
        }

        public override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);
            // Refreshes the shop view on each update while this menu tab is open.
            BattleUIFSM.UIMain.UpdateUIShop();
        }
    }

    /// <summary>
    /// Empty parent for the message states; each child manages its own panel.
    /// </summary>
    public class SS_Message : FSMStateScript<BattleUIFSM>
    {
    }

    public class SS_Message_Building : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            // Unlike the other scripts here, this one shows its panel before calling base.OnEnter.
            BattleUIFSM.UIMain.BuildingMessage_Show();
            base.OnEnter( context );
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.BuildingMessage_Hide();
        }

        public override void OnSignal( FSMSignalContext context )
        {
            switch ( context.Signal )
            {
                // SS_Root has no case for HideMessage_Building, so this script is what closes the
                // building message.
                case Signals.HideMessage_Building:
                    FSMUtility.Exit(this.State);
                    break;
                default:
                    base.OnSignal( context );
                    break;
            }
        }
    }

    public class SS_Message_Equip : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            BattleUIFSM.UIMain.ShowMessageEquip();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.HideMessageEquip();
        }

        public override void OnSignal( FSMSignalContext context )
        {
            switch ( context.Signal )
            {
	            // SS_Root has no case for HideMessage_Equip either, so this script closes the
	            // equipment message itself.
	            case Signals.HideMessage_Equip:
                    FSMUtility.Exit(this.State);
                    break;
                default:
                    base.OnSignal( context );
                    break;
            }
        }
    }

    public class SS_TopMenu : FSMStateScript<BattleUIFSM>
    {
        /// <summary>
        /// Hides the shared top panel when the TopMenu parent is left. The child scripts hide only
        /// their own content.
        /// </summary>
        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.TopPanel_Hide();
        }
    }

    public class SS_TopMenu_Enemy : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Monster.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Monster.selected = true;
            BattleUIFSM.UIMain.OverviewMonster_Show();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            UnityEngine.Debug.Log( "Exit Enemy" );
            BattleUIFSM.UIMain.OverviewMonster_Hide();
        }
    }

    public class SS_TopMenu_Recipe : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Recipe.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Recipe.selected = true;
            BattleUIFSM.UIMain.ShowRecipe();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.HideRecipe();
        }
    }

    public class SS_TopMenu_Overview : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Overview.m_OverToSelectedOver.Play();
            UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Overview.selected = true;
            BattleUIFSM.UIMain.ShowOverview();
            // The three lists on the overview's fragment panel are refreshed on every entry, so
            // they show the data as it is when the tab opens.
            PelreroBattleUI.UI_C_FragmentPanel panel = BattleUIFSM.UIMain.m_C_TopPanel.m_C_Overview.m_C_Fragment;
            panel.UpdateUIEquipList();
            panel.UpdateUILevelList();
            panel.UpdateUISystemPluginList();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.HideOverview();
        }
    }

    public class SS_TurretEquipment : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            BattleUIFSM.UIMain.TurretEquipment_Show();
            // The tower HUD stays hidden while the equipment panel is shown, and OnExit restores
            // it.
            BattleUIFSM.UIMain.TowerHUD_Hide();

            // Repositions the panel on each E_LaterUpdate event while the state is active. OnExit
            // removes the same method group, and without that removal the handler would keep
            // running after the state closes.
            BattleUIFSM.Battle.E_LaterUpdate += this.UpdateTurretEquipmentUIPosition;
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.TurretEquipment_Hide();
            BattleUIFSM.UIMain.TowerHUD_Show();

            BattleUIFSM.Battle.E_LaterUpdate -= this.UpdateTurretEquipmentUIPosition;
        }

        /// <summary>
        /// Matches the E_LaterUpdate handler signature; sender and args are ignored.
        /// </summary>
        private void UpdateTurretEquipmentUIPosition( object sender, EventArgs args )
        {
            BattleUIFSM.UIMain.TurretEquipment_UpdateUIPosition();
        }
    }

    public class SS_Config : FSMStateScript<BattleUIFSM>
    {
        public override void OnEnter( FSMTransitionContext context )
        {
            base.OnEnter( context );
            BattleUIFSM.UIMain.Config_Show();
        }

        public override void OnExit( FSMTransitionContext context )
        {
            base.OnExit( context );
            BattleUIFSM.UIMain.Config_Hide();
        }
    }

    /// <summary>
    /// Signal names as string constants, each value equal to its field name. SS_Root and the child
    /// scripts match context.Signal against them in their switch statements.
    /// </summary>
    public static class Signals
    {
        //MainMenu
        public const string ExitMenu = "ExitMenu";

        public const string ShowMenu_Merge = "ShowMenu_Merge";

        public const string HideMenu_Merge = "HideMenu_Merge";

        public const string ClickMenu_Building = "ClickMenu_Building";

        public const string ShowMenu_Building = "ShowMenu_Building";

        public const string HideMenu_Building = "HideMenu_Building";

        public const string ClickMenu_Equip = "ClickMenu_Equip";

        public const string ShowMenu_Equip = "ShowMenu_Equip";

        public const string HideMenu_Equip = "HideMenu_Equip";

        public const string ClickMenu_Lottery = "ClickMenu_Lottery";

        public const string HideMenu_Lottery = "HideMenu_Lottery";

        public const string ClickMenu_Rank = "ClickMenu_Rank";

        public const string ClickMenu_Delete = "ClickMenu_Delete";

        public const string ClickMenu_Shop = "ClickMenu_Shop";

        // TopMenu
        public const string ClickTopMenu_Enemy = "ClickTopMenu_Enemy";

        public const string ClickTopMenu_Recipe = "ClickTopMenu_Recipe";

        public const string ClickTopMenu_Overview = "ClickTopMenu_Overview";

        //Shop
        public const string Click_Shop = "Click_Shop";
        public const string Hide_Shop = "Hide_Shop";


        // Message
        public const string ShowMessage_Building = "ShowMessage_Building";

        public const string HideMessage_Building = "HideMessage_Building";

        public const string ShowMessage_Equip = "ShowMessage_Equip";

        public const string HideMessage_Equip = "HideMessage_Equip";

        // TurretEquipment
        public const string Click_TurretEquipment = "Click_TurretEquipment";

        //Endless
        public const string MsgBox_EnterEndless_Show = "MsgBox_EnterEndless_Show";
        public const string MsgBox_EnterEndless_Hide = "MsgBox_EnterEndless_Hide";

        //Config
        public const string ClickMenu_Config = "ClickMenu_Config";
    }
}
}
