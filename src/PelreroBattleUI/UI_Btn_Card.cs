/*
 * Drives the card button of the battle task bar, which also shows a lottery count badge. FairyGUI
 * builds it, and ConstructFromXML binds its children and transitions by index.
 * ConstructFromResource adds a hover tooltip and a click that plays a sound and sends
 * ClickMenu_Lottery to the battle's UI state machine. UpdateUI reads the battle's turret lottery
 * number, and SetLotteryNumber shows or hides the badge from that number.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility.GeneralObject;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_Btn_Card : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GGraph m_n7;
        public GLoader m_TaskBar_Loader_Supply;
        public GGraph m_Graph_LotteryNumberBackground;
        public GTextField m_Text_LotteryNumber;
        public GTextField m_n13;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToDown;
        public Transition m_DownToUp;
        public Transition m_Guide;
        public Transition m_ShowText;
        public Transition m_HideText;
        public Transition m_DTOS;
        public const string URL = "ui://rkteh6xhavers";

        public static UI_Btn_Card CreateInstance()
        {
            return (UI_Btn_Card)UIPackage.CreateObject("PelreroBattleUI", "Btn_Card");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            this.m_State = this.GetControllerAt(1);
            this.m_n7 = (GGraph)this.GetChildAt(0);
            this.m_TaskBar_Loader_Supply = (GLoader)this.GetChildAt(1);
            this.m_Graph_LotteryNumberBackground = (GGraph)this.GetChildAt(2);
            this.m_Text_LotteryNumber = (GTextField)this.GetChildAt(3);
            this.m_n13 = (GTextField)this.GetChildAt(4);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
            this.m_OverToSelectedOver = this.GetTransitionAt(2);
            this.m_SelectedOverToDown = this.GetTransitionAt(3);
            this.m_DownToUp = this.GetTransitionAt(4);
            this.m_Guide = this.GetTransitionAt(5);
            this.m_ShowText = this.GetTransitionAt(6);
            this.m_HideText = this.GetTransitionAt(7);
            this.m_DTOS = this.GetTransitionAt(8);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // The tooltip's val variable is filled at hover time from the card shortcut in the
            // system settings, so a changed shortcut shows on the next hover.
            this.onRollOver.Add(() => {
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title("val", Pelrero.Gameplay.BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.card));
            });
            this.onClick.Add(()=> {
                UICenter.PlaySE("OnClickTaskBar");
                // Main.Battle is read at click time, not stored, so the signal goes to whichever
                // battle is set at that moment.
                Main.Battle.UIFSMLogic.SendSignal("ClickMenu_Lottery", null);
            });
        }
        
        public void Select()
        {
        }

        public void CancelSelect()
        {
            // Unselects the button and plays m_DownToUp, so the look returns to up along with the
            // state.
            this.selected = false;
            m_DownToUp.Play();
        }

        public void UpdateUI()
        {
            SetLotteryNumber(Main.Battle.TurretLotteryNumber);
        }

        public void SetLotteryNumber(int number)
        {
            // Zero or a negative count hides both the number and its background; the old text
            // stays in place but unseen. A count of 3 shows both, with the text 3.
            if (number <= 0)
            {
                m_Text_LotteryNumber.visible = false;
                m_Graph_LotteryNumberBackground.visible = false;
            }
            else
            {
                m_Text_LotteryNumber.visible = true;
                m_Graph_LotteryNumberBackground.visible = true;
                m_Text_LotteryNumber.text = number.ToString();
            }
        }
    }
}
