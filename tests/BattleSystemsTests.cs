// Tests of the battle's own systems (shop, turret lottery, crafting, equipment and items, level effects and plugins, panels,
// speed and pause, giving up), each played from the host's start with the player's clicks, mouse and keys.
using System.Linq;
using FairyGUI;
using Pelrero.Gameplay;
using PelreroBattleUI;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each public [Fact] only passes the name of a private static scenario to
/// Run&lt;BattleSystemsTests&gt;. The properties below are expression-bodied, so they read Main and
/// UICenter again on every access and always see the battle current at that moment.
/// </summary>
public class BattleSystemsTests
{
    private static Battle Battle => Main.Battle;

    private static UI_View_BattleMainUI View => UICenter.View_Battle_Main;

    /// <summary>
    /// Counts the inventory entries whose setting key matches, so duplicates each count. A key that
    /// is absent gives 0, which the crafting tests use to show that nothing was given.
    /// </summary>
    private static int InventoryCount(string key) => Battle.ConstructLogic.Inventory.Items.Count(c => c.Setting.Key == key);

    /// <summary>
    /// Looks up the construct at (x, y) with a third coordinate of 0 and returns its turret. The
    /// tests call it only on cells where PlaceOne put a turret.
    /// </summary>
    private static Pelrero.TurretSystem.Turret TurretAt(int x, int y) => Battle.ConstructLogic.Map.GetConstruct((x, y, 0)).Turret;

    /// <summary>
    /// Evaluates the turret's own "Attack" query. Tests compare it before and after a change, so
    /// only the difference (+5 or +20) is checked, never the base value.
    /// </summary>
    private static double Attack(Pelrero.TurretSystem.Turret turret) => turret.LocalQuery("Attack").ExecuteAsDouble();

    /// <summary>
    /// The array follows the shop list's child order, which the shop test expects to be gun then
    /// cannon. The cast throws if any child is not a UI_C_ShopItem.
    /// </summary>
    private static UI_C_ShopItem[] ShopItems() => View.m_C_Shop.m_List_ShopItem.GetChildren().Cast<UI_C_ShopItem>().ToArray();

    /// <summary>
    /// The keys of the turrets the supply currently offers, in order; index 0 matches the first
    /// card of the supply list.
    /// </summary>
    private static string[] LotteryResults() => Battle.TurretLottery.Results.Select(s => s.Key).ToArray();

    // Places the construct, then stops placing (right click) so that the mouse selects and hovers again.
    private static void PlaceOne(string key, int x, int y)
    {
        Place(key, x, y);
        // The right click (button 1) is sent only while a construct is still held for placing.
        // Cell (7, 7) lies away from the cells (3, 3) and (4, 3) that the tests place on.
        if (Battle.StageConstructLogic.PlacingConstruct != null)
            ClickAt(Cell(7, 7), 1);
    }

    [Fact]
    public void TheShopSellsItsItemsForTheirPrice() => Run<BattleSystemsTests>(nameof(BuyInTheShop));

    private static void BuyInTheShop()
    {
        // Every scenario starts the host, then enters the battle; Battle and View are read only
        // after both steps.
        Start();
        EnterBattle();
        Click(View.m_C_TaskBar.m_Btn_Shop);
        Assert.True(View.m_C_Shop.visible);
        var items = ShopItems();
        // The names are in the battle's language; in MenuTests the same list reads "Gun I",
        // "Cannon I" once English is chosen.
        Assert.Equal(new[] { "机枪 I", "加农炮 I" }, items.Select(i => i.m_Text_Name.text));
        Assert.Equal(new[] { "30", "50" }, items.Select(i => i.m_Text_Cost.text));
        Click(items[0].m_n23);
        Click(items[1].m_n23);
        // Starting money 200, minus 30 for the gun and 50 for the cannon, leaves 120.
        Assert.Equal(200 - 30 - 50, Battle.Money);
        // With the refused-purchase test, these counts show the start holds 2 guns and 1 cannon, a
        // gun purchase adds 1 and a cannon purchase adds 2: 2 + 1 = 3 guns and 1 + 2 = 3 cannons.
        Assert.Equal(3, InventoryCount("Turret_Gun_1"));
        Assert.Equal(3, InventoryCount("Turret_Cannon_1"));
        // The same P key that opens the shop in the next test closes it here.
        Press(KeyCode.P);
        Assert.False(View.m_C_Shop.visible);
    }

