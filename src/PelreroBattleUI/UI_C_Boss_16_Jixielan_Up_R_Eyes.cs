/*
 * Wraps the C_Boss_16_Jixielan_Up_R_Eyes component: an image, a text field and the transitions
 * m_Show and m_Idle, bound by position. Callers change the shown text through m_Text_BossNumber.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_Jixielan_Up_R_Eyes : GComponent
    {
        public GImage m_n33;
        public GTextField m_Text_BossNumber;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhp9slb231";

        public static UI_C_Boss_16_Jixielan_Up_R_Eyes CreateInstance()
        {
            return (UI_C_Boss_16_Jixielan_Up_R_Eyes)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_Jixielan_Up_R_Eyes");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n33 = (GImage)GetChildAt(0);
            // Child 1 must be a plain text field; a rich text or label component in its place
            // fails this cast.
            m_Text_BossNumber = (GTextField)GetChildAt(1);
            // Transition 0 is m_Show and transition 1 is m_Idle.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
