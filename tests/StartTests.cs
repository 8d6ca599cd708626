// Tests of the start: the game, started as the host example starts it, reaches its main menu; a second start loads the save
// that the first one wrote when the player quit from the main menu.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using FairyGUI;
using Pelrero;
using Pelrero.Gameplay;
using Utility.FSMSystem;
using Utility.GeneralObject;
using Xunit;

// The game's state is static: the start made in this process must not run beside other tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests : IClassFixture<StartTests.Starts>
{
    // Two starts sharing a temporary user data folder (XDG_DATA_HOME): the first runs the host program in a process of its own,
    // which quits from the main menu; the second runs in this process as the host does, and is the one looked at.
    public class Starts : IDisposable
    {
        public string DataFolder { get; } = Directory.CreateTempSubdirectory("pelrero-").FullName;
        public string FirstOutput { get; }
        public int FirstExitCode { get; }
        public string SecondOutput { get; }

        public Starts()
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "Pelrero.Host.dll"), "60", "--quit" })
                info.ArgumentList.Add(arg);
            // Only the child's environment is set here; this process gets the same folder below,
            // after the first start has finished writing its save.
            info.Environment["XDG_DATA_HOME"] = DataFolder;
            using (var process = Process.Start(info))
            {
                // Read all output before waiting: a child that fills the redirected pipe blocks on
                // writing and would never exit, so waiting first can hang the test.
                FirstOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                FirstExitCode = process.ExitCode;
            }

            // This must be set before anything reads persistentDataPath, which is fixed on first
            // read; the check below fails the fixture if it was read earlier.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            if (!UnityEngine.Application.persistentDataPath.StartsWith(DataFolder))
                throw new InvalidOperationException("The user data folder was fixed before this test: " + UnityEngine.Application.persistentDataPath);
            // A new player's stage is empty: UI objects that other tests of this process left on it are taken off.
            GRoot.inst.RemoveChildren();
            // The second start writes to the console; its output is captured here, and the console
            // is restored even if the start throws.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Host.CreateScene();
                Host.RunFrames(60);
            }
            finally
            {
                Console.SetOut(console);
            }
            SecondOutput = output.ToString();
        }

        /// <summary>
        /// The save written by both starts lies in this folder, so it is removed with everything in
        /// it.
        /// </summary>
        public void Dispose() => Directory.Delete(DataFolder, true);
    }

    private readonly Starts m_starts;

    public StartTests(Starts starts) => m_starts = starts;

    private static void AssertNoError(string output) =>
        Assert.False(output.Split('\n').Any(l => l.StartsWith("Error:") || l.StartsWith("Exception:")), output);

    private static FSMState ActiveChild(FSMState state) =>
        Enumerable.Range(0, state.ChildCount).Select(state.GetChild).Single(c => c.IsActive);

    [Fact]
    public void FirstStartReachesTheMainMenuAndSavesWhenThePlayerQuits()
    {
        var output = m_starts.FirstOutput;
        Assert.Equal(0, m_starts.FirstExitCode);
        AssertNoError(output);
        Assert.Contains("Main init start.", output);
        Assert.Contains("Main init success.", output);
        Assert.Contains("MainFSM enter Root/Menu", output);
        Assert.Contains("Host: the game quit", output);
        var saves = Path.Combine(m_starts.DataFolder, "Pelrero", "Save", "Data");
        Assert.True(File.Exists(Path.Combine(saves, "Game.sav")) && File.Exists(Path.Combine(saves, "Lottery.sav")), output);
    }

    [Fact]
    public void SecondStartLoadsTheSaveAndShowsTheMainMenu()
    {
        AssertNoError(m_starts.SecondOutput);
        Assert.True(Main.Game.IsLoadFromSave);

        Assert.True(Main.FSM.S_Menu.IsTopActive);
        // The UI state machine sits in a non-public field of the base logic class and is reached
        // by reflection.
        var uiFsm = (Game.GameUIFSM)typeof(C_BaseFSMLogic).GetField("fsm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main.Game.UIFSM);
        Assert.True(uiFsm.S_MainMenu.IsTopActive);
        var view = UICenter.View_Game_Main;
        Assert.True(view.visible && view.m_C_Start.visible && view.parent == GRoot.inst);

        var music = Main.MusicFsm.Root;
        Assert.Equal("Battle_0", music.GetScript<MusicFsm.Ss_MusicRoot>().currentMusicList);
        var list = ActiveChild(music);
        Assert.Equal("Battle_0", list.Key);
        Assert.Equal("General", ActiveChild(list).GetScript<MusicFsm.SS_MusicGroup>().currentVariant);
    }
}