    // Once the money is spent, a purchase takes nothing and gives nothing.
    [Fact]
    public void APurchaseWithoutTheMoneyIsRefused() => Run<BattleSystemsTests>(nameof(BuyWithoutMoney));

    private static void BuyWithoutMoney()
    {
        Start();
        EnterBattle();
        Press(KeyCode.P);
        var cannon = ShopItems()[1];
        // Four cannons at 50 spend the 200 exactly.
        for (var i = 0; i < 4; i++)
            Click(cannon.m_n23);
        Assert.Equal(0, Battle.Money);
        // With 0 left, both the cannon (50) and the gun (30) must be refused.
        Click(cannon.m_n23);
        Click(ShopItems()[0].m_n23);
        Assert.Equal(0, Battle.Money);
        // 1 cannon at the start plus 2 for each of the 4 purchases makes 9.
        Assert.Equal(1 + 4 * 2, InventoryCount("Turret_Cannon_1"));
        Assert.Equal(2, InventoryCount("Turret_Gun_1"));
    }

    [Fact]
    public void TheLotteryDrawsATurretRefreshesAndUpgradesTheSupplyForMoney() => Run<BattleSystemsTests>(nameof(DrawFromTheLottery));

    private static void DrawFromTheLottery()
    {
        Start();
        EnterBattle();
        Press(KeyCode.L);
        var supply = View.m_C_Supply;
        Assert.True(supply.visible);
        Assert.Equal(3, supply.m_List_Cards.m_List_Cards_0.numChildren);
        // Supply level 1, refresh cost 10, upgrade cost 50, all as shown text.
        Assert.Equal(("1", "10", "50"), (supply.m_Text_SupplyLevel.text, supply.m_Btn_Refresh.m_Btn_Refresh.m_Text_Cost.text, supply.m_C_Upgrade.m_Btn_Upgrade.m_Text_Cost.text));
        Click(supply.m_Btn_Refresh);
        // 200 - 10 = 190 after the refresh; the upgrade on the next step brings it to 190 - 50 =
        // 140.
        Assert.Equal(190, Battle.Money);
        Click(supply.m_C_Upgrade);
        Assert.Equal(140, Battle.Money);
        Assert.Equal(2, Battle.SupplyLevel);
        Assert.Equal("2", supply.m_Text_SupplyLevel.text);
        // The frames pass before the offer is read, so the key read is the one on the card gained
        // at index 0.
        Frames(60);
        var drawn = LotteryResults()[0];
        var before = InventoryCount(drawn);
        Click(((UI_C_Supply_Item)supply.m_List_Cards.m_List_Cards_0.GetChildAt(0)).m_Btn_Gain);
        Assert.Equal(before + 1, InventoryCount(drawn));
        // After the single gain the lottery's remaining number is 0.
        Assert.Equal(0, Battle.TurretLotteryNumber);
    }

    // The weights of supply level 1 offer only the turrets of supply 0; those of level 2 only the turrets of supply 1.
    [Fact]
    public void TheSupplyLevelsWeightsChooseTheTurretsOffered() => Run<BattleSystemsTests>(nameof(RefreshAtEachSupplyLevel));

