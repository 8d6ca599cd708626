/*
 * Builds and drives the main battle screen on FairyGUI, wiring the designed child components to
 * the battle's state and events. ConstructFromXML binds every child, controller and transition by
 * index, and Show/Hide subscribe and unsubscribe the battle's roll-over and time-scale events.
 * UpdateUI expects to be called once per frame: it refreshes the HUD pieces while the level state
 * is active and runs a half-second SlowUpdate. Right-side panels share m_rightObjects, a
 * priority-sorted list that lays them out leftward from the task bar. Reset clears the sub-panels
 * and then lets ResetUtility process this view's fields.
 */
using System;
using System.Collections.Generic;
using Utility;
using Utility.FSMSystem;
using Pelrero;
using Pelrero.Gameplay;
using ConstructSystem = Pelrero.ConstructSystem;
using EquipmentSystem = Pelrero.EquipmentSystem;
using TurretSystem = Pelrero.TurretSystem;
using DebugCenter = Pelrero.DebugCenter;

namespace PelreroBattleUI
{
    /// <summary>
    /// Root view of the battle HUD, exposed as one component. Most public methods forward to a
    /// child panel and keep the right-side layout list and the message priority containers
    /// consistent. The fields in the Design region are only valid after ConstructFromXML has run.
    /// </summary>
    public class UI_View_BattleMainUI : FairyGUI.GComponent, IReset
    {
        #region Design
        public FairyGUI.Controller m_State;
        public FairyGUI.Controller m_c1;
        public UI_C_BattleTime m_Text_Time;
        public FairyGUI.GGraph m_n66;
        public UI_C_TowerHUD_Manager m_C_TowerHUD_Manager;
        public UI_C_BuildingList m_C_BuildingList;
        public UI_C_Guide m_C_Guide;
        public UI_C_EquipList m_C_EquipList;
        public UI_C_Rank m_C_Rank;
        public UI_C_Shop m_C_Shop;
        public UI_C_Recipe m_C_Recipe;
        public UI_C_CoreHP_Manager m_C_CoreHP_Manager;
        public UI_C_MonsterHudManager m_C_MonsterHudManager;
        public UI_C_ShortCutTip m_List_KeyCodeTips;
        public UI_C_Supply m_C_Supply;
        public UI_C_Plugin m_C_Plugin_Show;
        public UI_C_MainTitle m_C_Main_Title;
        public UI_C_TopPanel m_C_TopPanel;
        public UI_C_NextWave_Tip m_C_NextWave_Warning;
        public FairyGUI.GList m_C_WarningList;
        public UI_C_TaskBar m_C_TaskBar;
        public UI_C_PlaceTip m_C_PlaceTip;
        public FairyGUI.GGraph m_TaskBar;
        public UI_C_EquipMessage m_C_EquipMessage;
        public UI_C_BuildingMessage m_C_BuildingMessage;
        public UI_C_ConstructMessage m_C_ConstructMessage;
        public UI_C_TowerMessage m_C_TowerMessage;
        public UI_C_Selected_Plugin m_C_Selected_Plugin;
        public UI_C_Tooltip m_C_ToolTip;
        public UI_C_Window_Equipment m_C_Window_Gear;
        public UI_C_Windows_Endless m_n53;
        public UI_C_Window_TheTower m_C_Window_Turret;
        public UI_C_BattleMainUI_Btn_Speed m_Main_Title;
        public UI_C_Window_TowerType m_C_Window_TurretType;
        public UI_C_Window_Tip m_C_Window_Tip;
        public UI_C_BossCG m_C_BossCG;
        public FairyGUI.GLoader m_C_BackGround;
        public UI_C_Config m_C_Config;
        public UI_C_Loading m_n57;
        public UI_View_BattleSummary m_C_BattleSummary;
        public UI_C_FakeCursor m_C_FakeCursor;
        public FairyGUI.Transition m_CloseAll;
        public FairyGUI.Transition m_Init;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Hide;
        public FairyGUI.Transition m_ShowLoading;
        public FairyGUI.Transition m_HideLoading;
        public FairyGUI.Transition m_BuildingToBattle;
        public FairyGUI.Transition m_BattleToBuilding;
        public FairyGUI.Transition m_BuildingToHide;
        public FairyGUI.Transition m_HideToBuilding;
        public FairyGUI.Transition m_BattleToHide;
        public FairyGUI.Transition m_Config_Show;
        public FairyGUI.Transition m_Config_Hide;
        public const string URL = "ui://rkteh6xhushb0";

        /// <summary>
        /// The package and component names must match the designed asset, and the cast only
        /// succeeds when this class is bound as that component's extension type.
        /// </summary>
        public static UI_View_BattleMainUI CreateInstance()
        {
            return (UI_View_BattleMainUI)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "View_BattleMainUI");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Every binding below is positional, so the order of controllers, children and
            // transitions in the designed component must match these indices exactly. Moving a
            // child in the editor shifts the indices and makes these casts throw.
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_c1 = GetControllerAt(1);
            m_Text_Time = (UI_C_BattleTime)GetChildAt(0);
            m_n66 = (FairyGUI.GGraph)GetChildAt(1);
            m_C_TowerHUD_Manager = (UI_C_TowerHUD_Manager)GetChildAt(2);
            m_C_BuildingList = (UI_C_BuildingList)GetChildAt(3);
            m_C_Guide = (UI_C_Guide)GetChildAt(4);
            m_C_EquipList = (UI_C_EquipList)GetChildAt(5);
            m_C_Rank = (UI_C_Rank)GetChildAt(6);
            m_C_Shop = (UI_C_Shop)GetChildAt(7);
            m_C_Recipe = (UI_C_Recipe)GetChildAt(8);
            m_C_CoreHP_Manager = (UI_C_CoreHP_Manager)GetChildAt(9);
            m_C_MonsterHudManager = (UI_C_MonsterHudManager)GetChildAt(10);
            m_List_KeyCodeTips = (UI_C_ShortCutTip)GetChildAt(11);
            m_C_Supply = (UI_C_Supply)GetChildAt(12);
            m_C_Plugin_Show = (UI_C_Plugin)GetChildAt(13);
            m_C_Main_Title = (UI_C_MainTitle)GetChildAt(14);
            m_C_TopPanel = (UI_C_TopPanel)GetChildAt(15);
            m_C_NextWave_Warning = (UI_C_NextWave_Tip)GetChildAt(16);
            m_C_WarningList = (FairyGUI.GList)GetChildAt(17);
            m_C_TaskBar = (UI_C_TaskBar)GetChildAt(18);
            m_C_PlaceTip = (UI_C_PlaceTip)GetChildAt(19);
            m_TaskBar = (FairyGUI.GGraph)GetChildAt(20);
            m_C_EquipMessage = (UI_C_EquipMessage)GetChildAt(21);
            m_C_BuildingMessage = (UI_C_BuildingMessage)GetChildAt(22);
            m_C_ConstructMessage = (UI_C_ConstructMessage)GetChildAt(23);
            m_C_TowerMessage = (UI_C_TowerMessage)GetChildAt(24);
            m_C_Selected_Plugin = (UI_C_Selected_Plugin)GetChildAt(25);
            m_C_ToolTip = (UI_C_Tooltip)GetChildAt(26);
            m_C_Window_Gear = (UI_C_Window_Equipment)GetChildAt(27);
            m_n53 = (UI_C_Windows_Endless)GetChildAt(28);
            m_C_Window_Turret = (UI_C_Window_TheTower)GetChildAt(29);
            m_Main_Title = (UI_C_BattleMainUI_Btn_Speed)GetChildAt(30);
            m_C_Window_TurretType = (UI_C_Window_TowerType)GetChildAt(31);
            m_C_Window_Tip = (UI_C_Window_Tip)GetChildAt(32);
            m_C_BossCG = (UI_C_BossCG)GetChildAt(33);
            m_C_BackGround = (FairyGUI.GLoader)GetChildAt(34);
            m_C_Config = (UI_C_Config)GetChildAt(35);
            m_n57 = (UI_C_Loading)GetChildAt(36);
            m_C_BattleSummary = (UI_View_BattleSummary)GetChildAt(37);
            m_C_FakeCursor = (UI_C_FakeCursor)GetChildAt(38);
            m_CloseAll = GetTransitionAt(0);
            m_Init = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
            m_ShowLoading = GetTransitionAt(4);
            m_HideLoading = GetTransitionAt(5);
            m_BuildingToBattle = GetTransitionAt(6);
            m_BattleToBuilding = GetTransitionAt(7);
            m_BuildingToHide = GetTransitionAt(8);
            m_HideToBuilding = GetTransitionAt(9);
            m_BattleToHide = GetTransitionAt(10);
            m_Config_Show = GetTransitionAt(11);
            m_Config_Hide = GetTransitionAt(12);
        }
        #endregion

        /// <summary>
        /// Ordering keys for RightUI_Add: a higher value sorts earlier in m_rightObjects and so
        /// sits closer to the task bar. With the current values, Craft panels sit nearest the task
        /// bar and Message panels farthest left.
        /// </summary>
        public class RightUIPriorities
        {
            public const int Message = 0;
            public const int Shop = 1;
            public const int Main = 2;
            public const int Craft = 3;
        }

        /// <summary>
        /// Page indices of the m_LuckValueType controller on each loot-level bar item, used by
        /// LootLevel_Init and LootLevel_Update.
        /// </summary>
        private const int Null = 0;
        private const int Next = 1;
        private const int Get = 2;
        private const int HideIcon = 3;

        /// <summary>
        /// Captured in Init and used as the starting offset by RightUI_UpdateAndGetPosition and
        /// RightUI_Bound. Panels laid out before Init would be offset by zero.
        /// </summary>
        private float m_taskBarWidth;
        /// <summary>
        /// Time scale saved by Config_Show and restored by Config_Hide.
        /// </summary>
        private float nowTimeScale;
        /// <summary>
        /// Accumulates unscaled frame time until it reaches 0.5 s, then SlowUpdate runs.
        /// </summary>
        private float m_SlowUpdateCounter;

        /// <summary>
        /// Gate checked by EquipmentMessage_Push, BuildingMessage_Push and
        /// BuildingMessage_SwitchToRecipe. ShowMessage_Disband and ShowMessage_Permit toggle it.
        /// </summary>
        [Reset(true)]
        private bool isMessageAvailable = true;

        /// <summary>
        /// Resolved on every access from a fixed list position; `as` gives null if the item at that
        /// position is of another type.
        /// </summary>
        private UI_C_Config_Base m_Config_Base => (m_C_Config.m_List_Setting.GetChildAt(1) as UI_C_Config_Base);
        private UI_C_Config_Shortcut m_Config_Shortcut => (m_C_Config.m_List_Setting.GetChildAt(2) as UI_C_Config_Shortcut);

