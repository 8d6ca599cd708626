/*
 * Shows the end-of-battle dialog for guided training battles and routes its three buttons.
 * SetSummary reads the result from Main.Game, switches m_State to the win or defeat page, rebinds
 * the buttons and makes the dialog visible. Cancel returns to the menu and Remake restarts the
 * battle. Confirm starts the training difficulty that follows the current one, or falls back to
 * the menu when there is none. Each button hides the dialog first.
 */
using FairyGUI;
using UnityEngine;
using Pelrero;
using Pelrero.TurretSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_Windows_Guide : GComponent
    {
        public Controller m_State;
        public GGraph m_n56;
        public GGraph m_n57;
        public GTextField m_Text_Tig;
        public UI_Btn_Windows_Confirm m_Btn_Cancel;
        public UI_Btn_Windows_Confirm m_Btn_Confirm;
        public GGraph m_n61;
        public GTextField m_Text_Target;
        public UI_Btn_Windows_Confirm m_Btn_Remake;
        public GImage m_n67;
        public Transition m_Victory;
        public Transition m_Defeated;
        public const string URL = "ui://rkteh6xhseccb27i";

        public static UI_C_Windows_Guide CreateInstance()
        {
            return (UI_C_Windows_Guide)UIPackage.CreateObject("PelreroBattleUI", "C_Windows_Guide");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n56 = (GGraph)GetChildAt(0);
            m_n57 = (GGraph)GetChildAt(1);
            m_Text_Tig = (GTextField)GetChildAt(2);
            m_Btn_Cancel = (UI_Btn_Windows_Confirm)GetChildAt(3);
            m_Btn_Confirm = (UI_Btn_Windows_Confirm)GetChildAt(4);
            m_n61 = (GGraph)GetChildAt(5);
            m_Text_Target = (GTextField)GetChildAt(6);
            m_Btn_Remake = (UI_Btn_Windows_Confirm)GetChildAt(7);
            m_n67 = (GImage)GetChildAt(8);
            m_Victory = GetTransitionAt(0);
            m_Defeated = GetTransitionAt(1);
        }

        /// <summary>
        /// Reads Main.Game on each access, so it follows whichever game instance is current when a
        /// button is clicked.
        /// </summary>
        private Game Game => Main.Game;

        public void Show()
        {
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }

        public void SetSummary()
        {
            var isWin = Main.Game.BattleResult.isWin;
            SetWin(isWin);
            SetButton();
            Show();
        }

        /// <summary>
        /// m_State index 0 is the win page and index 1 is the defeat page.
        /// </summary>
        public void SetWin(bool isWin)
        {
            if (isWin)
            {
                m_State.SetSelectedIndex(0);
            }
            else
            {
                m_State.SetSelectedIndex(1);
            }
        }

        public void SetButton()
        {
            // Handlers are cleared before adding, so repeated summaries bind each button exactly
            // once.
            m_Btn_Cancel.onClick.Clear();
            m_Btn_Cancel.onClick.Add(() =>
            {
                Hide();
                Main.Inst.Battle_MoveToMenu();
            });

            m_Btn_Confirm.onClick.Clear();
            m_Btn_Confirm.onClick.Add(() =>
            {
                Hide();
                // The next setting is found from the current difficulty's setting, and null means
                // there is no next training difficulty. The log line uses ?. so it still prints in
                // that case.
                var nextSetting = Game.Difficulty_GetNextTraining(Game.DifficultyCurrent.Setting);
                UnityEngine.Debug.Log("切换难度: " + Game.DifficultyCurrent.Setting.Key + " -> " + nextSetting?.Key);
                if (nextSetting is not null)
                {
                    Main.Inst.Battle_StartNew(nextSetting);
                }
                else
                {
                    UnityEngine.Debug.Log("没有下一个教学关卡");
                    Main.Inst.Battle_MoveToMenu();
                }
            });

            m_Btn_Remake.onClick.Clear();
            m_Btn_Remake.onClick.Add(() =>
            {
                Hide();
                Main.Inst.Battle_Restart();
            });
        }
    }
}