    private static void RefreshAtEachSupplyLevel()
    {
        Start();
        EnterBattle();
        Press(KeyCode.L);
        var offered = LotteryResults().ToList();
        // The opening offer and four refreshes, each at 10, are pooled; each refresh waits 30
        // frames before its results are read.
        for (var i = 0; i < 4; i++)
        {
            Click(View.m_C_Supply.m_Btn_Refresh);
            Frames(30);
            offered.AddRange(LotteryResults());
        }
        Assert.All(offered, key => Assert.Contains(key, new[] { "Turret_Gun_1", "Turret_Cannon_1" }));
        // The upgrade to level 2 replaces the pool, so nothing offered at level 1 is checked
        // against level 2's turrets.
        Click(View.m_C_Supply.m_C_Upgrade);
        Frames(30);
        offered = LotteryResults().ToList();
        for (var i = 0; i < 4; i++)
        {
            Click(View.m_C_Supply.m_Btn_Refresh);
            Frames(30);
            offered.AddRange(LotteryResults());
        }
        Assert.All(offered, key => Assert.Contains(key, new[] { "Turret_Gun_2", "Turret_Cannon_2" }));
    }

    // The ingredients placed on the map, chosen in the merge menu opened from the recipe panel.
    private static UI_C_HighTower OpenCannonRecipeAndChooseThePlacedIngredients()
    {
        // C opens the recipe panel; formula 1 is the cannon recipe whose merge view opens.
        Press(KeyCode.C);
        Click(View.m_C_TopPanel.m_C_RecipePanel.m_List_Formulas.GetChildAt(1));
        var merge = View.m_C_Recipe;
        Assert.True(merge.visible);
        // Materials whose type controller is at index 3 are taken to be the ones on the map.
        // ToArray fixes that set before any click is made.
        foreach (var material in merge.m_List_Materials.GetChildren().Cast<UI_C_Materials_TheTower_Item>().Where(m => m.m_Type.selectedIndex == 3).ToArray())
            Click(material);
        // The compound button of this part crafts recipe item 1.
        return ((UI_C_Recipe_Item)merge.m_List_Items.GetChildAt(1)).m_C_2to1.m_C_HighTower;
    }

    [Fact]
    public void CraftingTakesThePlacedIngredientsAndTheCostAndGivesTheTargetWithItsMods() => Run<BattleSystemsTests>(nameof(CraftACannon));

    private static void CraftACannon()
    {
        Start();
        EnterBattle();
        PlaceOne("Turret_Gun_1", 3, 3);
        PlaceOne("Turret_Cannon_1", 4, 3);
        Click(OpenCannonRecipeAndChooseThePlacedIngredients().m_Btn_Compound);
        // The craft costs 40: 200 - 40 = 160.
        Assert.Equal(200 - 40, Battle.Money);
        // Both placed ingredients are consumed, so no turret is left on the map.
        Assert.Empty(Battle.ConstructLogic.Constructs.Turrets);
        var cannon = Battle.ConstructLogic.Inventory.Items.Single(c => c.Setting.Key == "Turret_Cannon_2");
        // Sorting makes the check independent of the order the mods were added.
        Assert.Equal(new[] { "Mod_Crit", "Mod_Sharp" }, cannon.Turret.Mods.Select(m => m.Setting.Key).OrderBy(k => k));
        var example = Battle.ConstructLogic.GetConstructExampleBySetting(cannon.Setting).Turret;
        // The template from the cannon's setting gives the unmodded attack. Mod_Sharp alone adds 5
        // in the item test, so Mod_Crit adds nothing to Attack here.
        Assert.Equal(Attack(example) + 5, Attack(cannon.Turret));
    }

    // With an ingredient taken back out of its slot, the merge button (armed while both were in) crafts nothing.
    [Fact]
    public void ARecipeWhoseSlotsAreNotMetIsRefused() => Run<BattleSystemsTests>(nameof(CraftWithAMissingIngredient));

    private static void CraftWithAMissingIngredient()
    {
        Start();
        EnterBattle();
        PlaceOne("Turret_Gun_1", 3, 3);
        PlaceOne("Turret_Cannon_1", 4, 3);
        var target = OpenCannonRecipeAndChooseThePlacedIngredients();
        // A second click on material 0 takes it back out of its slot.
        Click(View.m_C_Recipe.m_List_Materials.GetChildAt(0));
        Click(target.m_Btn_Compound);
        // Money stays 200, both turrets stay placed and no Turret_Cannon_2 appears.
        Assert.Equal(200, Battle.Money);
        Assert.Equal(2, Battle.ConstructLogic.Constructs.Turrets.Count());
        Assert.Equal(0, InventoryCount("Turret_Cannon_2"));
    }

