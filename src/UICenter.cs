// The game's UI hub (FairyGUI packages, screens, error window, UI sounds, language); missing from the sources, written from this game's callers.
using FairyGUI;
using UnityEngine;
using Utility;
using Utility.GameSystem.LocalizationSystem;

/// <summary>
/// Every view property stays null until Init runs, and the private setters mean only Init assigns
/// them.
/// </summary>
public static class UICenter
{
    /// <summary> 局外主界面 </summary>
    public static PelreroUI.UI_View_MainUI View_Game_Main { get; private set; }

    /// <summary> 战斗主界面 </summary>
    public static PelreroBattleUI.UI_View_BattleMainUI View_Battle_Main { get; private set; }

    /// <summary> 战斗结算（战斗主界面的子界面） </summary>
    public static PelreroBattleUI.UI_View_BattleSummary View_BattleSummary => View_Battle_Main.m_C_BattleSummary;

    /// <summary> 教学关结算 </summary>
    public static PelreroBattleUI.UI_C_Windows_Guide C_TutorialSummary { get; private set; }

    public static UIPackage_Main.UI_View_FragmentLottery View_FragmentLottery { get; private set; }

    public static UIPackage_Main.UI_View_BattlePrepare View_BattlePrepare { get; private set; }

    /// <summary> 是否显示测试用界面（自定义地图等） </summary>
    public static bool IsTestUIDisplay { get; set; }

    /// <summary>
    /// Created on the first error and kept afterwards, so later messages add rows to the same
    /// window.
    /// </summary>
    private static PelreroUI.UI_View_ErrorWindow m_errorWindow;

    public static void Init()
    {
        // Packages are added before any CreateInstance, which asks UIPackage.CreateObject for a
        // component by package name.
        UIPackage.AddPackage("PelreroBattleUI");
        UIPackage.AddPackage("PelreroUI");
        UIPackage.AddPackage("UIPackage_Main");
        PelreroBattleUI.PelreroBattleUIBinder.BindAll();
        PelreroUI.PelreroUIBinder.BindAll();
        UIPackage_Main.UIPackage_MainBinder.BindAll();

        View_Game_Main = AddView(PelreroUI.UI_View_MainUI.CreateInstance());
        View_FragmentLottery = AddView(UIPackage_Main.UI_View_FragmentLottery.CreateInstance());
        View_BattlePrepare = AddView(UIPackage_Main.UI_View_BattlePrepare.CreateInstance());
        View_BattlePrepare.visible = false;
        // Views become children of GRoot in this order. Hit testing walks children from the last,
        // so the battle view and then the tutorial summary are tested before the earlier views.
        View_Battle_Main = AddView(PelreroBattleUI.UI_View_BattleMainUI.CreateInstance());
        // The tutorial summary skips AddView, so it is not sized to the screen, and it starts
        // hidden.
        C_TutorialSummary = PelreroBattleUI.UI_C_Windows_Guide.CreateInstance();
        GRoot.inst.AddChild(C_TutorialSummary);
        C_TutorialSummary.visible = false;
    }

    private static T AddView<T>(T view) where T : GObject
    {
        // Takes the root's size at this moment; a later resolution change needs ResetUIViews.
        view.MakeFullScreen();
        GRoot.inst.AddChild(view);
        return view;
    }

    /// <summary> 分辨率变化后让全屏界面重新铺满 </summary>
    public static void ResetUIViews()
    {
        // The null check covers the error window before the first error. C_TutorialSummary is left
        // out because it was never made full screen.
        foreach (GObject view in new GObject[] { View_Game_Main, View_FragmentLottery, View_BattlePrepare, View_Battle_Main, m_errorWindow })
            view?.MakeFullScreen();
    }

    /// <summary> 显示错误界面并停止游戏逻辑 </summary>
    public static void ShowErrorMessage(string message)
    {
        // Set on every call, before the window is built.
        Main.InError = true;
        if (m_errorWindow == null)
        {
            m_errorWindow = PelreroUI.UI_View_ErrorWindow.CreateInstance();
            m_errorWindow.m_Text_Version.text = Application.version;
            m_errorWindow.MakeFullScreen();
        }
        // Adding a child it already has moves it to the end of GRoot's children, which puts it
        // back above views added later.
        GRoot.inst.AddChild(m_errorWindow);
        var item = (PelreroUI.UI_C_ErrorWindow_Item)m_errorWindow.m_List_Content.AddItemFromPool(PelreroUI.UI_C_ErrorWindow_Item.URL);
        item.m_RichText_Content.text = message;
    }

    public static void ChangeLanguage(SystemLanguage language)
    {
        // Uses the enum name, so SystemLanguage.Chinese becomes "Chinese".
        LocalizationCenter.CurrentLanguage = language.ToString();
    }

    /// <summary> 播放界面音效 </summary>
    public static void PlaySE(string name)
    {
        // The ?. skips the sound when audioPlayer_ui is null, but Inst itself is not checked.
        SingletonBehaviour<MainUObj>.Inst.audioPlayer_ui?.Play(name);
    }
}