        /// <summary>
        /// Read from Main.Battle on every access, so it always refers to whichever battle is
        /// current at that moment.
        /// </summary>
        private Battle Battle => Main.Battle;
        private Utility.Random.IRandomSource Rnd => Utility.Random.SystemRandom.Inst;

        /// <summary>
        /// Kept sorted by descending priority, with no object listed twice; RightUI_Add and
        /// RightUI_Remove are its only writers.
        /// </summary>
        [Reset]
        private List<(FairyGUI.GObject obj, int priority)> m_rightObjects = new();

        /// <summary>
        /// Its first item drives the building message panel through the callback installed in
        /// BuildingMessage_Init. Items are keyed by the object passed to BuildingMessage_Push.
        /// </summary>
        public PriorityDictionary<ConstructSystem.Construct> BuildingMessage_PriorityDictionary { get; } =
            new PriorityDictionary<ConstructSystem.Construct>();

        /// <summary>
        /// Starts true so the first UpdateUI computes the recipe highlights; BuildingMessage
        /// changes set it again.
        /// </summary>
        private bool m_recipePanelDirty = true;

        /// <summary>
        /// One equipment widget per turret, created in TurretEquipment_Add and disposed in
        /// TurretEquipment_Remove.
        /// </summary>
        private Dictionary<TurretSystem.Turret, UIPackage_Main.UI_C_TurretEquipment> m_turretEquipmentUIDict = new();

        // 伤害数字+
        private Queue<IDamageText> m_damageNumbers = new Queue<IDamageText>();


        #region 通用-初始化