    // The battle gains its first equipment at its start; the equipment bar lists it and shows its effect; upgraded for its cost
    // and dragged onto the slot the turret-equipment menu shows over a placed turret, it equips that turret and raises its
    // attack by its upgraded effect.
    [Fact]
    public void EquipmentGainedShowsInTheBarAndEquippedRaisesTheTurretsAttack() => Run<BattleSystemsTests>(nameof(EquipATurret));

    private static void EquipATurret()
    {
        Start();
        EnterBattle();
        // Battle.Equipments holds the item as well; the keys are sorted before comparing.
        Assert.Equal(new[] { "Equip_Damage", "Item_Bomb" }, Battle.Equipments.Select(e => e.Setting.Key).OrderBy(k => k));
        PlaceOne("Turret_Gun_1", 3, 3);
        var turret = TurretAt(3, 3);
        var attack = Attack(turret);
        Click(View.m_C_TaskBar.m_Btn_Equip);
        var bar = View.m_C_EquipList;
        Assert.Equal(1, bar.m_List_Equip.numChildren);
        Assert.Equal(1, bar.m_List_Prop.numChildren);
        // Pointed at, the equipment's message lists its one effect.
        PointAt(bar.m_List_Equip.GetChildAt(0));
        // A few frames let the hover message build its description list.
        Frames(3);
        Assert.Equal(new[] { "攻击力+10" }, View.m_C_EquipMessage.m_List_Desc.GetChildren().Cast<UI_C_EquipMessage_Description>().Select(d => d.m_Text_Description.text));
        // Clicked, it offers its upgrade for its cost; confirmed, the upgrade is paid and doubles its effect.
        Click(bar.m_List_Equip.GetChildAt(0));
        Assert.Equal("把装备从1级升到2级，花费20？", View.m_C_Window_Tip.m_Text_Target.text);
        Click(View.m_C_Window_Tip.m_Btn_Confirm);
        // The upgrade costs 20: 200 - 20 = 180.
        Assert.Equal(180, Battle.Money);
        Press(KeyCode.LeftAlt);
        Assert.True(Battle.UIFSMLogic.FSM.S_TurretEquipment.IsActive);
        var cell = Cell(3, 3);
        // Unity's mouse y counts up from the bottom of the screen and FairyGUI's position counts
        // down from the top, so the cell's y is flipped. The nearest menu is the one over the
        // turret.
        var menu = View.GetChildren().OfType<UIPackage_Main.UI_C_TurretEquipment>()
            .OrderBy(m => Vector2.Distance(m.position, new Vector2(cell.x, Screen.height - cell.y))).First();
        // The equipment that can be equipped; Item_Bomb is the other entry.
        var equipment = Battle.EquipmentInventory.Items.Single(e => e.Setting.CanEquip);
        ((UI_Btn_ItemEquip)bar.m_List_Equip.GetChildAt(0)).m_Loader_Equip.onDragStart.Call(0);
        Input.mousePosition = cell;
        menu.m_List_Equipment.GetChildAt(0).onDrop.Call(equipment);
        DragDropManager.inst.dragAgent.onDragEnd.Call();
        Frames(5);
        Assert.Equal(turret, equipment.Turret);
        Assert.Equal(0, bar.m_List_Equip.numChildren);
        // The effect of 10 doubled by the upgrade gives +20.
        Assert.Equal(attack + 20, Attack(turret));
    }

    // Right-clicking the item in the bar enters the item-use state; the turret picked in its window gets the item's effect.
    [Fact]
    public void AnItemIsUsedOnTheTurretPickedInItsWindow() => Run<BattleSystemsTests>(nameof(UseAnItem));

