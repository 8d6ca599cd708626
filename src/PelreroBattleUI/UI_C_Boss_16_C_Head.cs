/*
 * Wraps the C_Boss_16_C_Head component: two images and two transitions, bound by position in
 * ConstructFromXML. Its m_Show and m_Idle_C belong to this head only and are separate objects from
 * the transitions on UI_C_Boss_16_C.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_C_Head : GComponent
    {
        public GImage m_n16;
        public GImage m_n41;
        public Transition m_Show;
        public Transition m_Idle_C;
        public const string URL = "ui://rkteh6xhp9slb23y";

        public static UI_C_Boss_16_C_Head CreateInstance()
        {
            return (UI_C_Boss_16_C_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_C_Head");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n16 = (GImage)GetChildAt(0);
            m_n41 = (GImage)GetChildAt(1);
            // Index 0 is m_Show and index 1 is m_Idle_C.
            m_Show = GetTransitionAt(0);
            m_Idle_C = GetTransitionAt(1);
        }
    }
}
