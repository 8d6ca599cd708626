/*
 * Binds a FairyGUI component of three images, one graph and two transitions to public fields, read
 * by position in ConstructFromXML from children 0 to 3 and transitions 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_Hp_BackGround_Item : GComponent
    {
        public GImage m_n17;
        public GImage m_n14;
        public GImage m_n15;
        public GGraph m_n16;
        public Transition m_Show;
        public Transition m_Anim;
        public const string URL = "ui://rkteh6xhnxrvkc";

        public static UI_C_Boss_17_Hp_BackGround_Item CreateInstance()
        {
            return (UI_C_Boss_17_Hp_BackGround_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Hp_BackGround_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n17 = (GImage)GetChildAt(0);
            m_n14 = (GImage)GetChildAt(1);
            m_n15 = (GImage)GetChildAt(2);
            // Index 3 must hold a graph object; a child of any other type makes this cast throw
            // InvalidCastException.
            m_n16 = (GGraph)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Anim = GetTransitionAt(1);
        }
    }
}
