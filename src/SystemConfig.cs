// The player's system configuration (screen, sound, language, game options, shortcut keys); missing from the sources, written from this game's callers.
using Newtonsoft.Json;
using UnityEngine;
using Pelrero.Gameplay;

/// <summary> 系统配置：Game.Data.systemSetting，由SaveManager存入Setting文件 </summary>
public class SystemConfig
{
    /// <summary>
    /// Not given a default, so it stays null until something assigns it.
    /// </summary>
    public string version;

    /// <summary>
    /// CheckResolution matches these three values together, and SetResolution writes them together.
    /// </summary>
    public int resolutionWidth = 1920;
    public int resolutionHeight = 1080;
    public int resolutionRefreshRate = 60;
    public bool fullScreen = true;
    public SystemLanguage language = SystemLanguage.Chinese;

    /// <summary> 音量百分比 [0, 100]（Constant.Audio.Percentage2Volume） </summary>
    public float musicVolume = 100f;
    public float effectsVolume = 100f;
    public bool musicMute;
    public bool effectsMute;

    // 游戏设置，字段名即 ConfigLoaderManager.SettingLabel
    public bool playBossCg = true;
    public bool displayHotkeyTip = true;
    public bool displayGameWarning = true;
    public bool autoCloseMergeUI = true;
    public bool displayHUD = true;
    public bool displayTaskbarText = true;
    public bool displayMonsterHud = true;

    /// <summary> 快捷键 </summary>
    public BattleShortcutSetting setting = NewShortcutKeySetting();

    // 镜头特殊模式（跟随炮塔/怪物）时关闭，不存档
    [JsonIgnore] public bool displayBuildingMessage = true;
    /// <summary>
    /// JsonIgnore keeps these two out of the Setting file, so after loading they hold their
    /// initializer value true until a camera mode turns them off.
    /// </summary>
    [JsonIgnore] public bool displayMonsterDamageNumber = true;

    /// <summary> 配置的分辨率是否为屏幕支持的分辨率 </summary>
    public bool CheckResolution()
    {
        // Needs an exact match on width, height and refresh rate: a saved 1920x1080 at 144 fails
        // on a screen that lists 1920x1080 only at 60, and an empty list also gives false.
        foreach (var res in Screen.resolutions)
        {
            if (res.width == resolutionWidth && res.height == resolutionHeight && res.refreshRate == resolutionRefreshRate)
                return true;
        }
        return false;
    }

    public void SetResolution(int width, int height, int refreshRate)
    {
        resolutionWidth = width;
        resolutionHeight = height;
        resolutionRefreshRate = refreshRate;
    }

    /// <summary> 设置名为key的游戏设置开关（SettingLabel的名字） </summary>
    public void SetCheckBox(string key, bool value)
    {
        // Looks up a public instance field by exact name. A key with no such field makes GetField
        // return null and SetValue throw, and the field must hold a bool. Any public bool field
        // can be set this way, such as fullScreen or musicMute.
        GetType().GetField(key).SetValue(this, value);
    }

    /// <summary> 恢复默认快捷键 </summary>
    public void ShortcutKeySetting_Init()
    {
        // Swaps in a fresh default set instead of editing the current one field by field.
        setting = NewShortcutKeySetting();
    }

    public void SetBuildingMessageActive(bool active)
    {
        displayBuildingMessage = active;
        // Only turning off acts on the battle UI at once, and it needs UICenter.Init to have
        // created View_Battle_Main.
        if (!active)
            UICenter.View_Battle_Main.BuildingMessage_Hide();
    }

    public void SetMonsterDamageNumberActive(bool active)
    {
        displayMonsterDamageNumber = active;
    }

    public void SetPathIndicatorLineActive(bool active)
    {
        // Stores no flag, and does nothing when there is no battle or no indicator.
        Main.Battle?.PathIndicator?.SetLineRenderersActive(active);
    }

    /// <summary> 怪物HUD按设置显示 </summary>
    public void SetMonsterHudActiveAsSetting()
    {
        // Does not read displayMonsterHud here, so MonsterHud_Show is called whatever that flag
        // holds.
        UICenter.View_Battle_Main.MonsterHud_Show();
    }

    /// <summary>
    /// Each call builds a new object, so the field initializer and the reset never share one
    /// instance.
    /// </summary>
    static BattleShortcutSetting NewShortcutKeySetting()
    {
        return new BattleShortcutSetting
        {
            camera_Up = KeyCode.W,
            camera_Down = KeyCode.S,
            camera_Left = KeyCode.A,
            camera_Right = KeyCode.D,
            rotateCamera_Clockwise = KeyCode.E,
            rotateCamera_CounterClockwise = KeyCode.Q,
            rotateCamera_AngleUp = KeyCode.Z,
            rotateCamera_AngleDown = KeyCode.X,
            rotateConstruct = KeyCode.R,
            removeAllSpawners = KeyCode.T,
            ascentFloor = KeyCode.U,
            descentFloor = KeyCode.J,
            speed1 = KeyCode.Alpha1,
            speed2 = KeyCode.Alpha2,
            speed3 = KeyCode.Alpha3,
            displayAllGears = KeyCode.LeftAlt,
            startNextWave = KeyCode.Space,
            enemy = KeyCode.M,
            recipe = KeyCode.C,
            overview = KeyCode.O,
            gear = KeyCode.G,
            construct = KeyCode.B,
            card = KeyCode.L,
            rank = KeyCode.K,
            shop = KeyCode.P,
        };
    }
}
