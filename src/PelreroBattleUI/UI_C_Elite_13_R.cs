/*
 * Combines a UI_C_Elite_13_Time child at index 0 and an R02 child at index 1 with Show and Idle
 * transitions. Callers reach the timer's own transitions through m_C_Timer.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_R : GComponent
    {
        public UI_C_Elite_13_Time m_C_Timer;
        public UI_C_Elite_13_R02 m_n13;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhpsl5b2fn";

        public static UI_C_Elite_13_R CreateInstance()
        {
            return (UI_C_Elite_13_R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // m_C_Timer has a readable name, unlike the other fields, but its binding still
            // depends only on position 0.
            m_C_Timer = (UI_C_Elite_13_Time)GetChildAt(0);
            m_n13 = (UI_C_Elite_13_R02)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