        /// <summary>
        /// Starts the whole view and the side panels hidden. They become visible only through Show
        /// and the individual panel Show methods.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            this.visible = false;
            m_C_BuildingList.visible = false;
            m_C_BuildingMessage.visible = false;
            m_C_EquipList.visible = false;
            m_C_EquipMessage.visible = false;
            m_C_Recipe.visible = false;
            m_C_Supply.visible = false;
            m_C_Guide.visible = false;
        }


        /// <summary>
        /// Show and Hide must be paired. Each Show adds the three handlers again, so a second Show
        /// without a Hide would make each handler run twice per event.
        /// </summary>
        public void Show()
        {
            this.visible = true;
            this.touchable = true;

            Init();

            // These subscribe on the battle current at this moment. Hide unsubscribes through the
            // same property, so it only detaches them if that battle is still current.
            Battle.onRollOverConstruct += OnRollOverGridConstruct;
            Battle.onRollOutConstruct += OnRollOutGridConstruct;
            Main.onTimeScaleChange += OnTimeScaleChange;
        }

        public void Hide()
        {
            this.visible = false;

            Battle.onRollOverConstruct -= OnRollOverGridConstruct;
            Battle.onRollOutConstruct -= OnRollOutGridConstruct;
            Main.onTimeScaleChange -= OnTimeScaleChange;
        }


        /// <summary>
        /// Resets the screen to its building-phase state and re-initialises each sub-panel. It runs
        /// from Show, so every handler it installs clears the previous one first to avoid stacking.
        /// </summary>
        public void Init()
        {
            m_State.SetSelectedIndex(0);
            m_Init.Play();
            m_Show.Play();

            m_C_EquipMessage.Init();
            // The task bar width must be captured before any panel is added on the right, because
            // every right-side position is offset by it.
            m_taskBarWidth = m_C_TaskBar.width;

            var btnStart = m_C_TaskBar.m_Btn_Start;
            // Clearing first keeps exactly one click handler after repeated Init calls.
            btnStart.onClick.Clear();
            btnStart.onClick.Add(() =>
            {
                // Main.Battle is read at click time and may be null by then, hence the
                // null-conditional call.
                Main.Battle?.SendFSMSignal("StartWave");
                btnStart.selected = false;
            });

            // Opens the enemy overview in the top menu by default.
            Battle.UIFSMLogic.SendSignal("ClickTopMenu_Enemy");

            BuildingMessage_Init();
            CoreHP_Init();
            SelectPlugin_Init();
            Rank_Init();
            BossShow_Init();
            TopPanel_Init();
            ShortcutTip_SetGeneral();
            EquipmentTsukkomi_Init();
            EndlessQuit_Init();
            Craft_Init();
            // The gain shown is the sum of both sources. For example, a gain of 2 and a wave
            // reward of 1 mark three upcoming bars.
            LootLevel_Init(Battle.LootLevelCurrent, Battle.LootLevel_Max, Battle.LootLevelGain+Battle.LootLevel_WaveReward);
            NewConstructAnimation_Init();
        }

        /// <summary>
        /// Per-frame entry point. Most of the refresh is gated on the level FSM state, while the
        /// tower HUD follows only the inBattle flag.
        /// </summary>
        public void UpdateUI()
        {
            var battle = Main.Battle;

            // Slow Update
            m_SlowUpdateCounter += UnityEngine.Time.unscaledDeltaTime;
            // The counter is reset to zero rather than reduced by 0.5, so leftover time is
            // dropped. With 0.3 s frames, SlowUpdate runs at 0.6 s and the counter then restarts
            // from 0.
            if (m_SlowUpdateCounter >= 0.5f)
            {
                SlowUpdate();
                m_SlowUpdateCounter = 0f;
            }

            // 正常更新
            if (Battle.FSMLogic.FSM.S_Level.IsActive)
            {
                // Everything from here to the end of this block runs only while the S_Level state
                // is active.
                SetWaveNumber(battle.StageBattleLogic.Wave_GetCurrentWaveNumber());
                WaveTimer_Update();
                SetMoney(battle.Money);

                // PeekNext may return null; SetNextEquipImage then shows its fallback image.
                var setting = battle.EquipmentLogic.PeekNext();
                SetNextEquipImage(setting);
                SetSupplyLevel(battle.SupplyLevel);

                EquipmentMessage_UpdateUI();
                BuildingMessage_UpdateUI();
                Lottery_UpdateTaskBarUI();
                RecipePanel_UpdateHighlightIngredients();
                Boss_UpdateUI();

                // 伤害数字控制器
                DamageNumber_Update();

                TowerMessage_UpdateUI();
                ConstructMessage_Update();
                CoreHP_Update();
                OverviewMonster_Update();

                CheckHovelPosition();
                WarningList_Update();
                ShortcutTip_UpdateVisible();

                EquipmentTsukkomi_Update();
                EndlessQuit_Update();

                // The Escape key is polled here, so it only reaches the UI FSM while the level
                // state is active.
                Event_EscKey();

                TurretEquipment_AutoClose();
                UpdateHotkeyEnable();
            }

            // Checked separately from the level state, so the tower HUD keeps updating whenever a
            // battle stage is running.
            if (Battle.StageBattleLogic.inBattle)
            {
                TowerHUD_UpdateUI();
            }
        }
        #endregion

        #region 基础事件
        /// <summary>
        /// Work that does not need per-frame precision: the tower panel's slow refresh and a
        /// rebuild of the loot-level bar, which also re-binds its tooltip handler.
        /// </summary>
        public void SlowUpdate()
        {
            TowerMessage_SlowUpdateUI();
            LootLevel_Update(Battle.LootLevelCurrent, Battle.LootLevel_Max, Battle.LootLevelGain+Battle.LootLevel_WaveReward);
        }

        /// <summary>
        /// Refreshes everything that depends on the upcoming wave. The monster list is only
        /// re-opened when the enemy tab is already the active top menu.
        /// </summary>
        public void OnWaveStart()
        {
            TopPanel_Reload();

            m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster.Monster_Reload();
            m_C_TopPanel.m_C_NextRoundPanel.UpdateUINextBoss();
            m_C_TopPanel.m_C_NextRoundPanel.UpdateUIOwnSystemPluginEffect();
            WarningList_Update();

            if (Battle.UIFSM.S_TopMenu_Enemy.IsActive)
            {
                OverviewMonster_Show();
            }
        }

        /// <summary>
        /// Switches m_State to page 1, which UpdateHotkeyEnable treats as a non-zero page and so
        /// disables hotkeys until OnStageBattleExit returns it to 0.
        /// </summary>
        public void OnStageBattleEnter()
        {
            TowerHUD_Reload();
            TowerHUD_Show();

            MonsterHud_Show();

            m_State.SetSelectedIndex(1);
        }

        public void OnStageBattleExit()
        {
            TowerHUD_Clear();
            TowerHUD_Hide();

            MonsterHud_Hide();

            m_State.SetSelectedIndex(0);
        }

        /// <summary>
        /// Hover information is suppressed while a construct is selected. Only map objects and
        /// turrets produce a message. The construct itself is the key, so OnRollOutGridConstruct
        /// and the destroy handler can pop the same entry.
        /// </summary>
        public void OnRollOverGridConstruct(ConstructSystem.Construct construct)
        {
            if (Battle.StageConstructLogic.SelectedConstruct != null)
            {
                return;
            }

            var setting = construct.Setting;
            if (setting.IsMapObject || setting.IsTurret)
            {
                BuildingMessage_Push(construct, construct, 0);
            }
        }

        public void OnRollOutGridConstruct(ConstructSystem.Construct construct)
        {
            BuildingMessage_Pop(construct);
        }

        /// <summary>
        /// Maps any time scale onto four button states. For example, 0.5 (or 0 when paused) selects
        /// index 0, 3 selects index 2, and 8 selects index 3.
        /// </summary>
        public void OnTimeScaleChange(float old, float newTimeScale)
        {
            var controller = m_C_Main_Title.m_C_TimeScale.m_State;
            if (newTimeScale <= 1)
            {
                controller.selectedIndex = 0; // 1x
            }
            else if (newTimeScale <= 2)
            {
                controller.selectedIndex = 1; // 2x
            }
            else if (newTimeScale <= 4)
            {
                controller.selectedIndex = 2; // 4x
            }
            else
            {
                controller.selectedIndex = 3;
            }
        }

        public void OnSelectPlugin()
        {
            TopPanel_Reload();
        }
        #endregion

        #region 顶部左栏
        public void SetWaveNumber(int waveNumber)
        {
            // Zero-pads to two digits: wave 7 shows "07", and wave 123 still shows "123".
            m_C_Main_Title.m_C_LevelAndTime.m_Text_NowLevel.text = $"{waveNumber:00}";
        }

        public void WaveTimer_Update()
        {
            // Fills the "val" template variable with two decimals; FlushVars applies it to the
            // text.
            m_Text_Time.m_Text_Time.SetVar("val", $"{Battle.WaveTimer:0.00}").FlushVars();
        }

        /// <summary>
        /// The "0" format rounds to a whole number, so 1234.6 shows "1235". The font is set again
        /// on every call.
        /// </summary>
        public void SetMoney(double money)
        {
            m_C_Main_Title.m_Text_Money.text = $"{money:0}";
            m_C_Main_Title.m_Text_Money.textFormat.font = "ui://rkteh6xhle406x";
        }

        public void SetSupplyLevel(int supplyLevel)
        {
        }
        #endregion

        #region Main Title
        /// <summary>
        /// Rebuilds the bar from the pool as 40 items of one resource followed by one item of
        /// another, 41 in total. It then hides every UI_Item_LuckValue_10 before LootLevel_Update
        /// reveals the range in use.
        /// </summary>
        public void LootLevel_Init(int lootLevel, int lootLevelMax, int lootLevelGain)
        {
            var uiList = m_C_Main_Title.m_Bar_Equip.m_List_Item;
            uiList.RemoveChildrenToPool();
            var n = 40;
            for (var i = 0; i < n; i++)
            {
                uiList.AddItemFromPool("ui://rkteh6xhonec18o");
            }
            uiList.AddItemFromPool("ui://rkteh6xhonec18p");

            for (var i = 0; i < uiList.numItems; i++)
            {
                var obj = uiList.GetChildAt(i);
                if (obj is UI_Item_LuckValue_10 csUIItem_10Base)
                {
                    csUIItem_10Base.m_LuckValueType.SetSelectedIndex(HideIcon);
                }
            }

            LootLevel_Update(lootLevel, lootLevelMax, lootLevelGain);
        }

        /// <summary>
        /// Lights the last lootLevelMax items of the list in three runs: Get for levels reached,
        /// Next for the pending gain, and Null for the rest. With 41 items and a max of 20,
        /// startPoint is 21, items 0–20 stay hidden, and with level 5 and gain 3 items 21–25 are
        /// Get, 26–28 Next and 29–40 Null.
        /// </summary>
        public void LootLevel_Update(int lootLevel, int lootLevelMax, int lootLevelGain, bool isDespawn = false)
        {
            var uiList = m_C_Main_Title.m_Bar_Equip.m_List_Item;
            int startPoint = uiList.numItems - lootLevelMax;

            var _lootLevel = lootLevel;
            // The gain is clamped so the bar cannot overflow. At level 18 of 20 with a gain of 5,
            // only 2 items are marked Next.
            var _lootLevelGain = Math.Min(lootLevelGain, lootLevelMax - _lootLevel);
            var _lootLevelTotal = lootLevelMax;

            for (var i = 0; i < uiList.numItems; i++)
            {
                var obj = uiList.GetChildAt(i);
                if (obj is UI_Item_LuckValue_10 csUIItem_10Base)
                {
                    if (i < startPoint)
                    {
                        csUIItem_10Base.m_LuckValueType.SetSelectedIndex(HideIcon);
                    }
                    else if(csUIItem_10Base.m_LuckValueType.selectedIndex == HideIcon)
                    {
                        csUIItem_10Base.m_LuckValueType.SetSelectedIndex(Null);
                    }
                }
            }

            for (var i = startPoint; i < startPoint + _lootLevel; i++) // 到现在为止的等级条
            {
                // Returning here ends the whole method, so the scaling and tooltip setup further
                // down are skipped for this call as well.
                if (i >= uiList.numItems)
                {
                    return;
                }

                var obj = uiList.GetChildAt(i);
                if (obj is UI_Item_LuckValue_10 csUIItem_10Base)
                {
                    csUIItem_10Base.m_LuckValueType.SetSelectedIndex(Get);
                }
                if (obj is UI_Item_LuckValue_Equip_10 csUIItem_10Equip)
                {
                    csUIItem_10Equip.m_LuckValueType.SetSelectedIndex(Get);
                }
            }
            for (var i = startPoint + _lootLevel; i < startPoint + _lootLevel + _lootLevelGain; i++)
            {
                if (i >= uiList.numItems)
                {
                    return;
                }

                var obj = uiList.GetChildAt(i);
                if (obj is UI_Item_LuckValue_10 csUIItem_10Base)
                {
                    csUIItem_10Base.m_LuckValueType.SetSelectedIndex(Next);
                }
                if (obj is UI_Item_LuckValue_Equip_10 csUIItem_10Equip)
                {
                    csUIItem_10Equip.m_LuckValueType.SetSelectedIndex(Next);
                }
            }
            for (var i = startPoint + _lootLevel + _lootLevelGain; i < startPoint + _lootLevelTotal; i++) // 未来的等级条
            {
                if (i >= uiList.numItems)
                {
                    return;
                }

                var obj = uiList.GetChildAt(i);
                if (obj is UI_Item_LuckValue_10 csUIItem_10Base)
                {
                    csUIItem_10Base.m_LuckValueType.SetSelectedIndex(Null);
                }
                if (obj is UI_Item_LuckValue_Equip_10 csUIItem_10Equip)
                {
                    csUIItem_10Equip.m_LuckValueType.SetSelectedIndex(Null);
                }
            }

            #region Func: 进度条缩放器初始化
            uiList = m_C_Main_Title.m_Bar_Equip.m_List_Item;
            // The visible items grow in height from half size upward. With 20 visible items the
            // ratio is 0.025, so the first is scaled 0.5 and the last 0.975. The bottom-centre
            // pivot keeps their bases aligned.
            float ratio = 0.5f / (uiList.numChildren - startPoint);
            for (var i = startPoint; i < uiList.numChildren; i++)
            {
                var obj = uiList.GetChildAt(i);
                obj.SetPivot(0.5f, 1);
                obj.scaleY = 0.5f + ratio * (i - startPoint);
                // All bars share one name. The tooltip code looks up text by the touch target's
                // name, so every bar shows the same tooltip and counts as the same hover target.
                obj.name = "GetEquipProgress";
            }
            #endregion

            #region Func: 进度条HUD更新
            // Re-bound on every call, so the lambda captures the values from the most recent
            // update, which runs at least every slow update.
            m_C_Main_Title.m_Bar_Equip.m_GetEquipProgress.onRollOver.Clear();
            m_C_Main_Title.m_Bar_Equip.m_GetEquipProgress.onRollOver.Add(() =>
            {
                m_C_ToolTip.SetVar_Content("progress", $"{lootLevel}");
                m_C_ToolTip.SetVar_Content("increase", $"{lootLevelGain}");
                m_C_ToolTip.SetVar_Content("total", $"{lootLevelMax}");

                for (int i = startPoint; i < uiList.numItems - 1; i++)
                {
                    var obj = uiList.GetChildAt(i);
                    if (obj is UI_Item_LuckValue_10 csUIItem_10Base)
                    {
                        // Staggers the animation by 0.2 s per item: the item three places after
                        // startPoint starts after 0.6 s. The final list item is excluded by the
                        // loop bound.
                        csUIItem_10Base.m_UpToOver.Play(1, 0.2f * (i - startPoint), null);
                    }
                }
            });
            #endregion
        }

        /// <summary>
        /// Runs every frame from UpdateUI, replacing the loader's hover handlers each time. The
        /// handlers push an example equipment under the key `this` with priority 1, and pop that
        /// same key on roll-out.
        /// </summary>
        public void SetNextEquipImage(EquipmentSystem.EquipmentSetting setting)
        {
            var loader = m_C_Main_Title.m_Bar_Equip.m_C_NextEquip.m_Loader_Equip;

            if (setting != null)
            {
                loader.url = ResourceManager.Inst.GetTextureUrl(setting.Icon);
                var equipment = Battle.EquipmentLogic.GetExampleBySetting(setting);

                loader.onRollOver.Clear();
                loader.onRollOver.Add(() =>
                    UICenter.View_Battle_Main.EquipmentMessage_Push(
                        this,  
                        equipment,
                        1));

                loader.onRollOut.Clear();
                loader.onRollOut.Add(() =>
                    UICenter.View_Battle_Main.EquipmentMessage_Pop(this));
            }
            else
            {
                // Fallback image when there is no upcoming equipment.
                loader.url = "ui://rkteh6xhaver1f";
            }
        }
        #endregion

        #region 右侧面板 - Controller

        public void EndlessQuit_Init()
        {
            m_C_TaskBar.m_Btn_EndLessQuit.Init();
        }
        #endregion

        #region 左下资讯栏

        #region Endless
        /// <summary>
        /// Displayed endless reward. It climbs toward Battle.VarCoinReward_Total instead of jumping
        /// to it.
        /// </summary>
        private double m_VarcoinAmount;
        private void VarcoinAmountTransition()
        {
            // Zero serves as "not yet started": the first call snaps to the total, so a total that
            // really is zero snaps again on every call.
            if (m_VarcoinAmount == 0)
            {
                m_VarcoinAmount = Battle.VarCoinReward_Total;
                return;
            }

            // Grows by a fifth of the reward rate per second of scaled time, capped at the total.
            // With a rate of 50 and a 0.02 s frame it adds 0.2 per frame, and it stops while time
            // is paused.
            var delta = 0.2f * Battle.EvalRewardVcoin() * UnityEngine.Time.deltaTime;
            m_VarcoinAmount += delta;
            m_VarcoinAmount = Math.Min(m_VarcoinAmount, Battle.VarCoinReward_Total);
        }

        /// <summary>
        /// Chooses one of three pages on the next-round panel. Page 2 is the battle timer, page 1
        /// the animated endless reward, and page 0 otherwise. The quit button is refreshed only
        /// outside battle, because the battle branch returns early.
        /// </summary>
        public void EndlessQuit_Update()
        {
            var nextRoundMonster = m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster;
            if (Battle.StageBattleLogic.inBattle)
            {
                nextRoundMonster.m_State.SetSelectedIndex(2);
                int integer = (int)Battle.StageBattleLogic.BattleTime;
                // Splits the battle time into whole seconds and hundredths: 12.5 s shows "12" and
                // "50". The whole part is truncated by the int cast.
                float dec = (Battle.StageBattleLogic.BattleTime - integer) * 100;
                nextRoundMonster.m_C_Timer.m_Text_Timer.text = $"{integer:0}";
                nextRoundMonster.m_C_Timer.m_Text_Timer_dec.text = $"{dec:0}";
                return;
            }

            if (Battle.StageBattleLogic.IsInEndless)
            {
                m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster.m_State.SetSelectedIndex(1);
                VarcoinAmountTransition();
                m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster.m_C_EndlessReward.m_Text_VarCoin.text =
                    m_VarcoinAmount.ToString("0");
            }
            else
            {
                m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster.m_State.SetSelectedIndex(0);
            }

            m_C_TaskBar.m_Btn_EndLessQuit.UpdateBtn();
        }
        #endregion
        #endregion

        #region 装备 - 装备栏
        public void TaskBarEquipment_Clear()
        {
            m_C_EquipList.Clear();
            m_C_TaskBar.m_Btn_Equip.HideRedDot();
        }


        /// <summary>
        /// Opening the list also clears the red dot, which OnNewEquip only shows while the list is
        /// hidden.
        /// </summary>
        public void ShowEquipmentList()
        {
            m_C_TaskBar.m_Btn_Equip.Select();
            m_C_EquipList.Show();
            m_C_TaskBar.m_Btn_Equip.HideRedDot();
            RightUI_Add(m_C_EquipList, RightUIPriorities.Main);
        }

        public void HideEquipmentList()
        {
            m_C_TaskBar.m_Btn_Equip.CancelSelect();
            m_C_EquipList.Hide();
            RightUI_Remove(m_C_EquipList);
        }
        #endregion

        #region 装备 - 装备讯息面板
        public void ShowMessageEquip()
        {
            m_C_EquipMessage.visible = true;
            // Message priority is the lowest, so this panel is placed farthest from the task bar.
            RightUI_Add(m_C_EquipMessage, RightUIPriorities.Message);
        }

        public void HideMessageEquip()
        {
            m_C_EquipMessage.visible = false;
            RightUI_Remove(m_C_EquipMessage);
        }

        public void OnNewEquip()
        {
            if (!m_C_EquipList.visible)
            {
                m_C_TaskBar.m_Btn_Equip.ShowRedDot();
            }
        }

        public void AddEquipment(Pelrero.EquipmentSystem.Equipment equipment)
        {
            m_C_EquipList.AddEquipment(equipment);
        }

        public void RemoveEquipment(Pelrero.EquipmentSystem.Equipment equipment)
        {
            m_C_EquipList.RemoveEquipment(equipment);
        }

        /// <summary>
        /// Adds equipment to the message panel's priority notifier under a caller-chosen key, which
        /// must be reused for EquipmentMessage_Pop. The call is dropped while messages are
        /// disbanded.
        /// </summary>
        public void EquipmentMessage_Push(
            object key,
            Pelrero.EquipmentSystem.Equipment equipment,
            int priority)
        {
            if (!isMessageAvailable) return;
            m_C_EquipMessage.PriorityNotifier.Add(
                key,
                equipment, // 绑定装备 equipment
                priority);
        }

        public void EquipmentMessage_Pop(object key)
        {
            // Not gated by isMessageAvailable, so entries pushed earlier can still be removed
            // while messages are disbanded.
            m_C_EquipMessage.PriorityNotifier.Remove(key);
        }

        public void EquipmentMessage_UpdateUI()
        {
            m_C_EquipMessage.UpdateUI();
        }

        public void EquipmentMessage_Clear()
        {
            this.m_C_EquipMessage.Clear();
        }
        #endregion

        #region Construct 建筑栏

        public void TaskBarConstreuct_Clear()
        {
            m_C_TaskBar.m_Btn_Building.HideRedDot();

            m_C_BuildingList.Reset();
        }

        public void ShowBuildingList()
        {
            m_C_TaskBar.m_Btn_Building.Select();
            m_C_BuildingList.Show();
            m_C_TaskBar.m_Btn_Building.HideRedDot();
            RightUI_Add(m_C_BuildingList, RightUIPriorities.Main);
        }

        public void HideBuildingList()
        {
            m_C_TaskBar.m_Btn_Building.CancelSelect();
            m_C_BuildingList.Hide();
            RightUI_Remove(m_C_BuildingList);
        }

        public void OnNewBuilding()
        {
            if (!m_C_BuildingList.visible)
            {
                m_C_TaskBar.m_Btn_Building.ShowRedDot();
            }
        }
        #endregion

        #region 建造 - 建筑讯息面板
        /// <summary>
        /// Unlike BuildingMessage_Show, this ignores the displayBuildingMessage setting.
        /// </summary>
        public void ShowMessageBuilding()
        {
            m_C_BuildingMessage.Show();
            RightUI_Add(m_C_BuildingMessage, RightUIPriorities.Message);
        }

        public void HideMessageBuilding()
        {
            m_C_BuildingMessage.Hide();
            RightUI_Remove(m_C_BuildingMessage);
        }


        public void SetConstructNumber(string key, ConstructSystem.ConstructSetting setting, int number)
        {
            m_C_BuildingList.SetConstructNumber(key, setting, number);
        }

        /// <summary>
        /// Whenever the dictionary's first item changes, the panel shows the new construct or hides
        /// when none is left. The recipe highlights are marked dirty so the next UpdateUI
        /// recomputes them for that construct.
        /// </summary>
        public void BuildingMessage_Init()
        {
            BuildingMessage_PriorityDictionary.SetOnFirstItemChange((oldConstruct, newConstruct) =>
            {
                m_C_BuildingMessage.SetConstruct(newConstruct);
                if (newConstruct != null)
                {
                    BuildingMessage_Show();
                }
                else
                {
                    BuildingMessage_Hide();
                }

                RecipePanel_SetDirty();
            });
        }

        public void BuildingMessage_UpdateUI()
        {
            m_C_BuildingMessage.UpdateUI();
        }


        /// <summary>
        /// Shows the panel only when the player's displayBuildingMessage setting allows it. Hiding
        /// does not depend on the setting.
        /// </summary>
        public void BuildingMessage_Show()
        {
            if (Main.Game.Data.systemSetting.displayBuildingMessage)
            {
                m_C_BuildingMessage.Show();
                RightUI_Add(m_C_BuildingMessage, RightUIPriorities.Message);
            }
        }

        public void BuildingMessage_Hide()
        {
            m_C_BuildingMessage.Hide();
            RightUI_Remove(m_C_BuildingMessage);
        }

        /// <summary>
        /// Registers the construct under the given key and subscribes to its destruction. The
        /// delegate passed to Add gives the dictionary a way to detach that subscription. The panel
        /// page is set to 0 for turrets and 1 otherwise, on every push.
        /// </summary>
        public void BuildingMessage_Push(object key, ConstructSystem.Construct construct, int priority)
        {
            if (!isMessageAvailable) return;
            BuildingMessage_PriorityDictionary.Add(key, construct, priority, () =>
            {
                construct.onDestroy -= BuildingMessage_OnConstructDestroy;
            });
            if (construct.Setting.IsTurret)
            {
                m_C_BuildingMessage.m_State.SetSelectedIndex(0);
            }
            else
            {
                m_C_BuildingMessage.m_State.SetSelectedIndex(1);
            }

            construct.onDestroy += BuildingMessage_OnConstructDestroy;
        }

        /// <summary>
        /// Page 2 shows a recipe instead of a construct. Like Push, it is ignored while messages
        /// are disbanded.
        /// </summary>
        public void BuildingMessage_SwitchToRecipe(RecipeSetting setting)
        {
            if (!isMessageAvailable) return;
            m_C_BuildingMessage.m_State.SetSelectedIndex(2);
            m_C_BuildingMessage.SetRecipe(setting);
        }

        public void BuildingMessage_Pop(object key)
        {
            BuildingMessage_PriorityDictionary.Remove(key);
        }

        /// <summary>
        /// Pops using the construct itself as the key. This only removes entries pushed with key ==
        /// construct, as OnRollOverGridConstruct does; an entry pushed under another key stays.
        /// </summary>
        private void BuildingMessage_OnConstructDestroy(ConstructSystem.Construct key)
        {
            BuildingMessage_Pop(key);
            key.onDestroy -= BuildingMessage_OnConstructDestroy;
        }

        private void BuildingMessage_Clear()
        {
            // Empties the dictionary and hides the panel directly. The visibility is set here
            // rather than relying only on the first-item callback.
            BuildingMessage_PriorityDictionary.Clear();
            m_C_BuildingMessage.visible = false;
        }
        #endregion

        #region  StageBattle-选择技能面板


        /// <summary>
        /// Re-binds both confirm-panel buttons. Confirm hides the panel and then notifies
        /// StageBattleLogic that the choice is done. Both buttons play the same sound cue.
        /// </summary>
        public void SelectPlugin_Init()
        {
            m_C_Selected_Plugin.m_C_Btn_Confirm.m_State.SetSelectedIndex(0);
            var btn = m_C_Selected_Plugin.m_C_Btn_Confirm.m_Btn_cancel;
            btn.onClick.Clear();
            btn.onClick.Add(() =>
            {
                UICenter.PlaySE("OnPluginCancel");
            });

            var btn2 = m_C_Selected_Plugin.m_C_Btn_Confirm.m_Btn_confirm;
            btn2.onClick.Clear();
            btn2.onClick.Add(() =>
            {
                UICenter.PlaySE("OnPluginCancel");
                SelectPlugin_Hide();
                Battle.StageBattleLogic.Wave_OnSelectPluginConfirm();
            });
        }

        /// <summary>
        /// Closes any open menu state first, hides both message panels and sets m_State to page 2,
        /// which disables hotkeys through UpdateHotkeyEnable. The plugin panel's own state is reset
        /// only after its open transition completes.
        /// </summary>
        public void SelectPlugin_Show()
        {
            if (Battle.UIFSM.S_Menu.IsActive)
            {
                FSMUtility.Exit(Battle.UIFSM.S_Menu);
            }
            m_C_BuildingMessage.Hide();
            m_C_EquipMessage.visible = false;
            m_C_Selected_Plugin.visible = true;
            m_State.SetSelectedIndex(2);
            m_C_Selected_Plugin.m_Open.Play(() =>
            {
                m_C_Selected_Plugin.m_State.SetSelectedIndex(0);
            });
        }


        /// <summary>
        /// The "Close" hook triggers the card animation during the close transition. Visibility,
        /// both button controllers and m_State return to their defaults only when the transition
        /// finishes.
        /// </summary>
        public void SelectPlugin_Hide()
        {
            m_C_Selected_Plugin.m_Close.SetHook("Close", m_C_Selected_Plugin.SetCardAnim);
            m_C_Selected_Plugin.m_Close.Play(() =>
            {
                m_C_Selected_Plugin.visible = false;
                m_C_Selected_Plugin.m_C_Btn_Confirm.m_Btn.SetSelectedIndex(0);
                m_C_Selected_Plugin.m_C_Btn_Confirm.m_State.SetSelectedIndex(0);

                m_State.SetSelectedIndex(0);
            });
        }

        public void PluginDetail_Show(int count)
        {
            m_C_Plugin_Show.visible = true;
            m_C_Plugin_Show.m_List_Plugin.visible = true;
            RightUI_Add(m_C_Plugin_Show, RightUIPriorities.Message);
        }

        public void PluginDetail_Hide()
        {
            m_C_Plugin_Show.visible = false;
            m_C_Plugin_Show.m_List_Plugin.visible = false;
            RightUI_Remove(m_C_Plugin_Show);
        }

        public void SelectPlugin_SetPlugins(IReadOnlyList<SystemPluginSetting> settings)
        {
            m_C_Selected_Plugin.SetPlugins(settings);
        }

        public void PluginDetail_SetPlugins(IReadOnlyList<SystemPluginSetting> settings, int waveNumber)
        {
            m_C_Plugin_Show.SetPluginsShow(settings, waveNumber);
        }


        #endregion

        #region Supply
        /// <summary>
        /// Alias for the supply panel used by the Lottery methods.
        /// </summary>
        private UI_C_Supply SupplyUI => m_C_Supply;

        public void Lottery_Show()
        {
            m_C_TaskBar.m_Btn_Card.Select();
            SupplyUI.Show();
            RightUI_Add(SupplyUI, RightUIPriorities.Main);
        }

        public void Lottery_Hide()
        {
            m_C_TaskBar.m_Btn_Card.CancelSelect();
            SupplyUI.Hide();
            RightUI_Remove(SupplyUI);
        }

        public void Lottery_UpdateUI()
        {
            SupplyUI.UpdateUI();
        }

        public void Lottery_UpdateTaskBarUI()
        {
            m_C_TaskBar.m_Btn_Card.UpdateUI();
        }
        #endregion

        #region Rank
        public void ShowRank()
        {
            m_C_TaskBar.m_Btn_Rank.Select();
            m_C_Rank.Show();
            RightUI_Add(m_C_Rank, RightUIPriorities.Main);
        }

        public void HideRank()
        {
            m_C_TaskBar.m_Btn_Rank.CancelSelect();
            m_C_Rank.Hide();
            RightUI_Remove(m_C_Rank);
        }

        public void Rank_Init()
        {
            m_C_Rank.Init();
        }

        /// <summary>
        /// Sends the signal only when the rank menu is not already the active state.
        /// </summary>
        public void ForceToShowRank()
        {
            if (!Battle.UIFSM.S_Menu_Rank.IsActive)
            {
                Battle.UIFSMLogic.SendSignal("ClickMenu_Rank");
            }
        }
        #endregion

        #region Recipe
        public void ShowRecipe()
        {
            m_C_TaskBar.m_Btn_Recipe.Select();
            m_C_TopPanel.ShowRecipe();
        }

        public void HideRecipe()
        {
            m_C_TaskBar.m_Btn_Recipe.CancelSelect();
        }

        public void Recipe_Reload()
        {
            m_C_TopPanel.m_C_RecipePanel.Reload();
        }

        // 合成
        public void Craft_Init()
        {
            m_C_Recipe.Init();
        }

        /// <summary>
        /// The recipe is set before the signal is sent, so the panel already holds its content when
        /// the UI FSM reacts.
        /// </summary>
        public void SetCraft(RecipeSetting setting)
        {
            m_C_Recipe.SetRecipe(setting);
            Battle.UIFSMLogic.SendSignal("ShowMenu_Merge");
        }

        public void ShowCraft()
        {
            m_C_Recipe.visible = true;
            RightUI_Add(m_C_Recipe, RightUIPriorities.Craft);
        }

        public void HideCraft()
        {
            m_C_Recipe.visible = false;
            RightUI_Remove(m_C_Recipe);
        }

        public void RecipePanel_SetDirty()
        {
            m_recipePanelDirty = true;
        }

        /// <summary>
        /// Recomputes the highlights only when marked dirty, at most once per frame. The highlights
        /// use the turrets the player owns plus the setting of the building currently first in the
        /// message dictionary, or null when there is none.
        /// </summary>
        public void RecipePanel_UpdateHighlightIngredients()
        {
            if (m_recipePanelDirty)
            {
                // The using block disposes the buffered list once the highlight call has consumed
                // it.
                using (var turretSettings = Buffers.SpawnList<ConstructSystem.ConstructSetting>(null))
                {
                    Battle.ConstructLogic.GetOwnTurretSettings(turretSettings);
                    m_C_TopPanel.m_C_RecipePanel.HighlightIngredientsByConstructs(turretSettings,
                        BuildingMessage_PriorityDictionary.FirstItem?.Setting);
                }

                m_recipePanelDirty = false;
            }
        }
        #endregion

        #region 顶栏
        public void ShowOverview()
        {
            m_C_TaskBar.m_Btn_Overview.Select();
            m_C_TopPanel.ShowOverview();
        }

        public void HideOverview()
        {
            m_C_TaskBar.m_Btn_Overview.CancelSelect();
        }
        #endregion

        #region 敌人总览
        public void OverviewMonster_Show()
        {
            m_C_TopPanel.ShowEnemy();
        }

        public void OverviewMonster_Hide()
        {
            m_C_TaskBar.m_Btn_Monster.CancelSelect();
        }

        public void OverviewMonster_Update()
        {
            m_C_TopPanel.m_C_NextRoundPanel.UpdateUIMonster();
        }
        #endregion

        #region 顶部面板
        public void TopPanel_Clear()
        {
            m_C_TopPanel.Clear();
        }

        public void TopPanel_Init()
        {
            m_C_TopPanel.Init();
        }

        public void TopPanel_Reload()
        {
            m_C_TopPanel.UpdateUI();
        }

        public void TopPanel_Hide()
        {
            m_C_TopPanel.Hide();
        }
        #endregion

        #region 删除设施
        public void SelectDelete()
        {
        }

        public void DeselectDelete()
        {
        }
        #endregion

        #region Shop
        /// <summary>
        /// Priority Shop places it between the Main and Message panels, and its contents are
        /// reloaded every time it opens.
        /// </summary>
        public void ShowShop()
        {
            m_C_Shop.visible = true;
            m_C_TaskBar.m_Btn_Shop.Select();
            RightUI_Add(m_C_Shop, RightUIPriorities.Shop);
            Shop_Reload();
        }

        public void HideShop()
        {
            m_C_TaskBar.m_Btn_Shop.CancelSelect();
            RightUI_Remove(m_C_Shop);
            m_C_Shop.visible = false;
        }

        public void ShowShopBtn()
        {
        }

        public void HideShopBtn()
        {
        }

        public void UpdateUIShop()
        {
        }

        public void Shop_Reload()
        {
            m_C_Shop.Reload();
        }

        public void Shop_AddShopItem(ShopItem shopItem)
        {
            m_C_Shop.AddShopItem(shopItem);
        }

        public void Shop_ClearShopItem()
        {
            m_C_Shop.Clear();
        }
        #endregion
        
        #region RightUI
        /// <summary>
        /// Adding an object that is already listed does nothing. A new object is inserted before
        /// the first entry with a strictly lower priority, so equal priorities keep insertion
        /// order. The panels are then re-laid out.
        /// </summary>
        public void RightUI_Add(FairyGUI.GObject obj, int priority)
        {
            int index = m_rightObjects.FindIndex(item => item.obj == obj);
            if (index == -1) // not exists
            {
                // sort to the right position
                index = m_rightObjects.FindIndex(item => item.priority < priority);
                // No lower-priority entry exists, so the object is appended at the end, the
                // farthest-left slot.
                if (index == -1)
                {
                    index = m_rightObjects.Count;
                }
                m_rightObjects.Insert(index, (obj, priority));

                RightUI_UpdateAndGetPosition();
            }
        }

        public void RightUI_Remove(FairyGUI.GObject obj)
        {
            // Removes every entry for the object and re-lays out the rest, even when nothing was
            // removed.
            m_rightObjects.RemoveAll(item => item.obj == obj);

            RightUI_UpdateAndGetPosition();
        }

        /// <summary>
        /// Stacks the panels leftward from the task bar's left edge. For example, with a 1920-wide
        /// view, a 100-wide task bar, a 400-wide Craft panel and a 300-wide Main panel, x is 1420
        /// for Craft and 1120 for Main. Each panel keeps its y and z.
        /// </summary>
        public void RightUI_UpdateAndGetPosition()
        {
            float width = m_taskBarWidth;
            foreach (var (obj, _) in m_rightObjects)
            {
                obj.SetPosition(this.width - width - obj.width, obj.position.y, obj.position.z);
                width += obj.width;
            }
        }

        /// <summary>
        /// Counts only the task bar and the first, highest-priority panel. With the numbers above
        /// it returns 500, however many panels follow.
        /// </summary>
        public float RightUI_Bound()
        {
            float width = m_taskBarWidth;
            if (m_rightObjects.IsNullOrEmpty())
            {
                return width;
            }

            width += m_rightObjects.TryGetFirst().obj.width;
            return width;
        }
        #endregion

        #region Turret
        #region TurretEquipment
        /// <summary>
        /// Subscribes to turret placement and removal, then adds widgets for the turrets already
        /// built. Add ignores turrets that already have a widget.
        /// </summary>
        public void TurretEquipment_Show()
        {
            // 装备可视化
            Battle.E_OnPlaceTurret += TurretEquipment_OnPlaceTurret;
            Battle.E_OnRemoveTurret += TurretEquipment_OnRemoveTurret;

            foreach (var construct in Battle.ConstructLogic.Constructs.Turrets)
            {
                var turret = construct.Turret;
                TurretEquipment_Add(turret);
            }
        }

        /// <summary>
        /// Runs every frame. When no turret is hovered and the turret-equipment UI state is
        /// inactive, it unsubscribes and removes all widgets.
        /// </summary>
        public void TurretEquipment_AutoClose()
        {
            // 自动退出
            if (
                Main.Battle.StageConstructLogic.HoverConstruct?.Turret == null &&
                !Main.Battle.UIFSMLogic.FSM.S_TurretEquipment.IsActive)
            {
                TurretEquipment_Hide();
            }
        }

        public void TurretEquipment_Hide()
        {
            Battle.E_OnPlaceTurret -= TurretEquipment_OnPlaceTurret;
            Battle.E_OnRemoveTurret -= TurretEquipment_OnRemoveTurret;

            foreach (var turret in Buffers.SpawnList(m_turretEquipmentUIDict.Keys))
            {
                TurretEquipment_Remove(turret);
            }
        }

        private void TurretEquipment_OnPlaceTurret(object sender, TurretSystem.TurretBaseEventArgs args)
        {
            TurretEquipment_Add(args.Turret);
        }

        private void TurretEquipment_OnRemoveTurret(object sender, TurretSystem.TurretBaseEventArgs args)
        {
            TurretEquipment_Remove(args.Turret);
        }

        public void TurretEquipment_UpdateUIPosition()
        {
            foreach (var kv in m_turretEquipmentUIDict)
            {
                kv.Value.UpdatePositionAndScale();
            }
        }

        public void TurretEquipment_Add(TurretSystem.Turret turret)
        {
            // A turret that already has a widget is skipped, keeping one widget per turret.
            if (m_turretEquipmentUIDict.TryGetValue(turret) != null)
            {
                return;
            }

            var ui = UIPackage_Main.UI_C_TurretEquipment.CreateInstance();
            // AddChildAt further down moves the widget out of the HUD manager, so it ends up as
            // this view's first, rearmost child. SetTurret runs while it is still under the HUD
            // manager.
            UICenter.View_Battle_Main.m_C_TowerHUD_Manager.AddChild(ui);
            ui.SetTurret(turret);
            this.AddChildAt(ui, 0);
            ui.Show();

            m_turretEquipmentUIDict.Add(turret, ui);
        }

        /// <summary>
        /// The turret must have a widget: the dictionary indexer throws for an unknown turret. The
        /// widget is detached, hidden and disposed before the entry is removed.
        /// </summary>
        private void TurretEquipment_Remove(TurretSystem.Turret turret)
        {
            var ui = m_turretEquipmentUIDict[turret];
            this.RemoveChild(ui);
            ui.Hide();
            ui.Dispose();
            m_turretEquipmentUIDict.Remove(turret);
        }
        #endregion

        #region TowerMessage
        public void TowerMessage_Show()
        {
            m_C_TowerMessage.Show();
        }

        public void TowerMessage_Hide()
        {
            m_C_TowerMessage.Hide();
        }

        public void TowerMessage_SetTurret(Pelrero.TurretSystem.Turret turret)
        {
            m_C_TowerMessage.SetTurret(turret);
        }

        public void TowerMessage_UpdateUI()
        {
            m_C_TowerMessage.UpdateUI();
        }

        public void TowerMessage_SlowUpdateUI()
        {
            m_C_TowerMessage.SlowUpdateUI();
        }

        #endregion

        #region ConstructMessage
        public void ConstructMessage_Show()
        {
            m_C_ConstructMessage.Show();
        }

        public void ConstructMessage_Hide()
        {
            m_C_ConstructMessage.Hide();
        }

        public void ConstructMessage_Set(Pelrero.ConstructSystem.Construct construct)
        {
            m_C_ConstructMessage.SetConstruct(construct);
        }

        public void ConstructMessage_Update()
        {
            m_C_ConstructMessage.UpdateUI();
        }
        #endregion

        #region Hud
        /// <summary>
        /// Set by OnStageBattleEnter/Exit. TowerHUD_UpdateUI also checks the displayHUD setting
        /// every frame.
        /// </summary>
        private bool isShowTurretHUD;
        public void TowerHUD_Show()
        {
            isShowTurretHUD = true;
        }

        public void TowerHUD_Hide()
        {
            isShowTurretHUD = false;
        }

        public void TowerHUD_Reload()
        {
            m_C_TowerHUD_Manager.ReloadUI();
        }

        public void TowerHUD_Clear()
        {
            m_C_TowerHUD_Manager.Clear();
        }

        /// <summary>
        /// Visibility follows both the stage flag and the player's displayHUD setting, so toggling
        /// the setting takes effect on the next frame.
        /// </summary>
        public void TowerHUD_UpdateUI()
        {
            if (isShowTurretHUD && Main.Game.Data.systemSetting.displayHUD)
            {
                m_C_TowerHUD_Manager.visible = true;
                m_C_TowerHUD_Manager.UpdateUI();
            }
            else
            {
                m_C_TowerHUD_Manager.visible = false;
            }
        }
        #endregion
        #endregion


        #region Boss
        /// <summary>
        /// Boss display and round timers live on this nested panel of the top bar.
        /// </summary>
        private UI_C_NextRound_Monster NextRound_Monster => m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster;


        public void Boss_SetCurrentBoss(Pelrero.MonsterSystem.Monster monster)
        {
            NextRound_Monster.Boss_Set(monster);
        }

        public void Boss_UpdateUI()
        {
            NextRound_Monster.Boss_UpdateUI();
        }

        public void Boss_Clear()
        {
            NextRound_Monster.Boss_Clear();
        }

        public void ForceToShowEnemyPanel()
        {
            if (!Battle.UIFSM.S_TopMenu_Enemy.IsActive)
            {
                Battle.UIFSMLogic.SendSignal("ClickTopMenu_Enemy");
            }
        }

        public void BossShow_Init()
        {
            NextRound_Monster.BossUI_Init();
        }
        #endregion

        #region 设置界面
        /// <summary>
        /// Saves the current time scale and pauses the game. Each call must be matched by one
        /// Config_Hide, because a second Show before Hide would save the paused scale of 0.
        /// </summary>
        public void Config_Show()
        {
            UnityEngine.Debug.Log("进入设置页面（战斗状态）");
            m_C_Config.Show();
            m_C_Config.Setup();
            nowTimeScale = Main.MainTimeScale;
            Main.SetTimeScale(0f);
        }

        public void Config_Hide()
        {
            m_C_Config.Hide();
            Main.SetTimeScale(nowTimeScale);
        }
        #endregion
        
        #region Core
        // Core Clear & Init
        public void CoreHP_Init()
        {
            m_C_CoreHP_Manager.Init();
            m_C_Main_Title.CoreHP_Init();
        }

        public void CoreHP_Clear()
        {
            m_C_CoreHP_Manager.Clear();
        }

        public void CoreHP_Reload()
        {
            m_C_CoreHP_Manager.Reload();
        }

        // Core HP Bar
        public void CoreHP_Update()
        {
            m_C_CoreHP_Manager.Update();
        }
        #endregion

        #region DamageNumbers
        public enum DamageNumberTypes
        {
            Default,
            Critical,
            Acid
        }

        /// <summary>
        /// Does nothing when damage numbers are disabled in the settings. Otherwise it creates a
        /// widget for the type, with any other enum value falling back to the normal style, sizes
        /// it by SetScale, and queues it for DamageNumber_Update.
        /// </summary>
        public void DamageNumber_Add(UnityEngine.Vector3 position, double value, DamageNumberTypes type)
        {
            if (!Main.Game.Data.systemSetting.displayMonsterDamageNumber)
            {
                return;
            }
            IDamageText ui = type switch
            {
                DamageNumberTypes.Default => UI_C_DamageText_Normal.CreateInstance(),
                DamageNumberTypes.Critical => UI_C_DamageText_Crit.CreateInstance(),
                DamageNumberTypes.Acid => UI_C_DamageText_Acid.CreateInstance(),
                _ => UI_C_DamageText_Normal.CreateInstance()
            };
            ui.SetPosition(position);
            ui.SetScale(SetScale(value));
            ui.SetDamage(value);

            m_damageNumbers.Enqueue(ui);
        }

        public void DamageNumber_Update()
        {
            // Disposes widgets from the front of the queue while their hide transition has
            // stopped. Only the front is checked, so a finished widget queued behind one still
            // playing waits until that one ends.
            while (0 < m_damageNumbers.Count && !m_damageNumbers.Peek().GetHide().playing)
            {
                ((FairyGUI.GObject)m_damageNumbers.Dequeue()).Dispose();
            }

            foreach (var textUI in m_damageNumbers)
            {
                textUI.UpdatePosition();
            }
        }

        /// <summary>
        /// Numbers below 10000 use 0.3. Larger ones grow with the log of the value: 10000 gives
        /// 0.3, 1,000,000 gives 0.5, and 1,000,000,000 reaches the 0.8 cap.
        /// </summary>
        public float SetScale(double value)
        {
            float scale = 0.3f;
            if (value >= 10000)
            {
                scale = (float)(Math.Log10(value) / 10 - 0.1);
            }

            if (scale > 0.8)
            {
                scale = 0.8f;
            }

            return scale;
        }
        #endregion

        #region EndlessWarning
        public void MsgBox_EnterEndless_Show()
        {
            m_n53.SetText();
            m_n53.visible = true;
        }

        public void MsgBox_EnterEndless_Hide()
        {
            m_n53.visible = false;
        }
        #endregion


        #region Tooltip
        /// <summary>
        /// Touch targets of this frame and the previous one. Hover changes are detected by
        /// comparing their names, not the objects.
        /// </summary>
        FairyGUI.GObject newObj;
        FairyGUI.GObject oldObj;
        float hovelTimer;
        string hovelObjectName;

        /// <summary>
        /// Restarts the hover timer when the target's name changes, then applies hide before show.
        /// oldObj is refreshed at the end for the next frame. Because names are compared, moving
        /// between objects with the same name keeps the timer running.
        /// </summary>
        public void CheckHovelPosition()
        {
            newObj = FairyGUI.GRoot.inst.touchTarget;
            if (newObj?.name != oldObj?.name)
            {
                hovelTimer = 0f;
            }

            hovelTimer += UnityEngine.Time.deltaTime;

            if (m_C_ToolTip.visible && Tooltip_CheckHide())
            {
                m_C_ToolTip.visible = false;
                hovelTimer = 0f;
            }

            if (!m_C_ToolTip.visible && Tooltip_CheckShow())
            {
                UnityEngine.Debug.Log("当前位置：" + hovelObjectName);
                m_C_ToolTip.visible = true;
            }
            oldObj = FairyGUI.GRoot.inst.touchTarget;
        }

        /// <summary>
        /// Loads the tooltip for the hovered name on every check. A title still reading "Title" is
        /// treated as no tooltip. The tooltip also waits until the hover time reaches the name's
        /// own delay from GetOverTime.
        /// </summary>
        public bool Tooltip_CheckShow()
        {
            hovelObjectName = FairyGUI.GRoot.inst.touchTarget?.name;
            m_C_ToolTip.SetTooltip(hovelObjectName);

            if (m_C_ToolTip.m_Text_ToolTip_Title.text == "Title")
            {
                return false;
            }

            if (newObj?.name != oldObj?.name)
            {
                return false;
            }

            if (hovelTimer < System.Convert.ToSingle(m_C_ToolTip.GetOverTime(hovelObjectName)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hides when the pointer moves to a differently named target other than the tooltip's own
        /// m_n0 child, or on any left-button press.
        /// </summary>
        public bool Tooltip_CheckHide()
        {
            if (FairyGUI.GRoot.inst.touchTarget != m_C_ToolTip.m_n0)
            {
                if (newObj?.name != oldObj?.name)
                {
                    UnityEngine.Debug.Log("Tooltip移出范围" + FairyGUI.GRoot.inst.touchTarget?.name);
                    return true;
                }
            }

            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Placetip
        public void Placetip_Show(Pelrero.Gameplay.Map.BuildTestResults result)
        {
            UnityEngine.Debug.Log("不能放置");
            m_C_PlaceTip.SetPosition();
            m_C_PlaceTip.SetContent(result);
            m_C_PlaceTip.Show();
        }

        public void Placetip_Hide()
        {
            m_C_PlaceTip.Hide();
        }
        #endregion

        #region 快捷键提示
        private FairyGUI.GList list => m_List_KeyCodeTips.m_List_ShortCuts;
        /// <summary>
        /// Picks one shortcut layout per frame in fixed order: camera special mode, then battle,
        /// then placing a construct, then hovering a turret or map object, then the equipment menu,
        /// and otherwise the general layout. The whole list is hidden when the setting is off.
        /// </summary>
        public void ShortcutTip_UpdateVisible()
        {
            if (!Main.Game.Data.systemSetting.displayHotkeyTip)
            {
                m_List_KeyCodeTips.m_List_ShortCuts.visible = false;
                return;
            }

            m_List_KeyCodeTips.m_List_ShortCuts.visible = true;
            if (Main.Battle.gameCamera.GameSpecialModeType != GameCamera.SpecialModeType.None)
            {
                ShortcutTip_SetSpecialVersion();
            }
            else if (Battle.StageBattleLogic.inBattle)
            {
                ShortcutTip_SetBattle();
            }
            else if (Battle.FSMLogic.FSM.S_Construct_PlaceNormal.IsActive ||
                     Battle.FSMLogic.FSM.S_Construct_PlaceContinuous.IsActive)
            {
                // 准备建造中
                ShortcutTip_SetConstruction();
            }
            else
            {
                // 设施
                var construct = Battle.StageConstructLogic.HoverConstruct;
                if (construct != null)
                {
                    if (construct.Setting.IsTurret || construct.Setting.IsMapObject)
                    {
                        ShortcutTip_SetHoverConstruct(Battle.ConstructLogic.Map_CanRemoveConstruct(construct));
                        return;
                    }
                }

                // 装备
                if (Battle.UIFSM.S_Menu_Equip.IsActive)
                {
                    ShortcutTip_SetEquip();
                }
                // 一般情况
                else
                {
                    ShortcutTip_SetGeneral();
                }
            }
        }

        /// <summary>
        /// Every layout starts from all slots hidden, so slots the chosen layout does not set stay
        /// hidden.
        /// </summary>
        private void HideAllItems()
        {
            foreach (var child in list.GetChildren())
            {
                child.visible = false;
            }
        }

        /// <summary>
        /// Slots are addressed by fixed positions 0–5, so the list needs at least six
        /// UI_C_ShortCut_Item children; an item of another type makes the cast yield null and the
        /// call throw.
        /// </summary>
        public void ShortcutTip_SetGeneral()
        {
            HideAllItems();
            (list.GetChildAt(2) as UI_C_ShortCut_Item).SetShowGear();
            (list.GetChildAt(3) as UI_C_ShortCut_Item).SetRemoveSpawners();
            (list.GetChildAt(4) as UI_C_ShortCut_Item).SetRotateCamera_Mouse();
            (list.GetChildAt(5) as UI_C_ShortCut_Item).SetCameraMove();
        }

        public void ShortcutTip_SetConstruction()
        {
            HideAllItems();
            (list.GetChildAt(0) as UI_C_ShortCut_Item).SetChangeFloor();
            (list.GetChildAt(1) as UI_C_ShortCut_Item).SetRotateBuilding();
            (list.GetChildAt(2) as UI_C_ShortCut_Item).SetDeploy();
            (list.GetChildAt(3) as UI_C_ShortCut_Item).SetCancelDeploy();
            (list.GetChildAt(4) as UI_C_ShortCut_Item).SetRotateCamera_Mouse();
            (list.GetChildAt(5) as UI_C_ShortCut_Item).SetCameraMove();
        }

        /// <summary>
        /// Removable constructs also show the dismantle hint and move rotation to slot 2. Otherwise
        /// rotation takes slot 3 and slot 2 stays hidden.
        /// </summary>
        public void ShortcutTip_SetHoverConstruct(bool canBeRemoved)
        {
            HideAllItems();
            if (canBeRemoved)
            {
                (list.GetChildAt(2) as UI_C_ShortCut_Item).SetRotateBuilding();
                (list.GetChildAt(3) as UI_C_ShortCut_Item).SetDismantle_Mouse();
                (list.GetChildAt(4) as UI_C_ShortCut_Item).SetRotateCamera_Mouse();
                (list.GetChildAt(5) as UI_C_ShortCut_Item).SetCameraMove();
            }
            else
            {
                (list.GetChildAt(3) as UI_C_ShortCut_Item).SetRotateBuilding();
                (list.GetChildAt(4) as UI_C_ShortCut_Item).SetRotateCamera_Mouse();
                (list.GetChildAt(5) as UI_C_ShortCut_Item).SetCameraMove();
            }
        }

        public void ShortcutTip_SetEquip()
        {
            HideAllItems();
            (list.GetChildAt(2) as UI_C_ShortCut_Item).SetEquip_Mouse();
            (list.GetChildAt(3) as UI_C_ShortCut_Item).SetDragToEquip();
            (list.GetChildAt(4) as UI_C_ShortCut_Item).SetRotateCamera_Mouse();
            (list.GetChildAt(5) as UI_C_ShortCut_Item).SetCameraMove();
        }

        public void ShortcutTip_SetBattle()
        {
            HideAllItems();
            (list.GetChildAt(3) as UI_C_ShortCut_Item).SetGameSpeed();
            (list.GetChildAt(4) as UI_C_ShortCut_Item).SetRotateCamera_Mouse();
            (list.GetChildAt(5) as UI_C_ShortCut_Item).SetCameraMove();
        }

        public void ShortcutTip_SetSpecialVersion()
        {
            HideAllItems();
            (list.GetChildAt(4) as UI_C_ShortCut_Item).SetExit();
            (list.GetChildAt(5) as UI_C_ShortCut_Item).SetRotateCamera_Mouse();
        }
        #endregion

        #region 装备Tips
        public void EquipmentTsukkomi_Init()
        {
            m_List_KeyCodeTips.m_State.SetSelectedIndex(0);
            m_List_KeyCodeTips.m_List_EquipmentTip.RemoveChildrenToPool();
        }

        /// <summary>
        /// isShowTime marks an active equipment tip. counter measures how long, in scaled seconds,
        /// the tips have been shown.
        /// </summary>
        private bool isShowTime = false;
        private float counter = 0f;
        /// <summary>
        /// While tips are active the panel shows page 1 for up to 15 s, then EquipmentTsukkomi_Hide
        /// runs. counter is only reset when the hide transition completes, and until then
        /// isShowTime is false so page 0 is selected.
        /// </summary>
        public void EquipmentTsukkomi_Update()
        {
            if (isShowTime && counter > 15f)
            {
                EquipmentTsukkomi_Hide();
            }
            else if(isShowTime)
            {
                m_List_KeyCodeTips.m_State.SetSelectedIndex(1);
                counter += UnityEngine.Time.deltaTime;
            }
            else if (!isShowTime)
            {
                m_List_KeyCodeTips.m_State.SetSelectedIndex(0);
            }
        }
        /// <summary>
        /// Only equipment with local comment text is shown, and at most two tips at a time. The
        /// counter is not reset here, so the 15 s window counts from the first tip.
        /// </summary>
        public void EquipmentTsukkomi_Add(Pelrero.EquipmentSystem.Equipment equipment)
        {
            if (equipment.Setting.GetLocalTsukkomi().IsNullOrEmpty())
            {
                return;
            }

            if (m_List_KeyCodeTips.m_List_EquipmentTip.numItems >= 2)
            {
                return;
            }
            var ui = m_List_KeyCodeTips.m_List_EquipmentTip.AddItemFromPool("ui://rkteh6xhnb4vb28y") as UI_C_BattleMainUI_EquipTip_Item;
            ui.SetItem(equipment.Setting);
            isShowTime = true;
        }
        public void EquipmentTsukkomi_Hide()
        {
            isShowTime = false;
            // Items are removed only after the shortcut transition finishes, and removing them
            // resets counter.
            m_List_KeyCodeTips.m_ShowShortCuts.Play(EquipmentTsukkomi_RemoveItems);
        }

        public void EquipmentTsukkomi_RemoveItems()
        {
            m_List_KeyCodeTips.m_List_EquipmentTip.RemoveChildrenToPool();
            counter = 0f;
        }
        #endregion

        #region 怪物HUD
        public void MonsterHud_Show()
        {
            // Follows the displayMonsterHud setting at the moment of the call; later setting
            // changes apply on the next Show.
            m_C_MonsterHudManager.visible = Main.Game.Data.systemSetting.displayMonsterHud;
        }

        public void MonsterHud_Hide()
        {
            m_C_MonsterHudManager.visible = false;
        }

        public void MonsterHud_Clear()
        {
            m_C_MonsterHudManager.Clear();
        }
        #endregion

        #region 其他警告
        /// <summary>
        /// The four warning tips are fixed children 0–3 of the warning list.
        /// </summary>
        private UI_C_GameTip_Fly m_GameTip_Fly =>
            (m_C_WarningList.GetChildAt(0) as UI_C_GameTip_Fly);
        private UI_C_GameTip_Core m_GameTip_Core =>
            (m_C_WarningList.GetChildAt(1) as UI_C_GameTip_Core);
        private UI_C_GameTip_Spawner m_GameTip_Spawner =>
            (m_C_WarningList.GetChildAt(2) as UI_C_GameTip_Spawner);
        private UI_C_GameTip_Passageway m_GameTip_Passageway =>
            (m_C_WarningList.GetChildAt(3) as UI_C_GameTip_Passageway);

        public void Warning_Init()
        {
            m_GameTip_Fly.m_Show.SetHook("AnimStart", () =>
            {
            });
        }

        /// <summary>
        /// Refreshed every frame. A missing core or an unplaced spawner raises its tip and re-binds
        /// the click handler that picks that construct from the inventory for placement. The path
        /// tip shows only when neither of those is raised, although CheckPath is still evaluated.
        /// </summary>
        public void WarningList_Update()
        {
            if (!Main.Game.Data.systemSetting.displayGameWarning)
            {
                m_C_WarningList.visible = false;
                return;
            }

            m_C_WarningList.visible = true;

            bool check = true;

            if (Battle.ConstructLogic.Constructs.Cores.Count == 0)
            {
                m_GameTip_Core.m_State.SetSelectedIndex(1);
                check = false;
                m_GameTip_Core.onClick.Clear();
                m_GameTip_Core.onClick.Add(() =>
                {
                    UICenter.PlaySE("OnPickConstruct");
                    var con = Battle.ConstructLogic.Inventory.GetCoreFromInventory();
                    Battle.StageConstructLogic.SetPlacingConstruct(con);
                });
            }
            else
            {
                m_GameTip_Core.m_State.SetSelectedIndex(0);
            }

            // A debug setting can allow unused spawners, which suppresses this tip.
            if (!DebugCenter.DebugCenter.Setting.AllowUnusedSpawner && Battle.ConstructLogic.Inventory.GetSpawnerFromInventory() != null)
            {
                m_GameTip_Spawner.m_State.SetSelectedIndex(1);
                check = false;
                m_GameTip_Spawner.onClick.Clear();
                m_GameTip_Spawner.onClick.Add(() =>
                {
                    UICenter.PlaySE("OnPickConstruct");
                    var con = Battle.ConstructLogic.Inventory.GetSpawnerFromInventory();
                    Battle.StageConstructLogic.SetPlacingConstruct(con);
                });
            }
            else
            {
                m_GameTip_Spawner.m_State.SetSelectedIndex(0);
            }

            if (!Battle.StageBattleLogic.CheckPath() && check)
            {
                m_GameTip_Passageway.m_State.SetSelectedIndex(1);
                return;
            }

            m_GameTip_Passageway.m_State.SetSelectedIndex(0);
        }

        /// <summary>
        /// Shows the full-screen flying-unit warning only for waves whose path type is Fly, binding
        /// the caller's hooks to the transition's "AnimStart" and "AnimEnd" labels. For any other
        /// path type it sets the tip back to page 0.
        /// </summary>
        public void AerialUnitWarning_Display(FairyGUI.TransitionHook callbackStart, FairyGUI.TransitionHook callbackEnd)
        {
            if (Battle.MonsterLogic.WavePathType is PathTypes.Fly)
            {
                m_GameTip_Fly.m_Show.SetHook("AnimStart", callbackStart);
                m_GameTip_Fly.m_Show.SetHook("AnimEnd", callbackEnd);
                m_GameTip_Fly.m_Size.width = FairyGUI.GRoot.inst.width;
                m_GameTip_Fly.m_Size.height = FairyGUI.GRoot.inst.height;
                m_GameTip_Fly.m_State.SetSelectedIndex(1);
                return;
            }

            m_GameTip_Fly.m_State.SetSelectedIndex(0);
        }


        public void StartWarning_Show()
        {
            SetWarningDetail();
            m_C_NextWave_Warning.m_State.SetSelectedIndex(1);
        }

        public void StartWarning_Hide()
        {
            m_C_NextWave_Warning.m_State.SetSelectedIndex(0);
        }

        /// <summary>
        /// Rebuilds the pre-wave warning list from scratch. Every entry uses the same item
        /// resource, and the controller page selects the message: 0 no core, 1 unplaced spawner, 2
        /// no path, 3 plugin selection pending. Unlike WarningList_Update, the path warning is
        /// listed even when the others are.
        /// </summary>
        public void SetWarningDetail()
        {
            m_C_NextWave_Warning.m_List_.RemoveChildrenToPool();
            if (Battle.ConstructLogic.Constructs.Cores.Count == 0)
            {
                var obj = m_C_NextWave_Warning.m_List_.AddItemFromPool("ui://rkteh6xhgs1kb22d");
                (obj as UI_C_Tip_NextWave_Text).m_State.SetSelectedIndex(0);
            }

            if (!DebugCenter.DebugCenter.Setting.AllowUnusedSpawner && Battle.ConstructLogic.Inventory.GetSpawnerFromInventory() != null)
            {
                var obj = m_C_NextWave_Warning.m_List_.AddItemFromPool("ui://rkteh6xhgs1kb22d");
                (obj as UI_C_Tip_NextWave_Text).m_State.SetSelectedIndex(1);
            }

            if (!Battle.StageBattleLogic.CheckPath())
            {
                var obj = m_C_NextWave_Warning.m_List_.AddItemFromPool("ui://rkteh6xhgs1kb22d");
                (obj as UI_C_Tip_NextWave_Text).m_State.SetSelectedIndex(2);
            }

            if (Battle.StageBattleLogic.IsWaveRequireSelectPlugin && !Battle.StageBattleLogic.IsWaveSelectedPlugin)
            {
                var obj = m_C_NextWave_Warning.m_List_.AddItemFromPool("ui://rkteh6xhgs1kb22d");
                (obj as UI_C_Tip_NextWave_Text).m_State.SetSelectedIndex(3);
            }

            // Resizes the list to its current entries so the panel's size follows the number of
            // warnings.
            m_C_NextWave_Warning.m_List_.ResizeToFit();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // Holding the left button anywhere except on the start button dismisses the pre-wave
            // warning.
            if (UnityEngine.Input.GetMouseButton(0) && FairyGUI.GRoot.inst.touchTarget != m_C_TaskBar.m_Btn_Start)
            {
                StartWarning_Hide();
            }
        }
        #endregion

        #region FakeCursor
        /// <summary>
        /// Time the stick has stayed at zero, used to hold the cursor offset briefly after release.
        /// </summary>
        private float stillCheckCounter;
        /// <summary>
        /// The position is given in global coordinates and converted into GRoot's local space
        /// before placing the cursor.
        /// </summary>
        public void FakeCursor_Show(UnityEngine.Vector2 axis, UnityEngine.Vector2 position)
        {
            FakeCursor_Set(axis);
            UnityEngine.Vector2 vector = FairyGUI.GRoot.inst.GlobalToLocal(position);
            m_C_FakeCursor.position = vector;
            m_C_FakeCursor.visible = true;
        }

        public void FakeCursor_Hide()
        {
            m_C_FakeCursor.visible = false;
        }

        UnityEngine.Vector2 oldPosition;
        UnityEngine.Vector2 newPosition;
        const float CoreMoveSpeed = 0.1f;

        /// <summary>
        /// Moves the cursor's inner dot toward the stick direction. Each axis is clamped to ±2, and
        /// the dot moves at most 0.1 per call and is drawn at 5× the offset, so within ±10 units.
        /// Going from (0,0) toward (2,0) takes 20 calls. The dot darkens with distance, for example
        /// about 0.72 at (2,2).
        /// </summary>
        public void FakeCursor_Set(UnityEngine.Vector2 axis)
        {
            // magnitude: 向量的长度      A.magnitude

            bool StillCheck()
            {
                if (axis.magnitude == 0)
                {
                    stillCheckCounter += UnityEngine.Time.deltaTime;
                    return true;
                }

                stillCheckCounter = 0f;
                return false;
            }

            // StillCheck runs first because it updates the counter. A zero axis keeps the previous
            // offset for 0.5 s before the dot starts returning to the centre.
            if (StillCheck() && stillCheckCounter < 0.5f)
            {
                return;
            }

            axis.x = Math.Max(-2, axis.x);
            axis.x = Math.Min(2, axis.x);
            axis.y = Math.Max(-2, axis.y);
            axis.y = Math.Min(2, axis.y);
            newPosition = axis;

            // Targets within 0.1 are taken directly; farther ones are approached in steps of
            // CoreMoveSpeed along the direction.
            if (UnityEngine.Vector2.Distance(oldPosition, newPosition) > 0.1f)
            {
                newPosition = oldPosition + (newPosition - oldPosition).normalized * CoreMoveSpeed;
            }

            m_C_FakeCursor.m_n56.SetPosition(5 * newPosition.x, 5 * newPosition.y, 0);
            oldPosition = newPosition;

            var wei = 1 - CoreMoveSpeed*oldPosition.magnitude;

            m_C_FakeCursor.m_n56.color = new UnityEngine.Color(wei, wei, wei);
        }
        #endregion

        #region New gear animation

        /// <summary>
        /// Each new item gets its own icon, which is disposed when its show transition ends. The
        /// equipment button's pickup animation plays only after that.
        /// </summary>
        public void NewGearAnimation_Set(EquipmentSystem.Equipment equip)
        {
            var gearIcon = UI_C_NewEquipment.CreateInstance();
            
            m_C_TaskBar.m_C_NewGearAnimeManager_Equipment.AddChild(gearIcon);

            gearIcon.m_Loader_NewEquipment.url = ResourceManager.Inst.GetTextureUrl(equip.Setting.Icon);

            gearIcon.m_Show.Play(() =>
            {
                gearIcon.Dispose();
                m_C_TaskBar.m_Btn_Equip.m_GetEquipment.Play();
            });
        }

        public void NewConstructAnimation_Init()
        {
            // Removing before adding leaves a single subscription after the repeated Init calls.
            Battle.onGainConstruct -= NewConstructAnimation_Set;
            Battle.onGainConstruct += NewConstructAnimation_Set;
        }

        /// <summary>
        /// All gains share the one loader on the building button, so a new gain replaces the icon
        /// and plays the transition again.
        /// </summary>
        public void NewConstructAnimation_Set(Pelrero.ConstructSystem.Construct construct)
        {
            var btn = m_C_TaskBar.m_Btn_Building;
            var gearIcon = btn.m_Loader_NewEquipment;
            gearIcon.m_Loader_NewEquipment.url = ResourceManager.Inst.GetTextureUrl(construct.Setting.Icon);
            gearIcon.m_Show.Play();
        }
        #endregion

        #region Guide
        /// <summary>
        /// Replaces the main tip with the localized text and opens the guide if it is hidden.
        /// </summary>
        public void Guide_SetMainTip(string miscLocalizationKey)
        {
            var text = LocalizationHelper.GetMisc(miscLocalizationKey);
            m_C_Guide.SetMainTip(text);
            if (!m_C_Guide.visible)
            {
                m_C_Guide.Show();
            }
        }

        /// <summary>
        /// Adds a localized tip through AddUniqueTips and opens the guide if it is hidden.
        /// </summary>
        public void Guide_AddUniqueTips(string miscLocalizationKey)
        {
            var text = LocalizationHelper.GetMisc(miscLocalizationKey);
            m_C_Guide.AddUniqueTips(text);
            if (!m_C_Guide.visible)
            {
                m_C_Guide.Show();
            }
        }

        public void Guide_ClearTips()
        {
            m_C_Guide.ClearTips();
        }

        public void Guide_ClearMainTip()
        {
            m_C_Guide.SetMainTip(string.Empty);
        }

        /// <summary>
        /// Hides the guide and empties both the main tip and the tip list.
        /// </summary>
        public void Guide_Clear()
        {
            m_C_Guide.visible = false;
            Guide_ClearMainTip();
            Guide_ClearTips();
        }
        #endregion


        #region Shotcuts
        public void Event_EscKey()
        {
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            {
                // Escape is sent to the UI FSM as "ExitMenu".
                Battle.UIFSMLogic.SendSignal("ExitMenu");
            }
        }

        public void ShowMessage_Disband()
        {
            isMessageAvailable = false;
        }

        public void ShowMessage_Permit()
        {
            isMessageAvailable = true;
        }

        /// <summary>
        /// Hotkeys are enabled only on m_State page 0 with no cutscene playing. Page 1 (battle
        /// stage) and page 2 (plugin selection) both disable them.
        /// </summary>
        public void UpdateHotkeyEnable()
        {
            if (m_State.selectedIndex != 0)
            {
                Battle.IsHotkeyEnabled = false;
                return;
            }

            if (Battle.IsPlayingCutScene)
            {
                Battle.IsHotkeyEnabled = false;
                return;
            }

            Battle.IsHotkeyEnabled = true;
        }
        #endregion

        #region Common
        /// <summary>
        /// Clears the sub-panels and message containers first, then passes the view to
        /// ResetUtility.Reset. The fields marked with Reset attributes, m_rightObjects and
        /// isMessageAvailable, are handled there.
        /// </summary>
        public void Reset()
        {
            TaskBarEquipment_Clear();
            TaskBarConstreuct_Clear();
            Shop_ClearShopItem();
            CoreHP_Clear();
            TopPanel_Clear();
            MonsterHud_Clear();
            Guide_Clear();
            BuildingMessage_Clear();
            EquipmentMessage_Clear();
            ResetUtility.Reset(this);
        }
        #endregion
    }
}