    private static void UseAnItem()
    {
        Start();
        EnterBattle();
        PlaceOne("Turret_Gun_1", 3, 3);
        PlaceOne("Turret_Cannon_1", 4, 3);
        var cannon = TurretAt(4, 3);
        var attack = Attack(cannon);
        // G opens the equipment bar, whose item list holds the bomb.
        Press(KeyCode.G);
        ((UI_Btn_ItemEquip)View.m_C_EquipList.m_List_Prop.GetChildAt(0)).onRightClick.Call();
        Frames(5);
        Assert.True(Battle.FSMLogic.FSM.S_Construct_ItemUse.IsActive);
        var window = View.m_C_Window_Turret;
        Assert.True(window.visible);
        // The row is chosen by the cannon's index in Constructs.Turrets, which the window's list
        // is taken to follow.
        Click(window.m_List_Tower.GetChildAt(Battle.ConstructLogic.Constructs.Turrets.ToList().IndexOf(cannon.construct)));
        Click(window.m_Btn_Confirm);
        // Confirming ends the item-use state.
        Assert.False(Battle.FSMLogic.FSM.S_Construct_ItemUse.IsActive);
        Assert.Equal(new[] { "Mod_Sharp" }, cannon.Mods.Select(m => m.Setting.Key));
        Assert.Equal(attack + 5, Attack(cannon));
        // Only the picked turret receives Mod_Sharp; the gun keeps no mods.
        Assert.Empty(TurretAt(3, 3).Mods);
        // The used item leaves the battle's equipment.
        Assert.DoesNotContain(Battle.Equipments, e => e.Setting.Key == "Item_Bomb");
    }

    // A level effect chosen on the level page acts in the battle: the supply's refresh costs 5 less.
    [Fact]
    public void ALevelEffectChosenOnTheLevelPageActsInTheBattle() => Run<BattleSystemsTests>(nameof(ChooseALevelEffect));

