/*
 * Wraps the C_Boss_16_Jixielan_Up_L component: three images, m_1 to m_3 at indices 0 to 2, and the
 * transitions m_Show and m_Idle. Everything is bound by position when the library constructs the
 * object.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_Jixielan_Up_L : GComponent
    {
        public GImage m_1;
        public GImage m_2;
        public GImage m_3;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhp9slb240";

        public static UI_C_Boss_16_Jixielan_Up_L CreateInstance()
        {
            return (UI_C_Boss_16_Jixielan_Up_L)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_Jixielan_Up_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Field numbers are one higher than the indices: m_1 is child 0, m_3 is child 2.
            m_1 = (GImage)GetChildAt(0);
            m_2 = (GImage)GetChildAt(1);
            m_3 = (GImage)GetChildAt(2);
            // Transition 0 is m_Show and transition 1 is m_Idle.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
