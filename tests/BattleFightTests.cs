// Tests of the fight and the end of a battle, each played from the host's start with the player's clicks, mouse and keys.
using System.Linq;
using Pelrero;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;
using UnityEngine;
using Utility.SettingSystem;
using Xunit;
using static Play;

public class BattleFightTests
{
    private static Battle Battle => Main.Battle;

    private static PelreroBattleUI.UI_View_BattleMainUI View => UICenter.View_Battle_Main;

    private static Monster[] Monsters(string key) => Battle.MonsterLogic.Monsters.Where(m => m.Setting.Key == key).ToArray();

    [Fact]
    public void StartingAWaveReleasesTheMonstersOneByOneAlongThePaths() => Run<BattleFightTests>(nameof(StartWave));

    private static void StartWave()
    {
        Start();
        EnterBattle();
        Build(false);
        // Before the start click no monster is on the map.
        Assert.All(Battle.MonsterLogic.Monsters, m => Assert.Equal(Monster.MonsterStates.NotPresent, m.State));
        Click(View.m_C_TaskBar.m_Btn_Start);
        Assert.True(Battle.FSMLogic.FSM.S_Battle.IsActive);
        // Bounded at 120 frames, so a wave that never releases fails the assert instead of hanging
        // the test.
        for (var i = 0; i < 120 && !Battle.MonsterLogic.Monsters.Any(m => m.State == Monster.MonsterStates.Alive); i++)
            Frames(1);
        // One monster out of each spawner, the next a second later.
        Assert.Equal(2, Battle.MonsterLogic.Monsters.Count(m => m.State == Monster.MonsterStates.Alive));
        var first = Battle.MonsterLogic.Monsters.First(m => m.State == Monster.MonsterStates.Alive);
        var start = first.Graphic.transform.position;
        Frames(30);
        Assert.Equal(2, Battle.MonsterLogic.Monsters.Count(m => m.State == Monster.MonsterStates.Alive));
        Frames(40);
        Assert.Equal(3, Battle.MonsterLogic.Monsters.Count(m => m.State == Monster.MonsterStates.Alive));
        // The timer text is WaveTimer with two decimals.
        Assert.Equal($"{Battle.WaveTimer:0.00}", View.m_Text_Time.m_Text_Time.text);
        Assert.True(Vector3.Distance(start, first.Graphic.transform.position) > 0.9f);
    }

    // The turrets hit (a bat takes half of each hit), a kill pays, and the wave's reward is paid with its factor.
    [Fact]
    public void TurretsShootKillsPayAndTheWaveEndsWithItsReward() => Run<BattleFightTests>(nameof(ShootAndEarn));

    private static void ShootAndEarn()
    {
        Start();
        EnterBattle();
        Build(true);
        var bat = Monsters("Bat").Single();
        Click(View.m_C_TaskBar.m_Btn_Start);
        var hp = bat.HP;
        // Waits for the first hit, at most 300 frames.
        for (var i = 0; i < 300 && hp == bat.HP; i++)
            Frames(1);
        // The first hit, halved for the bat, took 2 HP.
        Assert.Equal(bat.HP_Max - 2, bat.HP);
        for (var i = 0; i < 300 && Battle.FSMLogic.FSM.S_Battle.IsActive; i++)
            Frames(10);
        // 2 slimes at 5, the bat at 4, the wave's 10 at a factor of 1.5.
        Assert.Equal(200 + 5 + 5 + 4 + 15, Battle.Money);
        // No monster reached the core, so it keeps all 5 HP.
        Assert.Equal(5, Battle.CoreHP_Current);
        Assert.Equal($"{Battle.Money:0}", View.m_C_Main_Title.m_Text_Money.text);
    }

    // Without turrets every wave is lost: each costs core HP by its kind until the core falls; the monsters' HP comes from the
    // difficulty's tables (ordinary by wave and position, elite by wave, boss by key). The summary shows the loss.
    [Fact]
    public void LostWavesCostCoreHPUntilTheBattleIsLost() => Run<BattleFightTests>(nameof(LoseTheBattle));

