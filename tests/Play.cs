// A play of the game for the job tests: each play runs in fresh copies of the game's assemblies (the game's state is static;
// the JSON library's too, as it keeps the types it read save files into),
// with a user data folder of its own, started as the host example starts it; the player acts only through the buttons'
// clicks, list items, and the mouse and keys of the Input stand-in.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using FairyGUI;
using UnityEngine;
using Xunit;

public static class Play
{
    /// <summary>
    /// These assemblies are loaded afresh in each play, so their static state starts new. Anything
    /// else, xUnit included, is shared with the runner, so assertion failures keep the runner's own
    /// exception types.
    /// </summary>
    private static readonly string[] s_own = { "Assembly-CSharp", "UnityEngine", "FairyGUI", "Steamworks", "Utility", "Pelrero.Host", "Pelrero.Tests", "Newtonsoft.Json" };

    // Runs the static method of the test class in a play of its own, in a new data folder unless one is given (a later start
    // of the same player).
    public static void Run<TTests>(string method, string dataFolder = null)
    {
        var folder = dataFolder ?? Directory.CreateTempSubdirectory("pelrero-").FullName;
        // Set before anything of the play runs, so this play's saves go to its own folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        var context = new Context();
        // Types named in saves are looked up in the play's copies.
        using var names = context.EnterContextualReflection();
        try
        {
            // The test class is looked up again in the play's copy of this assembly. Calling
            // typeof(TTests) directly would run the runner's copy against the shared statics.
            context.LoadFromAssemblyName(typeof(Play).Assembly.GetName()).GetType(typeof(TTests).FullName)
                .GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the test's own exception with its stack trace, so the failure is not
            // reported as the reflection wrapper.
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        finally
        {
            context.Unload();
            // A folder passed in is kept, so a later play can start the same player from it.
            if (dataFolder == null)
                Directory.Delete(folder, true);
        }
    }

    private class Context : AssemblyLoadContext
    {
        /// <summary>
        /// The context must be collectible, or Unload below throws.
        /// </summary>
        public Context() : base(true) { }

        /// <summary>
        /// Returning null hands the name to the default context, which yields the shared copy.
        /// </summary>
        protected override Assembly Load(AssemblyName name) =>
            s_own.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
    }

    /// <summary>
    /// One per play, since this class is loaded in each play's context. Only the first error is
    /// kept.
    /// </summary>
    private static string s_error;

    // Inside a play: the game started as the host does, run to its main menu. An error the game logs fails the play.
    public static void Start()
    {
        Application.logMessageReceived += (condition, stackTrace, type) =>
        {
            if (type == LogType.Exception || type == LogType.Error)
                s_error ??= $"{type}: {condition}\n{stackTrace}";
        };
        Host.CreateScene();
        Frames(30);
    }

    public static void Frames(int count)
    {
        Host.RunFrames(count);
        Assert.True(s_error == null, s_error);
    }

    // The player clicks a button (or list item) that they can see and use, then the game runs a few frames.
    public static void Click(GObject button)
    {
        for (var o = button; o != null; o = o.parent)
            Assert.True(o.visible && o.touchable && (o == button || !(o is GButton) || o.enabled), $"{button.name}: {o.name} is hidden or not touchable");
        // A null parent means the object has been taken off the stage.
        Assert.True(button.enabled && button.parent != null, $"{button.name} is disabled or off stage");
        button.onClick.Call();
        Frames(5);
    }

    // Ticks or unticks a check box (a check button turns over as it is clicked).
    public static void Tick(GButton box, bool selected)
    {
        // Sets the state outright rather than toggling it, so the result does not depend on how
        // the box stood before.
        box.selected = selected;
        box.onChanged.Call();
        Frames(3);
    }

    // Presses a key for one frame.
    public static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frames(1);
        Input.SetKey(key, false);
        Frames(2);
    }

    // Moves the mouse to a screen point, clicks the button there, lets the game run a few frames.
    public static void ClickAt(Vector3 screen, int button = 0)
    {
        Input.mousePosition = screen;
        // One frame with the mouse at rest before the button goes down.
        Frames(1);
        Input.SetMouseButton(button, true);
        Frames(1);
        Input.SetMouseButton(button, false);
        Frames(3);
    }

