// Tests of the menus outside battle, each played from the host's start with the player's clicks, mouse and keys: the difficulty
// arrows, the fragment lottery, the battle preparation, the handbook, the achievement pop-up, the config and the custom platform.
using System;
using System.IO;
using System.Linq;
using FairyGUI;
using Pelrero;
using Pelrero.Gameplay;
using PelreroUI;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Xunit;
using static Play;
using Lottery = Pelrero.FragmentSystem.FragmentLottery;

public class MenuTests
{
    private static UI_View_MainUI Menu => UICenter.View_Game_Main;

    private static Game Game => Main.Game;

    private static string Difficulty => Game.DifficultyCurrent.Setting.Key;

    /// <summary>
    /// The slots are cast to their concrete type to read each card's reward and revealed state.
    /// </summary>
    private static Lottery.FragmentLotterySlot[] Cards => Main.FragmentLottery.Data.Slots.Cast<Lottery.FragmentLotterySlot>().ToArray();

    // The player gives the battle up from its config menu and clicks the summary away, back to the main page.
    private static void GiveUp()
    {
        var view = UICenter.View_Battle_Main;
        Click(view.m_C_Main_Title.m_C_Menu);
        Click(view.m_C_Config.m_Btn_BackMainMenu);
        Click(view.m_C_Config.m_C_Windows.m_Btn_Confirm);
        // The summary needs these frames before it takes clicks.
        Frames(60);
        // A click skips the summary's count-up, still running while a lottery or temporary factor above 1 counts up; the
        // next leaves it.
        for (var clicks = 0; clicks < 2 && Main.Battle != null; clicks++)
        {
            ClickAt(new Vector3(960, 540));
            Frames(30);
        }
        Assert.Null(Main.Battle);
    }

    // A battle in which the player lays a path 14 cells long (the achievements Sprint, 1000 money, and Half Marathon, 100000),
    // then gives up: the pop-up shows Sprint and pays it.
    private static void EarnAchievementsInABattle()
    {
        // The spawner at (0, 0) and the core at (7, 7) give a path of 7 + 7 = 14 cells.
        EnterBattle();
        Place("spawner", 0, 0);
        Place("Core", 7, 7);
        GiveUp();
    }

    // The pop-up shows the next achievement on a click, and closes after the last.
    private static void ClickThroughThePopUp()
    {
        while (Menu.m_C_AchievementTip.visible)
        {
            ClickAt(new Vector3(960, 540));
            Frames(30);
        }
    }

    // What the player picks in a combo box or sets on a slider.
    private static void Choose(GComboBox box, int index)
    {
        // Setting the value from code does not raise onChanged, so the event is raised by hand as
        // a player's change would.
        box.selectedIndex = index;
        box.onChanged.Call();
        Frames(3);
    }

    private static void Slide(GSlider slider, double value)
    {
        slider.value = value;
        slider.onChanged.Call();
        Frames(3);
    }

    // The level the audio stand-in's mixer holds for the parameter.
    private static float Mixer(string name)
    {
        // Only VolumeBGM sits on the music group. Every other name is read from the effect group.
        var group = name == "VolumeBGM" ? GameConfigSingletonSetting.Inst.BgmAudioMixerGroup : GameConfigSingletonSetting.Inst.EffectAudioMixerGroup;
        // GetFloat fails for a parameter the mixer does not expose, which fails the test.
        Assert.True(group.audioMixer.GetFloat(name, out var value));
        return value;
    }

    // The level page's arrows choose the next battle's difficulty; the next normal difficulty stays locked after a battle given
    // up and opens when a battle is won.
    [Fact]
    public void TheArrowsChooseTheDifficultyAndAWonBattleUnlocksTheNext() => Run<MenuTests>(nameof(ChooseTheDifficulty));

