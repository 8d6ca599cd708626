/*
 * Binds the C_Boss_16_Jixielan_Up_R component to twelve children and two transitions. Most
 * children are images; index 4 is a UI_C_Boss_16_Jixielan_Up_R_Eyes, index 7 a UI_Component14 and
 * index 11 a UI_C_Boss_16_Jixielan_Up_R_Text, each with its own fields and transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_Jixielan_Up_R : GComponent
    {
        public GImage m_n03;
        public GImage m_n01;
        public GImage m_n02;
        public GImage m_n25;
        /// <summary>
        /// Shares the name m_n33 with an image field inside the eyes component; the two are
        /// different objects.
        /// </summary>
        public UI_C_Boss_16_Jixielan_Up_R_Eyes m_n33;
        public GImage m_n20;
        public GImage m_n23;
        public UI_Component14 m_n24;
        public GImage m_n21;
        public GImage m_n36;
        public GImage m_n22;
        /// <summary>
        /// Shares the name m_n37 with the text field inside this Text component.
        /// </summary>
        public UI_C_Boss_16_Jixielan_Up_R_Text m_n37;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhp9slb241";

        public static UI_C_Boss_16_Jixielan_Up_R CreateInstance()
        {
            return (UI_C_Boss_16_Jixielan_Up_R)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_Jixielan_Up_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The numbers in the field names do not give the index: m_n03 is child 0 and m_n01 is
            // child 1, so map fields by this list and not by name.
            m_n03 = (GImage)GetChildAt(0);
            m_n01 = (GImage)GetChildAt(1);
            m_n02 = (GImage)GetChildAt(2);
            m_n25 = (GImage)GetChildAt(3);
            // Children 4, 7 and 11 are cast to component classes, so the package must build them
            // as those types.
            m_n33 = (UI_C_Boss_16_Jixielan_Up_R_Eyes)GetChildAt(4);
            m_n20 = (GImage)GetChildAt(5);
            m_n23 = (GImage)GetChildAt(6);
            m_n24 = (UI_Component14)GetChildAt(7);
            m_n21 = (GImage)GetChildAt(8);
            m_n36 = (GImage)GetChildAt(9);
            m_n22 = (GImage)GetChildAt(10);
            m_n37 = (UI_C_Boss_16_Jixielan_Up_R_Text)GetChildAt(11);
            // Transition 0 is m_Show and transition 1 is m_Idle.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
