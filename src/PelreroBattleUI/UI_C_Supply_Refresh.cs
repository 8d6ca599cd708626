/*
 * Refresh button for the supply panel: a click spends money through the turret lottery while the
 * panel allows operations and plays a success or unavailable sound. SetCost writes the price into
 * both the enabled and the disabled button and picks which one the state controller shows.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    public class UI_C_Supply_Refresh : GComponent
    {
        public Controller m_State;
        public UI_Btn_Refresh m_Btn_Refresh;
        public UI_Btn_Refresh_unable m_n1;
        public Transition m_able;
        public Transition m_unadble;
        public const string URL = "ui://rkteh6xhgrqsb222";

        public static UI_C_Supply_Refresh CreateInstance()
        {
            return (UI_C_Supply_Refresh)UIPackage.CreateObject("PelreroBattleUI", "C_Supply_Refresh");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_State = GetControllerAt(0);
            m_Btn_Refresh = (UI_Btn_Refresh)GetChildAt(0);
            m_n1 = (UI_Btn_Refresh_unable)GetChildAt(1);
            m_able = GetTransitionAt(0);
            m_unadble = GetTransitionAt(1);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Clicks are ignored while an action animation keeps the panel locked; the sound
            // depends only on whether TryRefreshWithMoney succeeded.
            this.onClick.Add(() =>
            {
                if (!UICenter.View_Battle_Main.m_C_Supply.isPermitOperation)
                {
                    return;
                }
                if (Main.Battle.TurretLottery.TryRefreshWithMoney())
                {
                    UICenter.PlaySE("OnRefreshSupply");
                }
                else
                {
                    UICenter.PlaySE("OnUnavailableClick");
                }
            });
        }

        /// <summary>
        /// The cost is shown rounded to whole units, but the money check uses the unrounded value;
        /// e.g. money 30 and cost 49.6 show "50" and select state 1, and money at or above the cost
        /// selects state 0.
        /// </summary>
        public void SetCost(double cost)
        {
            void SetState()
            {
                if (Main.Battle.Money < cost) 
                {
                    m_State.SetSelectedIndex(1);
                }
                else
                {
                    m_State.SetSelectedIndex(0);
                }
            }
            m_Btn_Refresh.m_Text_Cost.SetVar("val", $"{cost:0}").FlushVars();
            m_n1.m_Text_Cost.SetVar("val", $"{cost:0}").FlushVars();
            SetState();
        }
    }
}
