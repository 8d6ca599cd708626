/*
 * Binds a FairyGUI component made of one image, eleven UI_C_Boss_17_Hp_BackGround_Item children
 * and two transitions to typed public fields. CreateInstance creates it from the PelreroBattleUI
 * package by name, and ConstructFromXML then reads each child and transition by position. The
 * fields stay null until ConstructFromXML has run.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_Hp_BackGround : GComponent
    {
        public GImage m_n13;
        /// <summary>
        /// Item fields take child indices 1 through 11 in declaration order, so m_n36 is index 2
        /// and m_n45 is index 11.
        /// </summary>
        public UI_C_Boss_17_Hp_BackGround_Item m_n14;
        public UI_C_Boss_17_Hp_BackGround_Item m_n36;
        public UI_C_Boss_17_Hp_BackGround_Item m_n37;
        public UI_C_Boss_17_Hp_BackGround_Item m_n38;
        public UI_C_Boss_17_Hp_BackGround_Item m_n39;
        public UI_C_Boss_17_Hp_BackGround_Item m_n40;
        public UI_C_Boss_17_Hp_BackGround_Item m_n41;
        public UI_C_Boss_17_Hp_BackGround_Item m_n42;
        public UI_C_Boss_17_Hp_BackGround_Item m_n43;
        public UI_C_Boss_17_Hp_BackGround_Item m_n44;
        public UI_C_Boss_17_Hp_BackGround_Item m_n45;
        public Transition m_Show;
        public Transition m_Anim;
        public const string URL = "ui://rkteh6xhnxrvkb";

        public static UI_C_Boss_17_Hp_BackGround CreateInstance()
        {
            // The explicit cast throws InvalidCastException if the created object is another
            // class, and a null result passes through as null.
            return (UI_C_Boss_17_Hp_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Hp_BackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by position, so reordering, adding or removing children in the
            // package shifts every later index and makes these casts fail or bind the wrong child.
            m_n13 = (GImage)GetChildAt(0);
            m_n14 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(1);
            m_n36 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(2);
            m_n37 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(3);
            m_n38 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(4);
            m_n39 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(5);
            m_n40 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(6);
            m_n41 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(7);
            m_n42 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(8);
            m_n43 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(9);
            m_n44 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(10);
            m_n45 = (UI_C_Boss_17_Hp_BackGround_Item)GetChildAt(11);
            m_Show = GetTransitionAt(0);
            m_Anim = GetTransitionAt(1);
        }
    }
}