    private static void LoseTheBattle()
    {
        Start();
        EnterBattle();
        Build(false);
        // HP_Max values sorted ascending.
        Assert.Equal(new[] { 6.0, 10, 10 }, Battle.MonsterLogic.Monsters.Select(m => m.HP_Max).OrderBy(h => h));
        FightWave();
        // The core goes 5 → 4 → 2 → 0. The first wave costs 1, the golem's and the dragon's waves
        // 2 each.
        Assert.Equal(4, Battle.CoreHP_Current);
        // Five icons: index 0 for each HP kept, 1 for the one lost.
        Assert.Equal(new[] { 0, 0, 0, 0, 1 }, View.m_C_Main_Title.m_List_CoreHp.GetChildren().Select(h => ((PelreroBattleUI.UI_C_CoreHp_Item)h).m_Type.selectedIndex));
        Assert.Equal(30, Monsters("Golem").Single().HP_Max);
        FightWave();
        Assert.Equal(2, Battle.CoreHP_Current);
        Assert.Equal(40, Monsters("Dragon").Single().HP_Max);
        FightWave();
        Assert.Equal(0, Battle.CoreHP_Current);
        Assert.True(Battle.FSMLogic.FSM.S_LevelSummary.IsActive);
        Assert.True(UICenter.View_BattleSummary.visible);
        // Summary type 1 is the loss; the win shows 0.
        Assert.Equal(1, UICenter.View_BattleSummary.m_Type.selectedIndex);
        // The first click skips the count-up and the second leaves the summary. The frames between
        // let the summary finish.
        ClickAt(new Vector3(900, 500));
        Frames(60);
        ClickAt(new Vector3(900, 500));
        Assert.True(Main.FSM.S_Menu.IsActive);
        // A lost battle adds no win.
        Assert.Equal(0, Main.Game.Statistic_Get(Main.Game.Difficulty_CurrentSetting).Sum_WinTimes);
    }

    // The elite's and the boss's waves bring them to the enemy panel, whose HP bar follows their HP.
    [Fact]
    public void TheEliteAndTheBossShowOnTheEnemyPanelWithTheirHP() => Run<BattleFightTests>(nameof(FaceEliteAndBoss));

    private static void FaceEliteAndBoss()
    {
        Start();
        EnterBattle();
        Build(true);
        FightWave();
        var panel = View.m_C_TopPanel.m_C_NextRoundPanel.m_C_NextRound_Monster;
        var golem = Monsters("Golem").Single();
        // The enemy panel is shown before the elite's wave starts.
        Assert.True(Battle.UIFSM.S_TopMenu_Enemy.IsActive);
        Click(View.m_C_TaskBar.m_Btn_Start);
        for (var i = 0; i < 300 && golem.HP == golem.HP_Max; i++)
            Frames(5);
        var eliteBar = panel.m_BossHPManager.GetChildren().OfType<PelreroBattleUI.UI_C_BossHp_Elite_01>().Single();
        Assert.True(eliteBar.visible && golem.HP < golem.HP_Max);
        // The bar's value is the golem's HP itself, not a fraction.
        Assert.Equal(golem.HP, eliteBar.m_Bar_Hp.value);
        for (var i = 0; i < 300 && Battle.FSMLogic.FSM.S_Battle.IsActive; i++)
            Frames(10);
        var dragon = Monsters("Dragon").Single();
        Click(View.m_C_TaskBar.m_Btn_Start);
        for (var i = 0; i < 300 && dragon.HP == dragon.HP_Max; i++)
            Frames(5);
        var bossBar = panel.m_BossHPManager.GetChildren().OfType<PelreroBattleUI.UI_C_BossHp_Boss_15>().Single();
        Assert.True(dragon.HP < dragon.HP_Max);
        Assert.Equal(dragon.HP, bossBar.m_Bar_Hp.value);
    }

    // All base waves won: the player ends the level in the endless window, the summary shows the win, a click through it
    // returns to the menu with the reward and the statistics; a second battle starts as the first did.
    [Fact]
    public void AWonBattleEndsInTheSummaryAndTheMenuReturns() => Run<BattleFightTests>(nameof(WinTheBattle));