    private static void ChooseTheDifficulty()
    {
        Start();
        var level = Menu.m_C_Level;
        Click(Menu.m_C_Start.m_Btn_Start);
        // The start button opens the level page on Guide_1.
        Assert.Equal("Guide_1", Difficulty);
        Click(level.m_Btn_LevelUp);
        Assert.Equal("Normal_1", Difficulty);
        Assert.Equal("1", level.m_Btn_ChangeModel.m_Text_Level_Normal.text);
        // Down from Normal_1 goes to the guide page's Guide_0.
        Click(level.m_Btn_LevelDown);
        Assert.Equal("Guide_0", Difficulty);
        Click(level.m_Btn_LevelUp);
        Click(Menu.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        Assert.Equal((DifficultyTypes.Normal, 1), (Main.Battle.Difficulty_Type, Main.Battle.Difficulty_Level));
        GiveUp();
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_Level);
        Assert.Equal("Normal_1", Difficulty);
        // After giving up, Normal_2 is still locked, so the up arrow is hidden.
        Assert.False(level.m_Btn_LevelUp.visible);
        Click(Menu.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        WinTheBaseWaves();
        LeaveTheWonBattle();
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_Level);
        // A won battle unlocks Normal_2, and the level page moves to it.
        Assert.Equal("Normal_2", Difficulty);
        Assert.Equal("2", level.m_Btn_ChangeModel.m_Text_Level_Normal.text);
        Click(level.m_Btn_LevelDown);
        Assert.Equal("Normal_1", Difficulty);
        Click(level.m_Btn_LevelUp);
        Assert.Equal("Normal_2", Difficulty);
    }

    // Down from the first normal difficulty is the guide page, where the down arrow ends; up ends at the first locked difficulty.
    [Fact]
    public void TheArrowsStopAtTheGuidePageAndAtTheFirstLockedDifficulty() => Run<MenuTests>(nameof(StepToBothEnds));

    private static void StepToBothEnds()
    {
        Start();
        var level = Menu.m_C_Level;
        Click(Menu.m_C_Start.m_Btn_Start);
        // The start page's Guide_1 has no way down either.
        Assert.False(level.m_Btn_LevelDown.visible);
        Click(level.m_Btn_LevelUp);
        Click(level.m_Btn_LevelDown);
        Assert.Equal("Guide_0", Difficulty);
        Assert.False(level.m_Btn_LevelDown.visible);
        Click(level.m_Btn_LevelUp);
        Assert.Equal("Normal_1", Difficulty);
        Assert.False(level.m_Btn_LevelUp.visible);
        // Even a click on the hidden arrow does not choose the locked difficulty.
        level.m_Btn_LevelUp.onClick.Call();
        Assert.Equal("Normal_1", Difficulty);
    }

    // The main page's lottery with the achievements' money: three cards, each for twice the one before as the page shows (the
    // big prize first, so no cross reveal is left among the hidden cards), the rest of the cards for the price the page shows,
    // a refresh, an upgrade, each for its cost; the player holds what the cards showed. After the next battle a card costs 20
    // again.
    [Fact]
    public void TheLotteryDrawsForItsCostsRefreshesAndUpgrades() => Run<MenuTests>(nameof(DrawTheLottery));

