/*
 * Unity component that drives Main: Awake runs Init and Start runs StartRunning unless a restart
 * is pending, Update ticks Main and checks the resolution, and LateUpdate forwards to any current
 * battle.
 */
using UnityEngine;
using Utility;
using Utility.GameSystem.AudioSystem;
using Pelrero;

public class MainUObj : SingletonBehaviour<MainUObj>
{
    // Use this for initialization
    void Awake ()
    {
        if (Main.NeedRestart)
            return;
        Main.Init();
    }
	
    void Start()
    {
        if (Main.NeedRestart)
            return;
        Main.StartRunning();
    }

	// Update is called once per frame
	void Update ()
    {
        Main.Update(Time.deltaTime);
        Main.Inst.AdjustResolution();
    }

    private void LateUpdate()
    {
        Main.Battle?.OnLaterUpdate();
    }

    public AudioPlayer audioPlayer_ui;
    public MusicAudioPlayer audioPlayer_music;
}
