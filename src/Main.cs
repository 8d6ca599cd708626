/*
 * Runs the game's top-level lifecycle through a lazily spawned singleton. Init sets up logging,
 * settings, UI, saves and the two state machines; StartRunning loads Game and FragmentLottery from
 * save files and registers the FSMs with a shared Updater; Update ticks that Updater with the main
 * time scale unless an error is flagged. MainFSM has a Root state with Menu and Battle children,
 * whose scripts call back into the Battle_ methods to create, load, tear down and restart battles.
 * Init must run before StartRunning, since FSM and MusicFsm are created there.
 */
using FairyGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.FragmentSystem;
using Pelrero.Gameplay;
using Pelrero.MainSystem;
using Utility;
using Utility.FSMSystem;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.GameSystem.SaveSystem;
using Utility.Json;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Utility.TaskSystem;
using Utility.GeneralObject;
using Utility.UpdaterSystem;

public partial class Main: GeneralObject
{
    #region static
    static Main inst;

    public static Main Inst
    {
        get
        {
            if (inst == null)
            {
                // The first read of Inst spawns the instance from SimplePools, so any static
                // property below creates Main if it does not exist yet.
                inst = SimplePools.Spawn<Main>();
            }
            return inst;
        }
    }

    private float m_timeScale=1f;

    /// <summary>
    /// Invoked with the old and the new scale before m_timeScale changes.
    /// </summary>
    public static Action<float, float> onTimeScaleChange;
    #endregion

    #region props
    /// <summary> 仅合法在游戏开始后 </summary>
    public static Game Game { get { return Inst.m_game; } }

    /// <summary> 仅合法在至少开始一次战斗后 </summary>
    public static Battle Battle { get { return Inst.m_battle; } }

    /// <summary> 仅合法在游戏开始后 </summary>
    public static FragmentLottery FragmentLottery { get { return Inst.m_fragmentLottery; } }

    /// <summary> 仅合法在游戏开始后 </summary>
    public static MusicFsm MusicFsm { get { return Inst.m_musicFsm; } }

    /// <summary> 是否是预览版 </summary>
    public static bool IsBeta { get { return Inst.m_isBeta; } }

    /// <summary> 是否需要Unity重启 </summary>
    public static bool NeedRestart { get; set; }

    public static MainFSM FSM { get { return Inst.m_fsm; } }

    Game m_game;

    Battle m_battle;

    FragmentLottery m_fragmentLottery;
    
    MusicFsm m_musicFsm;

    MainFSM m_fsm;

    /// <summary>
    /// While set, Update returns before ticking, so no object registered with the Updater advances.
    /// </summary>
    bool m_inError = false;

    bool m_isBeta = false;

    public static float MainTimeScale { get { return Inst.m_timeScale; } }

    /// <summary> 出现markerror是错误，显示错误界面 </summary>
    public static bool InError
    {
        get
        {
            return Inst.m_inError;
        }
        set
        {
            Inst.m_inError = value;
        }
    }

    protected override float TimeScale { get { return m_timeScale; } }
    #endregion

    #region life
    public static void Init()
    {
        Debug.Log("Main init start.");
        // Until UICenter is ready, error, exception and assert messages are re-logged together
        // with their stack trace.
        Application.logMessageReceived += LogMessageHandler_File;
        // Any letter b in the lowercased version string marks a beta build, for example 1.3.0B2
        // gives true.
        Inst.m_isBeta = Application.version.ToLower().Contains("b");
        SteamCenter.TryLogPlayerName();
        Utility.Json.JsonUtility.Init();
        LogicSettingCenter.LoadSettings();
        SettingCenter.LoadSettings();

        UICenter.Init();
        LayerUtility.Init();
        ConfigLoaderManager.Inst.Init();
        // Removing the early handler before adding the UI one keeps a message from being handled
        // by both.
        Application.logMessageReceived -= LogMessageHandler_File;
        Application.logMessageReceived += LogMessageHandler_UI;
        SaveManager.Init();
        Debug.Log(SaveManager.CheckSaveState());
        // Sets both mixer channels from a percentage of 0, the same path
        // SetSoundVolume(SystemConfig) uses for a muted channel.
        SetSoundVolume(0);
        // FSM and MusicFsm are spawned here, so StartRunning and the static FSM properties depend
        // on Init having run.
        Inst.m_fsm = FSMUtility.SpawnFSM<MainFSM>();
        Inst.m_musicFsm = FSMUtility.SpawnFSM<MusicFsm>();
        Debug.Log("Main init success.");
    }

