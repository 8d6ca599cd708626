// Tests of entering a battle and its build phase, each played from the host's start with the player's clicks, mouse and keys.
using System.Linq;
using Pelrero.Gameplay;
using UnityEngine;
using Xunit;
using static Play;

public class BattleBuildTests
{
    private static Battle Battle => Main.Battle;

    /// <summary>
    /// Each entry is the construct's setting key followed by its coordinate, as in "Core(6, 6, 0)".
    /// The entries are sorted ordinally so that tests can compare whole arrays regardless of the
    /// order in which constructs were added. Under ordinal order, capitals sort before lowercase,
    /// so "Turret_Gun_1(…)" ('T') comes before "spawner(…)" ('s') in the expected arrays.
    /// </summary>
    private static string[] MapConstructs() => Battle.ConstructLogic.Constructs.Select(c => $"{c.Setting.Key}{c.Coord}").OrderBy(s => s, System.StringComparer.Ordinal).ToArray();

    /// <summary>
    /// The inventory holds one item per unit, so counting the items with a key gives how many of
    /// that construct remain to be placed.
    /// </summary>
    private static int InventoryCount(string key) => Battle.ConstructLogic.Inventory.Items.Count(c => c.Setting.Key == key);

    [Fact]
    public void EnteringABattleShowsTheLevelsMoneyAndTheMapsInitialConstructs() => Run<BattleBuildTests>(nameof(EnterBattleFromTheMenu));

    private static void EnterBattleFromTheMenu()
    {
        Start();
        EnterBattle();
        var view = UICenter.View_Battle_Main;
        Assert.True(view.visible);
        // The level's starting money is shown as the plain text "200".
        Assert.Equal("200", view.m_C_Main_Title.m_Text_Money.text);
        var keys = new[] { "Core", "spawner", "Turret_Gun_1", "Turret_Cannon_1", "Platform", "Floor_Line" };
        // Building(key) is the building-list entry for a construct, and its number is the
        // inventory count, read here before anything is placed.
        Assert.Equal(new[] { "1", "2", "2", "1", "2", "1" }, keys.Select(key => Building(key).m_Text_Num.text));
        Assert.Equal(new[] { "核心", "出怪点", "机枪", "加农炮", "平台", "地板" }, keys.Select(key => Building(key).m_Text_DevName.text));
    }

    [Fact]
    public void PlacingPutsTheCoreSpawnerTurretAndPlatformOnTheClickedCells() => Run<BattleBuildTests>(nameof(PlaceConstructs));

    private static void PlaceConstructs()
    {
        Start();
        EnterBattle();
        Place("Core", 6, 6);
        Place("spawner", 1, 1);
        Place("Turret_Gun_1", 3, 3);
        Place("Platform", 4, 2);
        // A turret put on the platform's cell stands on top of it.
        Place("Turret_Cannon_1", 4, 2);
        // Ground and Terrain at (0, 0, 0) appear although nothing placed them. The cannon's z of 1
        // shows it stacked above the platform at (4, 2, 0).
        Assert.Equal(new[] { "Core(6, 6, 0)", "Ground(0, 0, 0)", "Platform(4, 2, 0)", "Terrain(0, 0, 0)", "Turret_Cannon_1(4, 2, 1)",
            "Turret_Gun_1(3, 3, 0)", "spawner(1, 1, 0)" }, MapConstructs());
        // Each placement takes one unit from the inventory: Core goes from 1 to 0, Turret_Gun_1
        // from 2 to 1, and the spawner entry's text goes from "2" to "1".
        Assert.Equal(0, InventoryCount("Core"));
        Assert.Equal(1, InventoryCount("Turret_Gun_1"));
        Assert.Equal("1", Building("spawner").m_Text_Num.text);
    }

    // A cell that refuses (taken by the core; on top of a platform, a foundation the core can't stand on) leaves the map and the
    // inventory as they were and shows why.
    [Fact]
    public void ARefusedCellLeavesTheInventoryUnchanged() => Run<BattleBuildTests>(nameof(PlaceOnRefusingCells));

