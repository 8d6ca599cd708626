/*
 * Binds the C_Boss_16_B component of the PelreroBattleUI package to typed fields: six nested part
 * components and three transitions. CreateInstance has the package build the object, and the
 * library calls ConstructFromXML during that build, which looks up each child and transition by
 * position. All of these fields stay null until construction has finished.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_B : GComponent
    {
        public UI_C_Boss_16_B_Body_Down_00 m_Down_00;
        public UI_C_Boss_16_B_Ear_00 m_Ear_00;
        public UI_C_Boss_16_B_Body_Up m_Body_Up;
        public UI_C_Boss_16_B_Ear_01 m_Ear_01;
        public UI_C_Boss_16_B_Body_Down_01 m_Down_01;
        public UI_C_Boss_16_B_Head m_Head;
        public Transition m_Show;
        public Transition m_Idle_AB;
        public Transition m_Idle_B;
        public const string URL = "ui://rkteh6xhp9slb23m";

        public static UI_C_Boss_16_B CreateInstance()
        {
            return (UI_C_Boss_16_B)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_B");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices follow the child order stored in the package, so reordering children there
            // makes these casts throw.
            m_Down_00 = (UI_C_Boss_16_B_Body_Down_00)GetChildAt(0);
            m_Ear_00 = (UI_C_Boss_16_B_Ear_00)GetChildAt(1);
            m_Body_Up = (UI_C_Boss_16_B_Body_Up)GetChildAt(2);
            m_Ear_01 = (UI_C_Boss_16_B_Ear_01)GetChildAt(3);
            m_Down_01 = (UI_C_Boss_16_B_Body_Down_01)GetChildAt(4);
            m_Head = (UI_C_Boss_16_B_Head)GetChildAt(5);
            // Transition indices 0 to 2 likewise follow the order in which the transitions are
            // defined.
            m_Show = GetTransitionAt(0);
            m_Idle_AB = GetTransitionAt(1);
            m_Idle_B = GetTransitionAt(2);
        }
    }
}