    public static void StartRunning()
    {
        Inst.m_game = Game.Spawn();
        // Entry 0 of LogicSaveDataInfos names the game's file and entry 1 the lottery's; whether
        // the game loaded is stored on Game before its upgrade data initializes.
        bool isLoadFromSave = PipelineSaveUtility.LoadObject(Game,Constant.LogicSaveDataInfos[0].fileName);
        Game.SetIsLoadFromSave(isLoadFromSave);
        Game.Upgrade.TryInit();

        Inst.m_fragmentLottery = FragmentLottery.Spawn();
        PipelineSaveUtility.LoadObject(FragmentLottery, Constant.LogicSaveDataInfos[1].fileName);
        // Game is spawned and loaded before this call.
        FragmentLottery.ConnectToGame();


        FSMUtility.EnterFSM(MusicFsm);
        // Entering an FSM and adding it to TargetList are paired; StopRunning undoes the same
        // pairs.
        Inst.Updater.TargetList.Add(MusicFsm);

        FSMUtility.EnterFSM(FSM);
        Inst.Updater.TargetList.Add(FSM);
        SteamCenter.Achievement_Sync();
        Game.OnGame_Enter();
        CustomPlatform.Init();
    }

    public static void StopRunning()
    {
        // SS_Root.OnExit, which runs when Root is exited, despawns Game and calls
        // Application.Quit.
        Game.OnGame_Exit();
        FSMUtility.ExitFSM(FSM);
        Inst.Updater.TargetList.Remove(FSM);

        FSMUtility.ExitFSM(MusicFsm);
        Inst.Updater.TargetList.Remove(MusicFsm);
    }

    public static void Update(float dt)
    {
        if (InError) return;
        // The scale is copied every frame, so a SetTimeScale call takes effect on the next tick.
        Inst.Updater.TimeScale = MainTimeScale;
        Inst.Updater.Update(dt);
    }

    private Updater Updater { get; } = new Updater();

    Vector2 m_oldResolution;

    Vector2 m_newResolution;

    /// <summary> 分辨率发生变化时自动重设UI </summary>
    public void AdjustResolution()
    {
        // m_oldResolution starts at (0,0), so the first call with a nonzero GRoot size also resets
        // the UI views.
        m_newResolution = new Vector2(GRoot.inst.width, GRoot.inst.height);
        if (m_newResolution != m_oldResolution)
        {
            Debug.Log(m_newResolution);
            UICenter.ResetUIViews();
        }
        m_oldResolution = m_newResolution;
    }

    public static void SetTimeScale(float timeScale)
    {
        // Changes smaller than 0.0001 are ignored; listeners that read MainTimeScale during the
        // callback still see the old value.
        if (Math.Abs(MainTimeScale-timeScale)<0.0001f)
        {
            return;
        }
        onTimeScaleChange?.Invoke(MainTimeScale,timeScale);
        Inst.m_timeScale = timeScale;
    }

    /// <summary> 成倍切换时间倍率 </summary>
    public static void SetNextTimeScale()
    {
        var ts = MainTimeScale;
        // Cycles 1 → 2 → 4 → 1: doubling 4 gives 8, which exceeds 4 and wraps to 1; a scale of 3
        // would become 6 and also wrap to 1.
        ts *= 2;
        if (4f < ts)
        {
            ts = 1;
        }
        SetTimeScale(ts);
    }
    #endregion