    private static void ChooseALevelEffect()
    {
        Start();
        var menu = UICenter.View_Game_Main;
        Click(menu.m_C_Start.m_Btn_Start);
        // The up arrow moves to Normal_1 before the effect tab is opened; effect 1 is Thrift.
        Click(menu.m_C_Level.m_Btn_LevelUp);
        Click(menu.m_C_Level.m_Btn_LevelEffect);
        Click(menu.m_C_Level.m_C_LevelEffect.m_List_LevelEffect.GetChildAt(1));
        Click(menu.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        Assert.Equal(new[] { "LevelEffect_Thrift" }, Battle.LevelEffects.Select(e => e.Setting.Key));
        Press(KeyCode.L);
        Click(View.m_C_Supply.m_Btn_Refresh);
        // Thrift cuts the 10 refresh by 5: 200 - 5 = 195.
        Assert.Equal(195, Battle.Money);
    }

    // The second difficulty's level has eight base waves; at the first plugin wave (8) the player picks Thrift among the plugins
    // offered and confirms: its cheaper refresh starts a wave later, as its setting says, and lasts its two waves.
    [Fact]
    public void APluginPickedAtItsWaveActsForItsDuration() => Run<BattleSystemsTests>(nameof(PickAPlugin));

    private static void PickAPlugin()
    {
        Start();
        EnterBattle();
        // Winning the first normal difficulty and leaving makes Normal_2 the current difficulty
        // for the next start.
        WinTheBaseWaves();
        LeaveTheWonBattle();
        Click(UICenter.View_Game_Main.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        Assert.Equal("Normal_2", Main.Game.DifficultyCurrent.Setting.Key);
        // Alpha3 sets the time scale to 4, as SpeedAndPause shows, to shorten the waves.
        Press(KeyCode.Alpha3);
        Build(true);
        // Seven waves are fought; the plugin panel shows before wave 8.
        for (var i = 0; i < 7; i++)
            FightWave();
        var panel = View.m_C_Selected_Plugin;
        Assert.True(panel.visible);
        Assert.Equal(Battle.C_StageBattleLogic.WaveTypes.Base, Battle.StageBattleLogic.Wave_GetCurrentWaveData().type);
        var card = panel.m_List_Plugins.GetChildren().Cast<UI_C_Plugin_Selected_Item>().First(c => c.GetSetting().Key == "Plugin_Thrift");
        // The card's select box is ticked before the card is clicked.
        Tick(card.m_Btn_Select, true);
        Click(card);
        Click(panel.m_C_Btn_Confirm.m_Btn_Confirm);
        Assert.Equal(new[] { "Plugin_Thrift" }, Battle.SystemPluginLogic.SystemPlugins.Select(p => p.Setting.Key));
        var costs = new System.Collections.Generic.List<double>();
        for (var wave = 8; wave <= 11; wave++)
        {
            // When the view's m_n53 panel shows, it is confirmed before the wave is fought.
            if (View.m_n53.visible)
                Click(View.m_n53.m_Btn_Confirm);
            Assert.Equal(wave, Battle.StageBattleLogic.WaveNumber);
            // The refresh cost is recorded through a callback while each wave runs.
            FightWave(() => costs.Add(Battle.TurretLottery_RefreshCost));
        }
        // Wave 8 still costs 10, waves 9 and 10 cost 5, and wave 11 is back at 10.
        Assert.Equal(new[] { 10.0, 5, 5, 10 }, costs);
    }

    // The mouse held over a task bar button shows its tooltip once the button's hover time has passed; it goes when the mouse
    // leaves.
    [Fact]
    public void ATooltipShowsOverATaskBarButtonAfterItsTimeAndGoesWhenTheMouseLeaves() => Run<BattleSystemsTests>(nameof(HoverATaskBarButton));

    private static void HoverATaskBarButton()
    {
        Start();
        EnterBattle();
        var tooltip = View.m_C_ToolTip;
        PointAt(View.m_C_TaskBar.m_Btn_Rank);
        // After 40 frames the hover time has not passed; after 70 it has.
        Frames(40);
        Assert.False(tooltip.visible);
        Frames(30);
        Assert.True(tooltip.visible);
        Assert.Equal(("排行", "查看炮塔的伤害排行。"), (tooltip.m_Text_ToolTip_Title.text, tooltip.m_Text_ToolTip.text));
        // Moving the mouse onto a map cell hides the tooltip within 2 frames.
        Input.mousePosition = Cell(3, 3);
        Frames(2);
        Assert.False(tooltip.visible);
    }

    [Fact]
    public void TheMenusAndTheMessagesShowWhatThePlayerPointsAt() => Run<BattleSystemsTests>(nameof(OpenPanels));

    private static void OpenPanels()
    {
        Start();
        EnterBattle();
        var ui = Battle.UIFSMLogic.FSM;
        Click(View.m_C_TaskBar.m_Btn_Rank);
        Assert.True(View.m_C_Rank.visible);
        // K closes the rank panel the button opened.
        Press(KeyCode.K);
        Assert.False(View.m_C_Rank.visible);
        Click(View.m_C_TaskBar.m_Btn_Overview);
        // Each of the button, M and C switches both the UI state and the visible top panel.
        Assert.True(ui.S_TopMenu_Overview.IsActive && View.m_C_TopPanel.m_C_Overview.visible);
        Press(KeyCode.M);
        Assert.True(ui.S_TopMenu_Enemy.IsActive && View.m_C_TopPanel.m_C_NextRoundPanel.visible);
        Press(KeyCode.C);
        Assert.True(ui.S_TopMenu_Recipe.IsActive && View.m_C_TopPanel.m_C_RecipePanel.visible);
        PlaceOne("Turret_Gun_1", 3, 3);
        Input.mousePosition = Cell(3, 3);
        Frames(3);
        Assert.True(View.m_C_BuildingMessage.visible);
        // A one-cell turret reports its size as 1x1x1.
        Assert.Equal("1x1x1", View.m_C_BuildingMessage.m_Text_Size.text);
        Input.mousePosition = Cell(5, 5);
        Frames(3);
        Assert.False(View.m_C_BuildingMessage.visible);
        // A left click on the turret's cell selects its construct.
        ClickAt(Cell(3, 3));
        Assert.Equal(TurretAt(3, 3).construct, Battle.StageConstructLogic.SelectedConstruct);
        Assert.True(View.m_C_TowerMessage.visible);
        Assert.Equal("1x1x1", View.m_C_TowerMessage.m_C_BasicMessage.m_Text_Size.text);
        // The message follows the turret down the screen, above the task bar.
        Assert.Equal(Screen.height - Cell(3, 3).y, View.m_C_TowerMessage.position.y, 1);
        var next = View.m_C_Main_Title.m_Bar_Equip.m_C_NextEquip.m_Loader_Equip;
        PointAt(next);
        Frames(3);
        Assert.True(View.m_C_EquipMessage.visible && ui.S_Message_Equip.IsActive);
        Input.mousePosition = Cell(5, 5);
        Frames(3);
        Assert.False(View.m_C_EquipMessage.visible);
    }

    [Fact]
    public void TheSpeedKeysAndButtonSetTheTimeScaleTheConfigMenuPausesAndTheShortcutsAct() => Run<BattleSystemsTests>(nameof(SpeedAndPause));

    private static void SpeedAndPause()
    {
        Start();
        EnterBattle();
        var speed = View.m_C_Main_Title.m_C_TimeScale;
        // The button cycles 1 → 2 → 4 → 1.
        Click(speed);
        Assert.Equal(2, Main.MainTimeScale);
        Click(speed);
        Assert.Equal(4, Main.MainTimeScale);
        Click(speed);
        Assert.Equal(1, Main.MainTimeScale);
        Press(KeyCode.Alpha3);
        Assert.Equal(4, Main.MainTimeScale);
        Press(KeyCode.Alpha2);
        Assert.Equal(2, Main.MainTimeScale);
        Click(View.m_C_Main_Title.m_C_Menu);
        Assert.True(View.m_C_Config.visible);
        // The open config menu pauses at time scale 0; quitting it restores the previous 2.
        Assert.Equal(0, Main.MainTimeScale);
        Click(View.m_C_Config.m_Btn_Quit);
        Assert.False(View.m_C_Config.visible);
        Assert.Equal(2, Main.MainTimeScale);
        Press(KeyCode.Alpha1);
        Assert.Equal(1, Main.MainTimeScale);
        // With the game running again, B, G and P each open their panel.
        Press(KeyCode.B);
        Assert.True(View.m_C_BuildingList.visible);
        Press(KeyCode.G);
        Assert.True(View.m_C_EquipList.visible);
        Press(KeyCode.P);
        Assert.True(View.m_C_Shop.visible);
    }

    // Back to the menu from the battle's config asks first; confirming ends the battle as a loss, and the summary leads back
    // to the menu.
    [Fact]
    public void GivingUpEndsTheBattleAsALossAndTheMenuReturns() => Run<BattleSystemsTests>(nameof(GiveUp));

    private static void GiveUp()
    {
        Start();
        EnterBattle();
        Click(View.m_C_Main_Title.m_C_Menu);
        Click(View.m_C_Config.m_Btn_BackMainMenu);
        var ask = View.m_C_Config.m_C_Windows;
        Assert.True(ask.visible);
        // The expected text comes from localization, so the check holds in any language.
        Assert.Equal(Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "config_Abandon", "Name"), ask.m_Text_Tip.text);
        Click(ask.m_Btn_Confirm);
        Frames(30);
        Assert.True(Battle.FSMLogic.FSM.S_LevelSummary.IsActive);
        Assert.False(Main.Game.BattleResult.isWin);
        Assert.True(UICenter.View_BattleSummary.visible);
        // Two clicks on the summary bring the player back to the menu.
        ClickAt(new Vector3(900, 500));
        ClickAt(new Vector3(900, 500));
        Frames(10);
        // Leaving the summary clears Main.Battle.
        Assert.Null(Main.Battle);
        Assert.True(Main.FSM.S_Menu.IsActive);
        Assert.True(UICenter.View_Game_Main.visible && UICenter.View_Game_Main.m_C_TaskBar.visible);
    }
}