    private static void DrawTheLottery()
    {
        Start();
        EarnAchievementsInABattle();
        ClickThroughThePopUp();
        // Sprint's 1000 plus Half Marathon's 100000.
        Assert.Equal(101000, Game.VarCoin);
        var lottery = Menu.m_C_Main.m_C_Lottery;
        // The first card of the round that holds the big prize wins the achievement Better to Buy a Lottery (500).
        var money = Game.VarCoin + 500;
        foreach (var cost in new[] { 20, 40, 80 })
        {
            Assert.Equal($"{cost}", lottery.m_C_Cards.m_Text_Cost.text);
            // The first paid card is the big prize. The later ones are any hidden card.
            var card = cost == 20 ? Array.FindIndex(Cards, c => c.reward?.isBigReward == true) : Array.FindIndex(Cards, c => !c.revealed);
            Click(lottery.m_C_Cards.m_List_Cards.GetChildAt(card));
            Assert.True(Cards[card].revealed);
            // The card price doubles: 20, 40, 80.
            Assert.Equal(money -= cost, Game.VarCoin);
        }
        var shown = lottery.m_Cost_SelectAll.m_n68.text;
        // The doubling continues for the rest, from 160. With 3 hidden cards: 160 + 320 + 640 =
        // 1120 = 160 × (2³ - 1).
        Assert.Equal(160 * (Math.Pow(2, Cards.Count(c => !c.revealed)) - 1), double.Parse(shown));
        Click(lottery.m_Btn_SelectAll);
        Assert.All(Cards, card => Assert.True(card.revealed));
        // The price shown is exactly what was paid.
        Assert.Equal(shown, $"{money - Game.VarCoin}");
        // The player holds the fragments the cards showed, made of the data's equipment and plugins.
        Assert.Equal(Cards.Count(c => c.reward.rewardType == Lottery.RewardTypes.EquipmentFragment), Game.EquipmentFragmentInventory.Count);
        Assert.Equal(Cards.Count(c => c.reward.rewardType == Lottery.RewardTypes.SystemPluginFragment), Game.SystemPluginFragmentInventory.Count);
        Assert.NotEqual(0, Game.EquipmentFragmentInventory.Count);
        Assert.NotEqual(0, Game.SystemPluginFragmentInventory.Count);
        Assert.Subset(new[] { "Equip_Damage", "Item_Bomb" }.ToHashSet(),
            Game.EquipmentFragmentInventory.Items.SelectMany(f => f.Items).Select(s => s.Key).ToHashSet());
        Assert.Subset(new[] { "Plugin_Overclock", "Plugin_Thrift" }.ToHashSet(),
            Game.SystemPluginFragmentInventory.Items.SelectMany(f => f.Items).Select(s => s.Key).ToHashSet());
        Assert.NotEmpty(Game.StatusGroup.statuses);
        // The money is read before the refresh, so the 550 below also covers the refresh's 50.
        money = Game.VarCoin;
        Click(lottery.m_Btn_Refresh);
        Assert.Equal(money - 50, Game.VarCoin);
        // The refresh hides every card again.
        Assert.DoesNotContain(Cards, card => card.revealed);
        Click(lottery.m_Btn_Upgrade);
        Assert.Equal(2, Main.FragmentLottery.LotteryLevel);
        // The upgrade wins the achievement Shell, whose pop-up gives the lottery factor upgrade.
        ClickThroughThePopUp();
        Assert.Equal(money - 550, Game.VarCoin);
        Assert.Equal(1, Game.Upgrade.GetBySettingKey("Upgrade_LotteryFactor").CurrentLevel);
        Assert.Equal("x2", lottery.m_C_UpgradeMessage.m_Text_Effect.text);
        Click(Menu.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        GiveUp();
        money = Game.VarCoin;
        // The card price returns to 20 after a battle.
        Assert.Equal("20", lottery.m_C_Cards.m_Text_Cost.text);
        // A hidden card that is not the big prize, so no achievement is paid on top.
        Click(lottery.m_C_Cards.m_List_Cards.GetChildAt(Array.FindIndex(Cards, c => !c.revealed && c.reward?.isBigReward != true)));
        Assert.Equal(money - 20, Game.VarCoin);
    }

    // Without the money a card stays closed and nothing is paid or gained.
    [Fact]
    public void ADrawWithoutMoneyIsRefused() => Run<MenuTests>(nameof(DrawWithoutMoney));

    private static void DrawWithoutMoney()
    {
        Start();
        Click(Menu.m_C_Start.m_Btn_Start);
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_Main);
        Click(Menu.m_C_Main.m_C_Lottery.m_C_Cards.m_List_Cards.GetChildAt(0));
        Click(Menu.m_C_Main.m_C_Lottery.m_Btn_SelectAll);
        // A fresh start has no money, so neither the card nor select-all is paid.
        Assert.Equal(0, Game.VarCoin);
        Assert.DoesNotContain(Cards, card => card.revealed);
        Assert.Equal(0, Game.EquipmentFragmentInventory.Count + Game.SystemPluginFragmentInventory.Count);
    }

