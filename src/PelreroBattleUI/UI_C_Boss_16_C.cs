/*
 * Binds the C_Boss_16_C component to four nested part components and three transitions. Field
 * names here follow the child names m_n43, m_n42, m_n45 and m_n16, not their indices 0 to 3. The
 * same names also appear as image fields inside the part classes, where they are different
 * objects.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_C : GComponent
    {
        public UI_C_Boss_16_C_Body_Down_00 m_n43;
        public UI_C_Boss_16_C_Body_Up m_n42;
        public UI_C_Boss_16_C_Body_Down_01 m_n45;
        public UI_C_Boss_16_C_Head m_n16;
        public Transition m_Show;
        public Transition m_Idle_BC;
        public Transition m_Idle_C;
        public const string URL = "ui://rkteh6xhp9slb23u";

        public static UI_C_Boss_16_C CreateInstance()
        {
            return (UI_C_Boss_16_C)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_C");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Each cast needs the package to build the child at that index as the listed part
            // class.
            m_n43 = (UI_C_Boss_16_C_Body_Down_00)GetChildAt(0);
            m_n42 = (UI_C_Boss_16_C_Body_Up)GetChildAt(1);
            m_n45 = (UI_C_Boss_16_C_Body_Down_01)GetChildAt(2);
            m_n16 = (UI_C_Boss_16_C_Head)GetChildAt(3);
            // Transitions are read in definition order: 0 m_Show, 1 m_Idle_BC, 2 m_Idle_C.
            m_Show = GetTransitionAt(0);
            m_Idle_BC = GetTransitionAt(1);
            m_Idle_C = GetTransitionAt(2);
        }
    }
}
