/*
 * Upgrade button holding an enabled and a disabled face; the state controller picks between them
 * according to whether the battle's money covers the cost.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage_Upgrade : GButton
    {
        public Controller m_State;
        public UI_Btn_TowerMessage_Upgrade m_Btn_Upgrade;
        public UI_Btn_TowerMessage_Upgrade_unable m_n21;
        public Transition m_able;
        public Transition m_unable;
        public const string URL = "ui://rkteh6xhgrqsb224";

        public static UI_C_TowerMessage_Upgrade CreateInstance()
        {
            return (UI_C_TowerMessage_Upgrade)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage_Upgrade");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_Btn_Upgrade = (UI_Btn_TowerMessage_Upgrade)GetChildAt(0);
            m_n21 = (UI_Btn_TowerMessage_Upgrade_unable)GetChildAt(1);
            m_able = GetTransitionAt(0);
            m_unable = GetTransitionAt(1);
        }
        /// <summary>
        /// Both faces get the same cost text, so switching the controller shows a matching number
        /// either way.
        /// </summary>
        public void SetUpgradeCost(double cost)
        {
            // The "0" format rounds to a whole number, e.g. 99.6 shows as "100". FlushVars applies
            // the variable to the text.
            m_Btn_Upgrade.m_Text_Cost.SetVar("val", $"{cost:0}").FlushVars();
            m_n21.m_Text_Cost.SetVar("val", $"{cost:0}").FlushVars();
            SetState();
            void SetState()
            {
                // Money below the cost selects index 1, otherwise index 0. With money 80 and cost
                // 100 the result is 1. The state reflects money at the moment of the call and is
                // only checked again when this method runs again.
                if (Main.Battle.Money < cost)
                {
                    m_State.SetSelectedIndex(1);
                }
                else
                {
                    m_State.SetSelectedIndex(0);
                }
            }
        }
    }
}