    #region error print
    static void LogMessageHandler_File(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error ||
            type == LogType.Exception ||
            type == LogType.Assert)
        {
            Debug.LogError(condition + "\n" + stackTrace);
        }
    }
    static void LogMessageHandler_UI(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error ||
            type == LogType.Exception ||
            type == LogType.Assert)
        {
            UICenter.ShowErrorMessage(condition + "\n" + stackTrace);
        }
    }

    #endregion

    #region func
    /// <summary> 切换音乐列表 </summary>
    public static void SwitchMusicList(string newMusicListName)
    {
        // The null-conditional skips the call while MusicFsm has not been spawned.
        MusicFsm?.SwitchMusicList(newMusicListName);
    }

    /// <summary> 切换音乐子列表 </summary>
    public static void SwitchVariant(string newVariantName)
    {
        MusicFsm?.SwitchVariant(newVariantName);
    }

    public static void SetSystemConfig(SystemConfig config)
    {
        // Resolution is applied only when the config passes CheckResolution, but the frame-rate
        // target is set from the refresh rate either way.
        if (config.CheckResolution())
        {
            Screen.SetResolution(config.resolutionWidth,
                config.resolutionHeight,
                config.fullScreen,
                config.resolutionRefreshRate);
        }
        SetSoundVolume(config);
        UICenter.ChangeLanguage(config.language);
        Application.targetFrameRate = config.resolutionRefreshRate;
    }

    public static void SetSoundVolume(SystemConfig config)
    {
        // A muted channel is driven as 0 percent instead of its stored volume.
        GameConfigSingletonSetting.Inst.BgmAudioMixerGroup.audioMixer
            .SetFloat("VolumeBGM", Constant.Audio.Percentage2Volume(config.musicMute ? 0f : config.musicVolume));
        GameConfigSingletonSetting.Inst.EffectAudioMixerGroup.audioMixer
            .SetFloat("VolumeEffect", Constant.Audio.Percentage2Volume(config.effectsMute ? 0f : config.effectsVolume));
    }
    public static void SetSoundVolume(float volume)
    {
        GameConfigSingletonSetting.Inst.BgmAudioMixerGroup.audioMixer
            .SetFloat("VolumeBGM", Constant.Audio.Percentage2Volume(volume));
        GameConfigSingletonSetting.Inst.EffectAudioMixerGroup.audioMixer
            .SetFloat("VolumeEffect", Constant.Audio.Percentage2Volume(volume));
    }
    #endregion

    #region -> battle

    void Battle_EnterDefaultMode()
    {
        // The game is saved and written to file before the new battle is spawned.
        SaveManager.SaveGame();
        SaveManager.SaveToFile();
        m_battle = Battle.Spawn();
        m_battle.isLoadFromSave = false;
        var setting = SettingCenter.GetSetting<BattleSetting>("default");
        m_game.ConnectBattle(Inst.m_battle);
        m_game.BattlePrepare_TryInit();
        m_battle.Init(setting, m_game.BattlePrepare);
        // Counts one more play in the statistics entry of the current difficulty.
        m_game.Statistic_Get(m_game.Difficulty_CurrentSetting).Sum_PlayTimes++;
        Inst.Updater.TargetList.Add(m_battle);
        m_battle.StartRunning();
        Debug.Log("新建战斗");
    }

    void Battle_LoadDefaultMode()
    {
        // m_battle is assigned before SaveManager.LoadBattle runs, so Main.Battle already returns
        // the new battle during loading.
        m_battle = Battle.Spawn();
        SaveManager.LoadBattle();
        m_battle.isLoadFromSave = true;
        m_game.ConnectBattle(m_battle);
        m_battle.Init();
        Updater.TargetList.Add(m_battle);
        m_battle.ContinueRunning();
        Debug.Log("加载战斗");
    }

    /// <summary>
    /// Undoes a failed load: drops the saved battle and writes the file, then reverses the updater
    /// registration and Game connection made in Battle_LoadDefaultMode before despawning.
    /// </summary>
    public void Battle_OnLoadFail()
    {
        SaveManager.DeleteBattle();
        SaveManager.SaveToFile();
        Updater.TargetList.Remove(m_battle);
        m_game.DisconnectBattle(m_battle);
        m_battle.Despawn();
        m_battle = null;
    }

    void Battle_ExitDefaultMode()
    {
        // Teardown order: stop and unregister the battle, report its result to Game, consume the
        // prepared fragments and clear the preparation, reset the difficulty variables and the
        // lottery reveal price, then despawn.
        m_battle.StopRunning();
        Inst.Updater.TargetList.Remove(m_battle);
        
        m_game.DisconnectBattle(m_battle);
        m_game.OnBattleEnd(m_game.BattleResult.isWin);

        m_game.BattlePrepare_ConsumeFragment();
        m_game.BattlePrepare_Clear();
    
        m_game.Difficulty_ClearVariableDict();
        m_game.Difficulty_ResetRefreshVariableTime();
        
        m_fragmentLottery.ResetRevealPrice();
        m_battle.Despawn();
        m_battle = null;
        Debug.Log("退出战斗");
    }

    public void Battle_Restart()
    {
        // Runs as a task on the FSM root so the loading animations can be awaited across frames.
        FSM.Root.AddNewTask(BattleRestart);

        IEnumerator BattleRestart()
        {
            int waitFrame = 10;
            UICenter.View_Battle_Main.touchable = false;
            bool showLoadingEnd = false;
            UICenter.View_Battle_Main.m_ShowLoading.Play(()=> { showLoadingEnd = true; });
            yield return Tasks.WaitUntil(() => showLoadingEnd);
            // The current difficulty is read before S_Battle is exited, and its Setting is passed
            // back so the restarted battle uses the same difficulty.
            var setting = Game.DifficultyCurrent;
            // Exiting S_Battle runs SS_Battle.OnExit and so Battle_ExitDefaultMode; after the
            // saved battle is deleted and the game saved, entering S_Battle runs SS_Battle.OnEnter
            // again.
            FSMUtility.Exit(FSM.S_Battle);
            SaveManager.DeleteBattle();
            SaveManager.SaveGame();
            SaveManager.SaveToFile();
            Game.Difficulty_Set(setting.Setting);
            FSMUtility.Enter(FSM.S_Battle);
            // Waits 10 frames after re-entering the battle before hiding the loading screen; touch
            // stays off until the hide animation finishes.
            yield return Tasks.WaitFrame(waitFrame);
            bool hideLoadingEnd = false;
            UICenter.View_Battle_Main.m_HideLoading.Play(()=> { hideLoadingEnd = true; });
            yield return Tasks.WaitUntil(() => hideLoadingEnd);
            UICenter.View_Battle_Main.touchable = true;
        }
    }

    /// <summary>
    /// Same sequence as Battle_Restart, except that the difficulty comes from the setting argument
    /// instead of the current one.
    /// </summary>
    public void Battle_StartNew(DifficultySetting setting)
    {
        FSM.Root.AddNewTask(BattleRestart);

        IEnumerator BattleRestart()
        {
            int waitFrame = 10;
            UICenter.View_Battle_Main.touchable = false;
            bool showLoadingEnd = false;
            UICenter.View_Battle_Main.m_ShowLoading.Play(() => { showLoadingEnd = true; });
            yield return Tasks.WaitUntil(() => showLoadingEnd);
            FSMUtility.Exit(FSM.S_Battle);
            SaveManager.DeleteBattle();
            SaveManager.SaveGame();
            SaveManager.SaveToFile();
            Game.Difficulty_Set(setting);
            FSMUtility.Enter(FSM.S_Battle);
            yield return Tasks.WaitFrame(waitFrame);
            bool hideLoadingEnd = false;
            UICenter.View_Battle_Main.m_HideLoading.Play(() => { hideLoadingEnd = true; });
            yield return Tasks.WaitUntil(() => hideLoadingEnd);
            UICenter.View_Battle_Main.touchable = true;
        }
    }


    public void BattleEnterCustomPlatformMode()
    {
        // UI clicks are ignored while building; BattleExitCustomPlatformMode turns this back off
        // after the battle is despawned.
        MouseClickManager.Inst.ignoreUi = true;
        m_battle = Battle.Spawn();
        m_battle.isLoadFromSave = false;
        m_game.ConnectBattle(m_battle);
        // Uses the building init and start instead of Init and StartRunning, and writes no save
        // first.
        m_battle.InitBuilding();
        Updater.TargetList.Add(m_battle);
        m_battle.StartRunningBuilding();
    }

    public void BattleExitCustomPlatformMode()
    {
        m_battle.StopRunningBuilding();
        Updater.TargetList.Remove(m_battle);
        m_game.DisconnectBattle(m_battle);
        m_battle.Despawn();
        m_battle = null;
        MouseClickManager.Inst.ignoreUi = false;
    }

    /// <summary> 局外通知，返回菜单 </summary>
    public void Battle_MoveToMenu()
    {
        // Exit_Battle moves the main FSM from S_Battle to S_Menu; the UI FSM is then sent to the
        // menu and its lottery page.
        FSM.SendSignal("Exit_Battle");
        Game.UIFSM.SendSignal("Enter_GameMenu");
        UICenter.View_Game_Main.m_C_Start.visible = false;
        UICenter.View_Game_Main.m_C_TaskBar.visible=true;
        UICenter.View_Game_Main.m_C_TaskBar.m_Init.Play();
        Game.UIFSM.SendSignal("Enter_GameMenu_Main");
        Game.UIFSM.SendSignal("Enter_GameMenu_Main_Lottery");
        // Guide difficulties do not raise the maximum difficulty.
        if (Game.DifficultyCurrent.Setting.Type != DifficultyTypes.Guide)
        {
            Game.Difficulty_SetMaxIfNew();
        }
    }

    public Battle StartNewBattle(BattlePrepare battlePrepare, DifficultySetting difficultySetting)
    {
        // Only spawns and stores the battle; it is not connected to Game, initialized or added to
        // the Updater here.
        Battle battle = Battle.Spawn();
        battle.isLoadFromSave = false;
        m_battle = battle;
        return m_battle;
    }
    #endregion
}

