/*
 * Drives a refresh button that costs currency. Reload writes the current cost into both the
 * enabled and the disabled button, then picks the m_State page by comparing Game.VarCoin with that
 * cost. The page is chosen only inside Reload, so it has to be called again whenever the coin
 * total or the cost changes.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_Btn_Level_Equip_Operate : GComponent
    {
        public Controller m_State;

        public UI_Btn_Level_Operate m_Btn_RefreshVariable;
        public UI_Btn_Level_Operate_unable m_Btn_RefreshVariable_Unable;
        public Transition m_C;
        public Transition m_D;
        public Transition m_Init;
        public Transition m_Unable;
        public const string URL = "ui://jsuuai76p92bb1kq";

        public static UI_C_Btn_Level_Equip_Operate CreateInstance()
        {
            return (UI_C_Btn_Level_Equip_Operate)UIPackage.CreateObject("PelreroUI", "C_Btn_Level_Equip_Operate");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_State = this.GetControllerAt(0);
            this.m_Btn_RefreshVariable = (UI_Btn_Level_Operate)this.GetChildAt(0);
            this.m_Btn_RefreshVariable_Unable = (UI_Btn_Level_Operate_unable)this.GetChildAt(1);
            this.m_C = this.GetTransitionAt(0);
            this.m_D = this.GetTransitionAt(1);
            this.m_Init = this.GetTransitionAt(2);
            this.m_Unable = this.GetTransitionAt(3);
        }

        private Game Game => Main.Game;

        public void Reload()
        {
            // The cost is taken from Game each time, so Reload always reflects the current
            // difficulty.
            double cost = Game.Difficulty_GetRefreshVariableCost();
            string costText = cost.ToString();
            // Strictly above one million the cost is shown in thousands, for example 2500000
            // becomes "2500K". Exactly 1000000 stays unabbreviated.
            if (cost > 1000000)
            {
                costText = string.Format("{0}K", cost / 1000);
            }
            // Both buttons get the same text so that whichever page m_State shows displays the
            // right cost.
            m_Btn_RefreshVariable.m_Text_Cost.SetVar("val", costText).FlushVars();
            m_Btn_RefreshVariable_Unable.m_Text_Cost.SetVar("val", costText).FlushVars();
            SetEnabled();
        }

        private void SetEnabled()
        {
            // Page 0 when the coins cover the cost, including an exact match, and page 1
            // otherwise. The cost is fetched again here rather than passed in.
            if (Game.VarCoin >= Game.Difficulty_GetRefreshVariableCost())
            {
                m_State.SetSelectedIndex(0);
            }
            else
            {
                m_State.SetSelectedIndex(1);
            }
        }
    }
}