    private static void PlaceOnRefusingCells()
    {
        Start();
        EnterBattle();
        Place("Core", 6, 6);
        Place("Platform", 2, 2);
        // This snapshot is taken after the two valid placements, so the later comparison covers
        // only the refused attempts.
        var before = MapConstructs();
        // The core's cell refuses the spawner, yet the spawner stays the construct being placed,
        // which is why BuildableTest can examine it and the next click can try another cell.
        Place("spawner", 6, 6);
        Assert.Equal(Map.BuildTestResults.InvalidFoundation, Battle.ConstructLogic.BuildableTest(Battle.StageConstructLogic.PlacingConstruct));
        ClickAt(Cell(2, 2));
        Assert.Equal(before, MapConstructs());
        // Both refusals left the spawner count at its starting 2.
        Assert.Equal(2, InventoryCount("spawner"));
        Assert.True(UICenter.View_Battle_Main.m_C_PlaceTip.visible);
        Assert.Equal("地基不符", UICenter.View_Battle_Main.m_C_PlaceTip.m_Text_Tip.text);
    }

    // Once the spawner and the core stand, the monsters' paths between them are found.
    [Fact]
    public void PlacingTheSpawnerAndTheCoreFindsThePath() => Run<BattleBuildTests>(nameof(PlaceSpawnerAndCore));

    private static void PlaceSpawnerAndCore()
    {
        Start();
        EnterBattle();
        Place("spawner", 1, 1);
        Place("spawner", 1, 6);
        // With spawners but no core, the battle stage can't begin.
        Assert.False(Battle.StageBattleLogic.CanEnterBattleStage());
        Place("Core", 6, 1);
        var spawner = Battle.ConstructLogic.Map.GetConstruct((1, 1, 0));
        Assert.True(Battle.StageBattleLogic.CanEnterBattleStage());
        // The spawner at (1, 1) and the core at (6, 1) share a row, and the five edges asserted
        // here match the 6 − 1 cells between them.
        Assert.Equal(5, spawner.PathDict[PathTypes.Standard].edges.Count);
    }

    [Fact]
    public void TheRotateKeyTurnsTheConstructBeingPlaced() => Run<BattleBuildTests>(nameof(RotateWhilePlacing));

    private static void RotateWhilePlacing()
    {
        Start();
        EnterBattle();
        Click(Building("Turret_Gun_1"));
        // The mouse is moved over the target cell before the key presses and before the click.
        Input.mousePosition = Cell(3, 3);
        Press(KeyCode.R);
        Press(KeyCode.R);
        ClickAt(Cell(3, 3));
        // Two presses of R leave a DirCode of 2, which is two rotation steps from the start.
        Assert.Equal(2, Battle.ConstructLogic.Map.GetConstruct((3, 3, 0)).Rotate.DirCode);
    }

    [Fact]
    public void TheFloorLineIsLaidCellAfterCell() => Run<BattleBuildTests>(nameof(LayFloorLine));

    private static void LayFloorLine()
    {
        Start();
        EnterBattle();
        Click(Building("Floor_Line"));
        ClickAt(Cell(2, 5));
        ClickAt(Cell(3, 5));
        Assert.Equal(1, InventoryCount("Floor_Line"));
        ClickAt(Cell(3, 6));
        var line = Battle.ConstructLogic.Constructs.Single(c => c.Setting.Key == "Floor_Line");
        // All three cells belong to one construct, and each item's WorldCoord records where it was
        // laid.
        Assert.Equal(new[] { "(2, 5, 0)", "(3, 5, 0)", "(3, 6, 0)" }, line.Items.Select(i => i.WorldCoord.ToString()));
        Assert.Equal(0, InventoryCount("Floor_Line"));
        // Clicked once the player stops laying (right click), the line shows its message: its cell's size and how to turn it.
        ClickAt(Cell(7, 7), 1);
        ClickAt(Cell(3, 5));
        var message = UICenter.View_Battle_Main.m_C_ConstructMessage;
        Assert.True(message.visible);
        // The first child of the message list is the basic section, which holds the size and the
        // description.
        var basic = (PelreroBattleUI.UI_C_ConstructMessage_Basic)message.m_List_ConstructMessage.GetChildAt(0);
        Assert.Equal("1x1x1", basic.m_Text_Size.text);
        Assert.Equal("一格接一格地铺开，按R转向", ((PelreroBattleUI.UI_C_ConstructMessage_Basic_Des)basic.m_n23.GetChildAt(0)).m_Text_Description.text);
    }