    private static void WinTheBattle()
    {
        Start();
        EnterBattle();
        WinTheBaseWaves();
        Assert.Equal(5, Battle.CoreHP_Current);
        // Cancel in the endless window ends the level.
        Click(View.m_n53.m_Btn_Cancel);
        Assert.True(UICenter.View_BattleSummary.visible);
        Assert.Equal(0, UICenter.View_BattleSummary.m_Type.selectedIndex);
        var coins = Main.Game.VarCoin;
        Assert.True(coins > 0);
        ClickAt(new Vector3(900, 500));
        Frames(60);
        Assert.Equal($"{coins:0}", UICenter.View_BattleSummary.m_Text_Award.text);
        // The click skipped the count-up, not the difficulty's name and the lottery's level.
        Assert.Equal(("普通一", $"LV{Main.FragmentLottery.LotteryLevel}"), (UICenter.View_BattleSummary.m_Text_Difficulty.text, UICenter.View_BattleSummary.m_Text_Level.text));
        ClickAt(new Vector3(900, 500));
        Assert.True(Main.FSM.S_Menu.IsActive && Main.Battle == null);
        Assert.False(View.visible);
        // Leaving the summary pays nothing more; the reward was counted once.
        Assert.Equal(coins, Main.Game.VarCoin);
        // The won difficulty counts the win; the next one, which the win unlocked, is chosen.
        Assert.Equal(1, Main.Game.Statistic_Get(SettingCenter.GetSetting<DifficultySetting>("Normal_1")).Sum_WinTimes);
        Assert.Equal("Normal_2", Main.Game.Difficulty_CurrentSetting.Key);

        Click(UICenter.View_Game_Main.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        Assert.True(Battle.FSMLogic.FSM.S_Construct.IsActive && View.visible);
        // The second battle starts fresh: 200 money and only the map's own constructs.
        Assert.Equal(200, Battle.Money);
        Assert.Equal(new[] { "Ground", "Terrain" }, Battle.ConstructLogic.Constructs.Select(c => c.Setting.Key).OrderBy(k => k));
        Place("Core", 6, 4);
        Assert.Equal("Core", Battle.ConstructLogic.Map.GetConstruct((6, 4, 0)).Setting.Key);
    }

    // After the last base wave the endless window's confirm goes on with the level's endless waves; past the 17th wave the music
    // changes to the second list.
    [Fact]
    public void TheEndlessWindowGoesOnWithTheEndlessWaves() => Run<BattleFightTests>(nameof(GoOnEndless));

    private static void GoOnEndless()
    {
        Start();
        EnterBattle();
        WinTheBaseWaves();
        // The reward of the three waves, the half the endless waves start from, a fifth for each.
        Assert.Equal("30 / 15 / 6", View.m_n53.m_n64.text);
        Click(View.m_n53.m_Btn_Confirm);
        Assert.False(View.m_n53.visible);
        // The boss's flying wave is past: the map still takes the player's clicks.
        Place("Platform", 7, 0);
        Assert.Equal("Platform", Battle.ConstructLogic.Map.GetConstruct((7, 0, 0)).Setting.Key);
        Assert.Equal(Battle.C_StageBattleLogic.WaveTypes.Endless, Battle.StageBattleLogic.Wave_GetCurrentWaveData().type);
        // The endless waves' HP are far below the base waves' 6, 10, 10.
        Assert.Equal(new[] { 1.0, 2, 2 }, Battle.MonsterLogic.Monsters.Select(m => m.HP_Max).OrderBy(h => h));
        var music = Main.MusicFsm.Root.GetScript<MusicFsm.Ss_MusicRoot>();
        // Capped at 20 waves. The loop stops once the wave number passes 17.
        for (var n = 0; n < 20 && Battle.StageBattleLogic.WaveNumber <= 17; n++)
        {
            Assert.Equal("Battle_0", music.currentMusicList);
            FightWave();
            Assert.True(Battle.FSMLogic.FSM.S_Construct.IsActive);
        }
        Assert.Equal(Battle.C_StageBattleLogic.WaveTypes.Endless, Battle.StageBattleLogic.Wave_GetCurrentWaveData().type);
        Assert.Equal("Battle_1", music.currentMusicList);
        // Gives the player time to request a track from the new list.
        Frames(200);
        Assert.StartsWith("Battle_1_0", ((Utility.GameSystem.AudioSystem.AudioPlayer)Utility.SingletonBehaviour<MainUObj>.Inst.audioPlayer_music).Requests.Last().key);
    }

    // The music follows the game: the menu's list, then in battle the quiet variant while building and the battle variant while
    // a wave is fought.
    [Fact]
    public void TheMusicFollowsTheMenuTheBuildingAndTheWaves() => Run<BattleFightTests>(nameof(HearTheMusic));

    private static void HearTheMusic()
    {
        Start();
        var player = Utility.SingletonBehaviour<MainUObj>.Inst.audioPlayer_music;
        Assert.StartsWith("Battle_0_", player.Requests.Last().key);
        Assert.EndsWith("_General", player.Requests.Last().key);
        EnterBattle();
        Build(false);
        Click(View.m_C_TaskBar.m_Btn_Start);
        Frames(120);
        Assert.EndsWith("_Battle", player.Requests.Last().key);
        for (var i = 0; i < 300 && Battle.FSMLogic.FSM.S_Battle.IsActive; i++)
            Frames(10);
        Frames(120);
        Assert.EndsWith("_General", player.Requests.Last().key);
    }

    // At a wave's end the battle is saved; on a later start the start menu's Continue loads it with its map, turrets, money and
    // wave, and the fight goes on.
    [Fact]
    public void ABattleSavedAtAWavesEndContinuesOnTheNextStart()
    {
        // One folder for both runs, so the second start finds the first's save. It is deleted even
        // when an assert fails.
        var folder = System.IO.Directory.CreateTempSubdirectory("pelrero-").FullName;
        try
        {
            Run<BattleFightTests>(nameof(FightTheFirstWave), folder);
            Run<BattleFightTests>(nameof(ContinueTheBattle), folder);
        }
        finally
        {
            System.IO.Directory.Delete(folder, true);
        }
    }

    private static string[] MapConstructs() => Battle.ConstructLogic.Constructs.Select(c => $"{c.Setting.Key}{c.Coord}").OrderBy(s => s, System.StringComparer.Ordinal).ToArray();

    /// <summary>
    /// Kept in ordinal order to match MapConstructs.
    /// </summary>
    private static readonly string[] s_builtMap = { "Core(6, 4, 0)", "Ground(0, 0, 0)", "Terrain(0, 0, 0)", "Turret_Cannon_1(4, 2, 0)",
        "Turret_Gun_1(5, 2, 0)", "Turret_Gun_1(5, 5, 0)", "spawner(1, 1, 0)", "spawner(1, 6, 0)" };

    private static void FightTheFirstWave()
    {
        Start();
        EnterBattle();
        Build(true);
        FightWave();
        Assert.Equal(s_builtMap, MapConstructs());
        // 200 + 29 earned in the first wave.
        Assert.Equal(229, Battle.Money);
    }

    private static void ContinueTheBattle()
    {
        Start();
        var start = UICenter.View_Game_Main.m_C_Start.m_Btn_Start;
        // State 1 is the start button's Continue look, shown because a save exists.
        Assert.Equal(1, start.m_State.selectedIndex);
        Click(start);
        Frames(10);
        Assert.True(Battle.isLoadFromSave && Battle.FSMLogic.FSM.S_Construct.IsActive);
        Assert.Equal(s_builtMap, MapConstructs());
        Assert.Equal(229, Battle.Money);
        // The save was made after wave 1, so wave 2, the golem's, comes next.
        Assert.Equal(2, Battle.StageBattleLogic.WaveNumber);
        Assert.Equal("Golem", Battle.MonsterLogic.Monsters.Single().Setting.Key);
        FightWave();
        Assert.Equal(3, Battle.StageBattleLogic.WaveNumber);
    }

    // The guide difficulty's tutorial: its item on the level page starts it, the task bar's guide shows the current task and
    // moves on as the player does it, and the tutorial summary ends it.
    [Fact]
    public void TheTutorialBattleLeadsThePlayerThroughItsTasks() => Run<BattleFightTests>(nameof(PlayTutorial));

    private static void PlayTutorial()
    {
        Start();
        var level = UICenter.View_Game_Main.m_C_Level;
        Click(UICenter.View_Game_Main.m_C_Start.m_Btn_Start);
        // The guide difficulty is the first item of the first guide level.
        var items = ((PelreroUI.UI_C_Level_Guide_Level)level.m_C_Guide.m_List_Level.GetChildAt(0)).m_List_Level;
        Click(((PelreroUI.UI_C_Level_Guide_ListItem)items.GetChildAt(0)).m_Guide_Level_Item);
        Frames(10);
        var guide = View.m_C_Guide;
        Assert.Equal("Guide_1", Main.Game.DifficultyCurrent.Setting.Key);
        Assert.True(guide.visible);
        Assert.Equal("在怪物路径旁放置一座炮塔。", guide.m_C_Guide_Task.m_Text_Tip.text);
        Build(false);
        Place("Turret_Gun_1", 5, 2);
        // Placing the turret finished the first task.
        Assert.Equal("Task_StartWave", Battle.GameTaskProcedure.CurrentTask.SettingLogic.Key);
        Assert.Equal("点击开始，放出这一波怪物。", guide.m_C_Guide_Task.m_Text_Tip.text);
        FightWave();
        Assert.True(UICenter.C_TutorialSummary.visible);
        // The tutorial ends in its own summary instead of the battle summary.
        Assert.False(UICenter.View_BattleSummary.visible);
        Click(UICenter.C_TutorialSummary.m_Btn_Cancel);
        Assert.True(Main.FSM.S_Menu.IsActive);
    }
}