    // Moves the mouse over the middle of a part of the screen (the UI's y grows downwards, the mouse's upwards).
    public static void PointAt(GObject part)
    {
        var p = part.LocalToRoot(new Vector2(part.width / 2, part.height / 2), GRoot.inst);
        // With a screen 1080 high, a UI y of 100 becomes a mouse y of 980.
        Input.mousePosition = new Vector3(p.x, Screen.height - p.y);
        Frames(1);
    }

    // The screen point where the main camera shows a world position.
    public static Vector3 ScreenOf(Vector3 world) => Camera.main.WorldToScreenPoint(world);

    // From the main menu into a battle on the first normal difficulty, as the player goes: Start, the level page's arrow, the
    // task bar's Start.
    public static void EnterBattle()
    {
        var menu = UICenter.View_Game_Main;
        Click(menu.m_C_Start.m_Btn_Start);
        Click(menu.m_C_Level.m_Btn_LevelUp);
        Assert.Equal("Normal_1", Main.Game.DifficultyCurrent.Setting.Key);
        Click(menu.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        Assert.True(Main.Battle.FSMLogic.FSM.S_Construct.IsActive);
    }

    // The battle screen's building list item of the construct; the player opens the building menu by its button first.
    public static PelreroBattleUI.UI_Btn_ItemBuilding Building(string constructKey)
    {
        var view = UICenter.View_Battle_Main;
        if (!view.m_C_BuildingList.visible)
            Click(view.m_C_TaskBar.m_Btn_Building);
        return view.m_C_BuildingList.m_List_Building.GetChildren().Cast<PelreroBattleUI.UI_Btn_ItemBuilding>()
            .First(item => Main.Battle.ConstructLogic.Inventory.GetOneByKey(item.InventoryKey).Setting.Key == constructKey);
    }

    // Where the cell of the map is on the screen.
    public static Vector3 Cell(int x, int y, int z = 0) => ScreenOf(Main.Battle.ConstructLogic.Map.CoordToPos((x, y, z)));

    // Picks the construct from the building list and clicks the cell.
    public static void Place(string constructKey, int x, int y)
    {
        Click(Building(constructKey));
        ClickAt(Cell(x, y));
    }

    // The core, both spawners (the wave can't start while one is left), and optionally the turrets beside the paths.
    public static void Build(bool turrets)
    {
        Place("Core", 6, 4);
        Place("spawner", 1, 1);
        Place("spawner", 1, 6);
        if (turrets)
        {
            Place("Turret_Gun_1", 5, 2);
            Place("Turret_Gun_1", 5, 5);
            Place("Turret_Cannon_1", 4, 2);
        }
    }

    // Starts the wave with the battle task bar's Start (skipping the plugins that a plugin wave offers first) and lets it run
    // to its end; what the player reads while it runs is read once it has started.
    public static void FightWave(Action whileRunning = null)
    {
        var view = UICenter.View_Battle_Main;
        if (view.m_C_Selected_Plugin.visible)
        {
            Click(view.m_C_Selected_Plugin.m_C_Btn_Confirm.m_Btn_Skip);
            Click(view.m_C_Selected_Plugin.m_C_Btn_Confirm.m_Btn_confirm);
        }
        Click(view.m_C_TaskBar.m_Btn_Start);
        whileRunning?.Invoke();
        // At most 300 × 10 = 3000 frames, after which the wave must have ended.
        for (var i = 0; i < 300 && Main.Battle.FSMLogic.FSM.S_Battle.IsActive; i++)
            Frames(10);
        Assert.False(Main.Battle.FSMLogic.FSM.S_Battle.IsActive);
    }

    // In a battle, at four times the speed (its key), the defence built and the level's three base waves won: the endless
    // window asks whether to go on.
    public static void WinTheBaseWaves()
    {
        Press(KeyCode.Alpha3);
        Build(true);
        for (var i = 0; i < 3; i++)
            FightWave();
        Assert.True(UICenter.View_Battle_Main.m_n53.visible);
    }

    // The base waves won, the player declines the endless waves and clicks through the summary back to the menu.
    public static void LeaveTheWonBattle()
    {
        Click(UICenter.View_Battle_Main.m_n53.m_Btn_Cancel);
        ClickAt(new Vector3(900, 500));
        // Lets the summary settle between the two clicks.
        Frames(60);
        ClickAt(new Vector3(900, 500));
        Assert.True(Main.FSM.S_Menu.IsActive);
    }
}
