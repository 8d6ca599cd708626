// FairyGUI binding of PelreroUI component C_SaveTip (warning that the battle save can't be continued; missing from the sources), written from this game's callers.
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using Pelrero;

    /// <summary>
    /// A full-screen tip over the main menu; Init must run before it is shown, since Init wires its
    /// buttons.
    /// </summary>
    public class UI_C_SaveTip : GComponent
    {
        public GGraph m_n0;
        public UI_C_SaveTip_Window m_C_Window;
        public const string URL = "ui://jsuuai76dv9tb2m5";

        public static UI_C_SaveTip CreateInstance()
        {
            return (UI_C_SaveTip)UIPackage.CreateObject("PelreroUI", "C_SaveTip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (GGraph)GetChildAt(0);
            m_C_Window = (UI_C_SaveTip_Window)GetChildAt(1);
        }

        /// <summary> 战斗存档过期/损坏：确认则删除战斗存档（开始按钮变回新游戏），取消则关闭 </summary>
        public void Init(SaveStates state)
        {
            // Sized to the whole screen.
            MakeFullScreen();
            // Page 0 is shown for an obsolete battle save; any other state shows page 1.
            m_C_Window.m_State.SetSelectedIndex(state == SaveStates.BattleObsolete ? 0 : 1);
            // Handlers are cleared before new ones are added, so a repeated Init leaves a single
            // handler on each button.
            m_C_Window.m_Btn_Cancel.onClick.Clear();
            m_C_Window.m_Btn_Cancel.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
                // Disposing removes the tip; the battle save stays as it was.
                Dispose();
            });
            m_C_Window.m_Btn_Confirm.onClick.Clear();
            m_C_Window.m_Btn_Confirm.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
                // The save is deleted before OnEnterGame runs, so the menu is refreshed without a
                // battle save, and the tip is disposed last.
                SaveManager.DeleteBattle();
                UICenter.View_Game_Main.OnEnterGame();
                Dispose();
            });
        }
    }
}