public partial class Main//fsm
{
    public class MainFSM : FSM
    {
        public FSMState S_Battle { get; private set; }
        public FSMState S_Menu { get; private set; }

        public override bool DebugMode => true;

        /// <summary>
        /// Root holds SS_Root and the Menu and Battle children; SS_Root.OnEnter moves into Menu
        /// whenever Root is entered.
        /// </summary>
        protected override void OnConstruct()
        {
            Root.AddScripts<SS_Root>();
            Root.AddChild("Menu", S_Menu = NewStateWithScript<SS_Menu>());
            Root.AddChild("Battle", S_Battle = NewStateWithScript<SS_Battle>());
        }

        FSMState NewStateWithScript<T>() where T : FSMStateScript
        {
            return NewState().AddScripts<T>();
        }

        #region ss
        public class SS_Root : FSMStateScript<MainFSM>
        {
            public override void OnSignal(FSMSignalContext context)
            {
                switch (context.Signal)
                {
                    case Signals.ExitApp:
                        StopRunning();
                        break;
                    case Signals.DeleteSave:
                        SaveManager.DeleteSave();
                        // After deleting the save, the main FSM is exited and removed from the
                        // Updater, so it no longer ticks.
                        FSMUtility.ExitFSM(FSM);
                        Inst.Updater.TargetList.Remove(FSM);
                        break;
                    case Signals.Enter_Battle:
                        {
                            // Ignored when a battle is already active; otherwise the UI leaves
                            // building, Root's other children are exited and S_Battle is entered.
                            if (!FSM.S_Battle.IsActive)
                            {
                                Game.UIFSM.SendSignal("Exit_Building");
                                FSMUtility.ExitSubStates(State, FSM.S_Battle);
                                FSMUtility.EnterState(FSM, FSM.S_Battle);
                            }
                        }
                        break;
                    case Signals.Exit_Battle:
                        {
                            // Only an active battle can be moved back to the menu.
                            if(FSM.S_Battle.IsActive)
                                FSMUtility.MoveTo(FSM.S_Battle, FSM.S_Menu);
                        }
                        break;
                    default:
                        break;
                }
            }

            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);
                FSMUtility.EnterTo(State, FSM.S_Menu);
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
                // Releases Game to the pool and clears the reference before quitting.
                SimplePools.Despawn(Inst.m_game);
                Inst.m_game = null;
                Application.Quit();
            }
        }

        public class SS_Menu : FSMStateScript<MainFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                base.OnEnter(context);
                UICenter.View_Game_Main.m_StartGame.Play();
                UICenter.View_Game_Main.OnEnterGame();

                // The UI FSM is started and ticked only while Menu is active; OnExit stops it and
                // removes it from the Updater.
                var ui_fsm = Main.Game.UIFSM;
                ui_fsm.Start();
                Inst.Updater.TargetList.Add(ui_fsm);
                SwitchMusicList("Battle_0");
                SwitchVariant("General");
            }

            public override void OnExit(FSMTransitionContext context)
            {
                base.OnExit(context);
                var ui_fsm = Main.Game.UIFSM;
                ui_fsm.Stop();
                Inst.Updater.TargetList.Remove(ui_fsm);
            }
        }

        public class SS_Battle : FSMStateScript<MainFSM>
        {
            public override void OnEnter(FSMTransitionContext context)
            {
                // A backup of the current data is taken before any battle is loaded or created.
                SaveManager.BackupCurrentData();
                if (SaveManager.ContainsBattle())
                {
                    // In the editor the load runs without a catch; in builds a failed load is
                    // cleaned up through Battle_OnLoadFail and the exception is rethrown.
                    if (Application.isEditor)
                    {
                        Inst.Battle_LoadDefaultMode();
                    }
                    else
                    {
                        try
                        {
                            Inst.Battle_LoadDefaultMode();
                        }
                        catch (Exception e)
                        {
                            Debug.LogWarning("战斗读取失败");
                            Inst.Battle_OnLoadFail();
                            throw e;
                        }
                    }
                }
                else
                {
                    Inst.Battle_EnterDefaultMode();
                }
            }

            public override void OnExit(FSMTransitionContext context)
            {
                Inst.Battle_ExitDefaultMode();
            }
        }

        /// <summary>
        /// Values match the strings passed to SendSignal, for example Battle_MoveToMenu sends
        /// Exit_Battle.
        /// </summary>
        public static class Signals
        {
            public const string Enter_Battle = "Enter_Battle";
            public const string Exit_Battle = "Exit_Battle";
            public const string ExitApp = "ExitApp";
            public const string DeleteSave= "DeleteSave";
        }
        #endregion
    }
}