    // Recipes, an equipment fragment in the slots, a plugin fragment on a wave and a level effect chosen on the level page's
    // tabs are what the next battle receives, and again after a restart.
    [Fact]
    public void WhatIsPreparedIsWhatTheNextBattleGetsAlsoAfterARestart()
    {
        // Both runs share one folder, so the second start reads what the first saved. The folder
        // is deleted even if a run fails.
        var folder = Directory.CreateTempSubdirectory("pelrero-").FullName;
        try
        {
            Run<MenuTests>(nameof(PrepareABattle), folder);
            Run<MenuTests>(nameof(StartThePreparedBattleAgain), folder);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    // What the battle received: recipes, the equipment in the slots, the plugins of its first plugin wave that came from fragments,
    // level effects, the supply's refresh cost.
    private static string[] PreparedBattle()
    {
        var battle = Main.Battle;
        // Only wave 8's plugins that came from fragments, which is the wave the fragment is placed
        // on.
        var plugins = battle.SystemPluginLogic.PluginData.GetWavePluginData(8).pluginDatas.Where(d => d.isFromFragment);
        return new[]
        {
            string.Join(",", battle.Data.recipeSettings.Select(s => s.Key)),
            string.Join(",", battle.Data.equipmentSettings.TakeWhile(s => s != null).Select(s => s.Key)),
            string.Join(",", plugins.Select(d => d.setting.Key)),
            string.Join(",", battle.LevelEffects.Select(e => e.Setting.Key)),
            battle.TurretLottery_RefreshCost.ToString(),
        };
    }

    // The first object of the type inside the component.
    private static T Inside<T>(GComponent component) where T : GObject =>
        component.GetChildren().OfType<T>().FirstOrDefault() ?? component.GetChildren().OfType<GComponent>().Select(Inside<T>).FirstOrDefault(o => o != null);

    private static void PrepareABattle()
    {
        Start();
        EarnAchievementsInABattle();
        ClickThroughThePopUp();
        // Select-all reveals every card, which gives the fragments used below.
        Click(Menu.m_C_Main.m_C_Lottery.m_Btn_SelectAll);
        var level = Menu.m_C_Level;
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_Level);
        // The second tower in the list is the Recipe_Gun_2 checked in PreparedBattle.
        Click(level.m_C_Recipe.m_List_AllTower.GetChildAt(1));
        Click(level.m_Btn_Equip);
        var equipFragment = (GComponent)level.m_C_Equip.m_List_Inventory.GetChildren().Cast<UI_C_Level_Equip_Item>().First().m_List_Fragment.GetChildAt(0);
        var equipment = string.Join(",", ((IEquipFragmentUI)equipFragment).Fragment.Items.Select(s => s.Key));
        Click(Inside<UI_Btn_EquipFragment_Item>(equipFragment));
        Click(level.m_Btn_Plugin);
        var pluginFragment = (UI_C_Plugin_Show_Item)((UI_C_Level_Plugin_Item)level.m_C_Plugin.m_List_Inventory.GetChildAt(0)).m_List_Fragment.GetChildAt(0);
        var plugin = pluginFragment.Fragment.Items.Single().Key;
        Click(pluginFragment);
        Click(level.m_Btn_LevelEffect);
        Click(level.m_C_LevelEffect.m_List_LevelEffect.GetChildAt(1));
        Click(Menu.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        // With Thrift the refresh costs 10 - 5 = 5.
        Assert.Equal(new[] { "Recipe_Gun_2", equipment, plugin, "LevelEffect_Thrift", "5" }, PreparedBattle());
    }

    // A later start, after the player closed the game in that battle: the level page holds the same choices, and the battle
    // gets them again.
    private static void StartThePreparedBattleAgain()
    {
        Start();
        Click(Menu.m_C_Start.m_Btn_Start);
        var prepare = Game.BattlePrepare;
        var equipment = string.Join(",", prepare.EquipFragmentIndexDict.Single().Key.Items.Select(s => s.Key));
        var plugin = prepare.SelectPluginWaveDict.Single().Key.Items.Single().Key;
        // The plugin fragment was placed on wave 8.
        Assert.Equal(8, prepare.SelectPluginWaveDict.Single().Value);
        Click(Menu.m_C_TaskBar.m_Btn_Start);
        Frames(10);
        Assert.Equal(new[] { "Recipe_Gun_2", equipment, plugin, "LevelEffect_Thrift", "5" }, PreparedBattle());
    }

    // After the battle in which the player won two achievements, the pop-up shows the first and pays it; a click shows the next,
    // another closes it. Steam got both.
    [Fact]
    public void AnAchievementWonInBattlePopsUpUntilClickedAndReachesSteam() => Run<MenuTests>(nameof(SeeTheAchievementPopUp));

    private static void SeeTheAchievementPopUp()
    {
        Start();
        EarnAchievementsInABattle();
        var tip = Menu.m_C_AchievementTip;
        Assert.True(tip.visible);
        Assert.Equal("短跑", tip.m_C_AchivenmentTip_item.m_n7.text);
        // The first achievement is paid while it is shown: 1000.
        Assert.Equal(1000, Game.VarCoin);
        // Both achievements reach Steam before any click.
        Assert.All(new[] { "16", "17" }, key => Assert.True(Steamworks.SteamUserStats.GetAchievement(key, out var achieved) && achieved));
        ClickAt(new Vector3(960, 540));
        Frames(30);
        Assert.Equal("半程马拉松", tip.m_C_AchivenmentTip_item.m_n7.text);
        // The next achievement adds 100000 when shown: 1000 + 100000.
        Assert.Equal(101000, Game.VarCoin);
        ClickAt(new Vector3(960, 540));
        Frames(30);
        Assert.False(tip.visible);
    }

    // The handbook's tabs list the data; the unlocked achievement the pop-up has not paid yet pays once when clicked.
    [Fact]
    public void TheHandbookListsTheDataAndAnUnlockedAchievementPaysOnce() => Run<MenuTests>(nameof(ClaimInTheHandbook));

    private static void ClaimInTheHandbook()
    {
        Start();
        EarnAchievementsInABattle();
        // Without clicking through the pop-up, only the first achievement has been paid.
        Assert.Equal(1000, Game.VarCoin);
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_HandBook);
        var handbook = Menu.m_C_HandBook;
        Click(handbook.m_Btn_Acievement);
        var achievements = handbook.m_C_Achievement.m_List_Achievement;
        Assert.Equal(15, achievements.numChildren);
        var halfMarathon = (UI_C_Achievement_Item)achievements.GetChildAt(0);
        Assert.Equal(2, halfMarathon.m_Achievement.selectedIndex);
        // The click pays Half Marathon's 100000 once.
        Click(halfMarathon);
        Assert.Equal(101000, Game.VarCoin);
        // A second click pays nothing, and neither does the next achievement.
        Click(halfMarathon);
        Click(achievements.GetChildAt(1));
        Assert.Equal(101000, Game.VarCoin);
        Click(handbook.m_Btn_Enemy);
        Assert.Equal(2, handbook.m_C_Enemy.m_List_Enemy.numChildren);
        Assert.Equal("石像", ((UI_Boss_Item)handbook.m_C_Enemy.m_List_Elite.GetChildAt(0)).m_C_Item.m_Text_BossName.text);
        Click(handbook.m_Btn_Equip);
        Assert.Equal(new[] { "伤害模块", "磨刀石" }, handbook.m_C_Equip.m_List_Equips.GetChildren().Cast<UI_Equip_Item>().Select(i => i.m_C_Item.m_Text_Name.text));
        Click(handbook.m_Btn_Plugin);
        Assert.Equal(2, handbook.m_C_Plugin.m_List_PlugIns.numChildren);
        Click(handbook.m_Btn_LevelEffect);
        Assert.Equal(2, handbook.m_C_LevelEffect.m_List_Levels.numChildren);
        Click(handbook.m_Btn_Upgrade);
        Assert.Equal(3, handbook.m_C_Upgrade.m_List_Upgrade.numChildren);
        Click(handbook.m_Btn_Recipe);
        Assert.Equal(2, handbook.m_C_Recipe.m_List_Turret_0.numChildren);
    }

    // The start menu's settings window: screen, language, volumes and mutes take effect and are back on the next start.
    [Fact]
    public void TheStartMenuSettingsAreKeptForTheNextStart()
    {
        var folder = Directory.CreateTempSubdirectory("pelrero-").FullName;
        try
        {
            Run<MenuTests>(nameof(SetUpFromTheStartMenu), folder);
            Run<MenuTests>(nameof(SeeTheStartMenuSettingsBack), folder);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    private static void SetUpFromTheStartMenu()
    {
        Start();
        Click(Menu.m_C_Start.m_Btn_Setting);
        var window = Menu.m_C_Start.m_C_ConfigWindow;
        // The first resolution is 1280x720, the second display mode is full screen, and the second
        // language is English.
        Choose(window.m_C_resolution.m_C_ComboBox, 0);
        Choose(window.m_C_displayMode.m_C_ComboBox, 1);
        Choose(window.m_C_language.m_C_ComboBox, 1);
        // Moving the music slider after muting it unmutes the music.
        Tick(window.m_C_bgm.m_C_checkbox, true);
        Slide(window.m_C_bgm.m_C_slider, 40);
        // Ticking the effects checkbox mutes them, so their volume is that of 0 percent.
        Tick(window.m_C_sfx.m_C_checkbox, true);
        Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("English", LocalizationCenter.CurrentLanguage);
        Assert.Equal(Constant.Audio.Percentage2Volume(40), Mixer("VolumeBGM"));
        Assert.Equal(Constant.Audio.Percentage2Volume(0), Mixer("VolumeEffect"));
        Click(Menu.m_C_Start.m_Btn_Quit);
    }

    private static void SeeTheStartMenuSettingsBack()
    {
        Start();
        Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("English", LocalizationCenter.CurrentLanguage);
        Assert.Equal(Constant.Audio.Percentage2Volume(40), Mixer("VolumeBGM"));
        Assert.Equal(Constant.Audio.Percentage2Volume(0), Mixer("VolumeEffect"));
        Click(Menu.m_C_Start.m_Btn_Setting);
        var window = Menu.m_C_Start.m_C_ConfigWindow;
        Assert.Equal(40, window.m_C_bgm.m_C_slider.value);
        Assert.True(window.m_C_sfx.m_C_checkbox.selected);
    }

    // The start menu's settings window shows when its button is pressed, stays open while the player clicks in it, and closes
    // on a click outside it.
    [Fact]
    public void AClickOutsideTheStartMenusSettingsWindowClosesIt() => Run<MenuTests>(nameof(ClickOutsideTheSettingsWindow));

    private static void ClickOutsideTheSettingsWindow()
    {
        Start();
        var start = Menu.m_C_Start;
        Assert.False(start.m_C_ConfigWindow.visible);
        Click(start.m_Btn_Setting);
        Assert.Equal(1, start.m_ConfigState.selectedIndex);
        Assert.True(start.m_C_ConfigWindow.visible);
        PointAt(start.m_C_ConfigWindow);
        // The click lands inside the window, at the pointer.
        ClickAt(Input.mousePosition);
        Assert.Equal(1, start.m_ConfigState.selectedIndex);
        Assert.True(start.m_C_ConfigWindow.visible);
        // This point is outside the window.
        ClickAt(new Vector3(960, 100));
        Assert.Equal(0, start.m_ConfigState.selectedIndex);
        Assert.False(start.m_C_ConfigWindow.visible);
    }

    // The game menu's config page: the language changes the texts shown, a game setting switch, a shortcut key (which then acts
    // in battle), the music volume; kept in the settings file (written when the player next enters a battle) for the next start,
    // where restoring the default shortcuts and quitting the game each ask first.
    [Fact]
    public void TheGameMenuConfigChangesTheTextsIsKeptForTheNextStartAndAsksBeforeRestoringOrQuitting()
    {
        var folder = Directory.CreateTempSubdirectory("pelrero-").FullName;
        try
        {
            Run<MenuTests>(nameof(SetUpFromTheGameMenu), folder);
            Run<MenuTests>(nameof(SeeTheGameMenuSettingsBack), folder);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// The fourth setting group holds the shortcuts. Its first one defaults to E.
    /// </summary>
    private static UI_C_Config_Shortcut_Item FirstShortcut =>
        (UI_C_Config_Shortcut_Item)((UI_C_Config_Shortcut)Menu.m_C_Config.m_List_Setting.GetChildAt(3)).m_List_Shortcut.GetChildAt(0);

    private static UI_Btn_Check FirstGameSetting =>
        ((UI_C_Config_Base_GameSetting)((UI_C_Config_GameSetting)Menu.m_C_Config.m_List_Setting.GetChildAt(1)).m_List_GameSetting.GetChildAt(0)).m_Btn_Show;

    private static UI_C_MainUI_Config_Window ConfigAsks => Menu.m_C_Config.m_C_Windows;

    private static string FirstEquipmentName()
    {
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_HandBook);
        Click(Menu.m_C_HandBook.m_Btn_Equip);
        return ((UI_Equip_Item)Menu.m_C_HandBook.m_C_Equip.m_List_Equips.GetChildAt(0)).m_C_Item.m_Text_Name.text;
    }

    private static void SetUpFromTheGameMenu()
    {
        Start();
        Click(Menu.m_C_Start.m_Btn_Start);
        // The first equipment's name, read before and after the language change, shows the change
        // of texts.
        Assert.Equal("伤害模块", FirstEquipmentName());
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_Config);
        Assert.Equal("镜头顺时针旋转", FirstShortcut.m_Text_Shortcut_Name.text);
        // Quitting asks first. Cancel keeps the game running.
        Click(Menu.m_C_Config.m_C_Config_Quit);
        Assert.Equal("退出游戏？", ConfigAsks.m_Text_Tip.text);
        Click(ConfigAsks.m_Btn_Cancel);
        var settings = (UI_C_Config_Base)Menu.m_C_Config.m_List_Setting.GetChildAt(0);
        Choose(settings.m_ComboBox_language, 1);
        Slide(settings.m_Bar_music, 30);
        Tick(FirstGameSetting, false);
        Assert.Equal("E", FirstShortcut.m_Text_Shortcut_Key.text);
        // Clicking a shortcut waits for the next key, which becomes its binding.
        Click(FirstShortcut);
        Press(KeyCode.Y);
        Assert.Equal("Y", FirstShortcut.m_Text_Shortcut_Key.text);
        Assert.Equal(Constant.Audio.Percentage2Volume(30), Mixer("VolumeBGM"));
        Assert.Equal("Damage Module", FirstEquipmentName());
        // Entering a battle writes the settings file that the second run reads.
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_Level);
        Click(Menu.m_C_Level.m_Btn_LevelUp);
        Click(Menu.m_C_TaskBar.m_Btn_Start);
        // In the battle the new key turns the camera.
        var forward = Camera.main.transform.forward;
        // The key is held for several frames, as a player would hold it.
        Input.SetKey(KeyCode.Y, true);
        Frames(10);
        Input.SetKey(KeyCode.Y, false);
        Assert.True(Vector3.Angle(forward, Camera.main.transform.forward) > 1);
        Press(KeyCode.P);
        Assert.Equal(new[] { "Gun I", "Cannon I" },
            UICenter.View_Battle_Main.m_C_Shop.m_List_ShopItem.GetChildren().Cast<PelreroBattleUI.UI_C_ShopItem>().Select(i => i.m_Text_Name.text));
        PointAt(UICenter.View_Battle_Main.m_C_TaskBar.m_Btn_Rank);
        // 70 frames is past the hover time seen in the battle tooltip test.
        Frames(70);
        Assert.Equal("Ranking", UICenter.View_Battle_Main.m_C_ToolTip.m_Text_ToolTip_Title.text);
    }

    private static void SeeTheGameMenuSettingsBack()
    {
        Start();
        Assert.Equal(Constant.Audio.Percentage2Volume(30), Mixer("VolumeBGM"));
        Click(Menu.m_C_Start.m_Btn_Start);
        Assert.Equal("Damage Module", FirstEquipmentName());
        Click(Menu.m_C_TaskBar.m_Btns_MainGame.m_Btn_Config);
        Assert.Equal("Y", FirstShortcut.m_Text_Shortcut_Key.text);
        Assert.Equal("Turn camera clockwise", FirstShortcut.m_Text_Shortcut_Name.text);
        Assert.False(FirstGameSetting.selected);
        // The unticked first game setting is the one stored as playBossCg.
        Assert.False(Game.Data.systemSetting.playBossCg);
        // The restore button sits in the third setting group.
        Click(((UI_C_Config_Shortcut_Keyboard)Menu.m_C_Config.m_List_Setting.GetChildAt(2)).m_Btn_Restore);
        Assert.Equal("Restore the default shortcuts?", ConfigAsks.m_Text_Tip.text);
        Click(ConfigAsks.m_Btn_Confirm);
        Assert.Equal("E", FirstShortcut.m_Text_Shortcut_Key.text);
        Click(Menu.m_C_Config.m_C_Config_Quit);
        Assert.Equal("Quit the game?", ConfigAsks.m_Text_Tip.text);
        Click(ConfigAsks.m_Btn_Confirm);
        Assert.True(Application.QuitRequested);
    }

    // With the test pages shown, the level page's map button builds custom platforms: the player takes the stone off the first
    // slot of the first plan and puts it on the second, saving each; the slots' scores follow, and the plan is kept after leaving.
    [Fact]
    public void TheMapButtonBuildsACustomPlatformWhosePlanIsKept() => Run<MenuTests>(nameof(BuildACustomPlatform));

    private static string[] SlotScores(UI_C_Level_BuildingSetting building) =>
        building.m_C_SlotsList.GetChildren().Cast<UI_C_Level_BuidingSetting_Prefab_Item>().Select(slot => slot.m_C_Score.text).ToArray();

    private static string[] Materials() => Main.Battle.ConstructLogic.Constructs.Where(c => c.Setting.Key.StartsWith("Material"))
        .Select(c => $"{c.Setting.Key}{c.Coord}").ToArray();

    private static void BuildACustomPlatform()
    {
        // Set before Start, so the test pages are shown from the first frame.
        UICenter.IsTestUIDisplay = true;
        Start();
        var level = Menu.m_C_Level;
        var building = level.m_C_Building;
        Click(Menu.m_C_Start.m_Btn_Start);
        Click(level.m_Btn_Map);
        Click(building.m_C_Plan.m_n171);
        Click(building.m_C_SlotsList.GetChildAt(0));
        // The first slot, with wood and stone, scores 4. The empty second slot scores 1.
        Assert.Equal(new[] { "评分：4", "评分：1" }, SlotScores(building));
        Assert.Equal(new[] { "Material_Wood(0, 0, 0)", "Material_Stone(1, 0, 0)" }, Materials());
        // A right click takes the stone off (1, 0).
        ClickAt(Cell(1, 0), 1);
        Click(building.m_C_SaveButton);
        Click(building.m_C_SlotsList.GetChildAt(1));
        // The first construct in the list is the stone, put down at (0, 1).
        Click(building.m_C_ConstructList.GetChildAt(0));
        ClickAt(Cell(0, 1));
        Click(building.m_C_SaveButton);
        Click(building.m_C_Plan.m_n171);
        // Without its stone, the first slot scores 1. The second slot, now holding it, scores 4.
        Assert.Equal(new[] { "评分：1", "评分：4" }, SlotScores(building));
        Click(level.m_Btn_Recipe);
        // Leaving the map page ends the platform's battle.
        Assert.Null(Main.Battle);
        Click(level.m_Btn_Map);
        Click(building.m_C_Plan.m_n171);
        Assert.Equal(new[] { "评分：1", "评分：4" }, SlotScores(building));
        Click(building.m_C_SlotsList.GetChildAt(1));
        // The kept second plan holds the stone where it was put.
        Assert.Equal(new[] { "Material_Wood(0, 0, 0)", "Material_Stone(0, 1, 0)" }, Materials());
    }
}
