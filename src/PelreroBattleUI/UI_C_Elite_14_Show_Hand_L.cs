/*
 * Wraps a single UI_C_Elite_14_Show_Hand_L0 child together with this component's own Show and Idle
 * transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_14_Show_Hand_L : GComponent
    {
        public UI_C_Elite_14_Show_Hand_L0 m_n14;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhrf5pb1wt";

        public static UI_C_Elite_14_Show_Hand_L CreateInstance()
        {
            return (UI_C_Elite_14_Show_Hand_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_14_Show_Hand_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The child and this wrapper both have fields named m_Show and m_Idle. m_n14.m_Show
            // reaches the inner timeline, and m_Show reaches the outer one.
            m_n14 = (UI_C_Elite_14_Show_Hand_L0)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
