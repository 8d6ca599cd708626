// The host example: plays Unity's part for the game on the console. It builds the objects of the game's scene that the start
// uses, lets them wake and start, then runs frames until the game asks to quit or the given number of frames has run.
// Usage: Pelrero.Host [frames (default 120)] [--quit: then the player presses the main menu's Quit button]
using System;
using UnityEngine;
using Utility.GameSystem.AudioSystem;

public static class Host
{
    public const float FrameTime = 1f / 60f;

    public static int Main(string[] args)
    {
        // The first argument is the frame count unless it is the --quit flag; int.Parse throws on
        // a count that is not a number.
        var frames = args.Length > 0 && args[0] != "--quit" ? int.Parse(args[0]) : 120;
        CreateScene();
        var run = RunFrames(frames);
        // The click is only simulated when the game has not already asked to quit, and its frames
        // are added to the same total.
        if (Array.IndexOf(args, "--quit") >= 0 && !Application.QuitRequested)
        {
            // The Quit button of the start menu, as the player clicks it.
            UICenter.View_Game_Main.m_C_Start.m_Btn_Quit.onClick.Call();
            run += RunFrames(frames);
        }
        Console.WriteLine(Application.QuitRequested ? $"Host: the game quit after {run} frames." : $"Host: stopped after {run} frames.");
        return 0;
    }

    // The scene's objects, their fields set as in the scene before they wake (a GameObject wakes its behaviours when it becomes
    // active): the main object with its audio players, and the main camera.
    public static void CreateScene()
    {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        var main = new GameObject("Main");
        // Kept inactive while the components are added and their fields set, so they wake with the
        // audio players already in place.
        main.SetActive(false);
        var mainUObj = main.AddComponent<MainUObj>();
        mainUObj.audioPlayer_ui = main.AddComponent<AudioPlayer>();
        mainUObj.audioPlayer_music = main.AddComponent<MusicAudioPlayer>();
        main.SetActive(true);
    }

    // Runs up to `frames` frames (Start, Update, LateUpdate...), fewer when the game has asked to quit; returns how many ran.
    public static int RunFrames(int frames)
    {
        var run = 0;
        // Quit is checked before each frame, so the frame that asks to quit is the last one
        // counted.
        for (; run < frames && !Application.QuitRequested; run++)
            Time.Advance(FrameTime);
        return run;
    }
}
