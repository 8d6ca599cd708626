/*
 * Wraps the C_Boss_16_B_Head component: two images and two transitions, all bound by position in
 * ConstructFromXML. Callers play m_Show or m_Idle_B on this object directly, separately from the
 * transitions of the same names on UI_C_Boss_16_B.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_B_Head : GComponent
    {
        public GImage m_n12;
        public GImage m_n40;
        public Transition m_Show;
        public Transition m_Idle_B;
        public const string URL = "ui://rkteh6xhp9slb23s";

        public static UI_C_Boss_16_B_Head CreateInstance()
        {
            return (UI_C_Boss_16_B_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_B_Head");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n12 = (GImage)GetChildAt(0);
            m_n40 = (GImage)GetChildAt(1);
            // Index 0 is m_Show and index 1 is m_Idle_B; swapping their order in the package swaps
            // the fields.
            m_Show = GetTransitionAt(0);
            m_Idle_B = GetTransitionAt(1);
        }
    }
}
