/*
 * Shows an endless-mode quit button. A click first closes any open build menu or construct
 * selection, then opens the shared tip window asking whether to end the run. Confirming marks the
 * battle as won and signals the main state machine to finish the level; cancelling only hides the
 * window. Call Init once to wire the click, and call UpdateBtn whenever the stage state changes so
 * the button appears only during endless waves.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;
    

    public class UI_C_EndlessQuit : GComponent
    {
        public Controller m_State;
        public UI_Btn_EndLessQuit m_Btn_EndLessQuit;
        public UI_Btn_EndLessQuit_unable m_n35;
        public GTextField m_n36;
        public Transition m_can;
        public Transition m_cant;
        public Transition m_ShowText;
        public Transition m_HideText;
        public const string URL = "ui://rkteh6xhroijb2ap";

        public static UI_C_EndlessQuit CreateInstance()
        {
            return (UI_C_EndlessQuit)UIPackage.CreateObject("PelreroBattleUI", "C_EndlessQuit");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers, children and transitions are fetched by index, so these positions must
            // match the order in the package layout or the casts fail.
            m_State = GetControllerAt(0);
            m_Btn_EndLessQuit = (UI_Btn_EndLessQuit)GetChildAt(0);
            m_n35 = (UI_Btn_EndLessQuit_unable)GetChildAt(1);
            m_n36 = (GTextField)GetChildAt(2);
            m_can = GetTransitionAt(0);
            m_cant = GetTransitionAt(1);
            m_ShowText = GetTransitionAt(2);
            m_HideText = GetTransitionAt(3);
        }

        private Pelrero.Gameplay.Battle Battle => Main.Battle;

        public void Init()
        {
            // Clearing first keeps repeated Init calls from stacking duplicate click handlers.
            onClick.Clear();
            onClick.Add(() =>
            {
                if (Battle.UIFSM.S_Menu.IsActive || Battle.StageConstructLogic.SelectedConstruct != null)
                    Main.Battle.UIFSMLogic.SendSignal("ExitMenu", null);

                SetMessageBox();
            });
        }


        public void UpdateBtn()
        {
            UpdateVisible();
        }

        void UpdateVisible()
        {
            if (Battle.StageBattleLogic.IsInEndless)
                visible = true;
            else
                visible = false;
        }

        void SetMessageBox()
        {
            UI_C_Window_Tip C_Tip_Window = UICenter.View_Battle_Main.m_C_Window_Tip;
            C_Tip_Window.SetMessageContent("ConfirmEndless");
            // Both values are formatted with "0", so fractional wave counts or rewards show
            // rounded to whole numbers, e.g. 1234.6 coins displays as 1235.
            C_Tip_Window.m_Text_Target.SetVar("round", Battle.StageBattleLogic.EndlessWaveNumber.ToString("0")).SetVar("varcoin", Battle.VarCoinReward_Total.ToString("0")).FlushVars();
            // The tip window is shared, so handlers left by earlier callers are removed before
            // these are bound.
            C_Tip_Window.m_Btn_Cancel.onClick.Clear();
            C_Tip_Window.m_Btn_Cancel.onClick.Add(() => { C_Tip_Window.Hide(); });
            C_Tip_Window.m_Btn_Confirm.onClick.Clear();
            C_Tip_Window.m_Btn_Confirm.onClick.Add(() =>
            {
                Battle.SetIsWin(true);
                Battle.FSMLogic.SendSignal("Level_Finish", null);
            });
            C_Tip_Window.Show();
        }
    }
}
