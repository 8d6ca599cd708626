/*
 * Wraps the C_Img_BackGround_Line component, storing its graph, its image and its Show and Hide
 * transitions by index once the base has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Img_BackGround_Line : GComponent
    {
        public GGraph m_Img_BackGround_Line;
        public GImage m_n42;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhrzckb27d";

        public static UI_C_Img_BackGround_Line CreateInstance()
        {
            return (UI_C_Img_BackGround_Line)UIPackage.CreateObject("PelreroBattleUI", "C_Img_BackGround_Line");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_BackGround_Line = (GGraph)GetChildAt(0);
            m_n42 = (GImage)GetChildAt(1);
            // Show is transition 0 and Hide is transition 1.
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
        }
    }
}
