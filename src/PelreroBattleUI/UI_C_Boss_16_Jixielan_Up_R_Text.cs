/*
 * Wraps the C_Boss_16_Jixielan_Up_R_Text component: a text field, a GGraph shape and one
 * looping-capable transition m_Idle, bound by position when the object is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_Jixielan_Up_R_Text : GComponent
    {
        public GTextField m_n37;
        public GGraph m_n39;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhnb4vb290";

        public static UI_C_Boss_16_Jixielan_Up_R_Text CreateInstance()
        {
            return (UI_C_Boss_16_Jixielan_Up_R_Text)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_Jixielan_Up_R_Text");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n37 = (GTextField)GetChildAt(0);
            // Child 1 is a GGraph, a drawn shape, not an image, so the cast needs that exact type.
            m_n39 = (GGraph)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
