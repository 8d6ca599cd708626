/*
 * Wraps the C_Boss_16_Jixielan_Up_R_Model component, which holds an image at index 0 and a text
 * field at index 1. It defines no transitions, so it has no animation to play from here.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_Jixielan_Up_R_Model : GComponent
    {
        public GImage m_n80;
        public GTextField m_Text_Des;
        public const string URL = "ui://rkteh6xhuqi8b2pj";

        public static UI_C_Boss_16_Jixielan_Up_R_Model CreateInstance()
        {
            return (UI_C_Boss_16_Jixielan_Up_R_Model)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_Jixielan_Up_R_Model");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n80 = (GImage)GetChildAt(0);
            // Callers set the displayed text through this field after construction.
            m_Text_Des = (GTextField)GetChildAt(1);
        }
    }
}