    // A right click takes a construct back into the inventory; the remove-all-spawners key takes every spawner back.
    [Fact]
    public void RightClickAndTheSpawnerKeyTakeConstructsBack() => Run<BattleBuildTests>(nameof(RemoveConstructs));

    private static void RemoveConstructs()
    {
        Start();
        EnterBattle();
        Place("Turret_Gun_1", 3, 3);
        Place("spawner", 1, 1);
        Place("spawner", 1, 5);
        // The extra argument 1 makes this a right click, which puts the turret back so its count
        // returns from 1 to 2.
        ClickAt(Cell(3, 3), 1);
        Assert.Equal(2, InventoryCount("Turret_Gun_1"));
        Press(KeyCode.T);
        Assert.Equal(2, InventoryCount("spawner"));
        // After both removals, only the Ground and Terrain entries remain in the map list.
        Assert.Equal(new[] { "Ground(0, 0, 0)", "Terrain(0, 0, 0)" }, MapConstructs());
    }

    [Fact]
    public void TheCameraMovesTurnsAndZoomsWithKeysAndMouse() => Run<BattleBuildTests>(nameof(MoveCamera));

    private static void MoveCamera()
    {
        Start();
        EnterBattle();
        var camera = Camera.main.transform;
        var start = camera.position;
        Input.SetKey(KeyCode.D, true);
        Frames(10);
        Input.SetKey(KeyCode.D, false);
        // Holding D for ten frames must move the camera more than one unit along +x.
        Assert.True(camera.position.x > start.x + 1);
        var forward = camera.forward;
        Input.mousePosition = new Vector3(900, 500);
        // Mouse button 2 held with a "Mouse X" axis value of 5 turns the camera. The axis is reset
        // before the extra frames so that the turning stops.
        Input.SetMouseButton(2, true);
        Input.SetAxis("Mouse X", 5);
        Frames(5);
        Input.SetMouseButton(2, false);
        Input.SetAxis("Mouse X", 0);
        Frames(2);
        // The y components are zeroed before the angle is taken, so only the horizontal turn,
        // which must exceed 20 degrees, is measured.
        Assert.True(Vector3.Angle(Vector3.Scale(forward, new Vector3(1, 0, 1)), Vector3.Scale(camera.forward, new Vector3(1, 0, 1))) > 20);
        Input.SetAxis("Mouse ScrollWheel", 0.1f);
        Frames(1);
        Input.SetAxis("Mouse ScrollWheel", 0);
        // One frame of 0.1 scroll must leave the camera distance at 7, checked to three decimal
        // places.
        Assert.Equal(7f, Battle.gameCamera.cameraDistance, 3);
    }

    [Fact]
    public void TheBuildingMenuOpensAndClosesByItsButtonAndKey() => Run<BattleBuildTests>(nameof(ToggleBuildingMenu));

    private static void ToggleBuildingMenu()
    {
        Start();
        EnterBattle();
        var list = UICenter.View_Battle_Main.m_C_BuildingList;
        // The building list starts hidden; the task-bar button shows it, and each press of B
        // toggles it.
        Assert.False(list.visible);
        Click(UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Building);
        Assert.True(list.visible);
        Press(KeyCode.B);
        Assert.False(list.visible);
        Press(KeyCode.B);
        Assert.True(list.visible);
    }
}
