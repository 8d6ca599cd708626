/*
 * Binds the line component placed as child 3 of UI_C_Lottery_Card_Mod: one image, one graph, and
 * Show and Hide transitions, all taken by position in ConstructFromXML.
 */
using FairyGUI;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Lottery_Card_Line : GComponent
    {


        public GImage m_n38;
        public GGraph m_n37;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://jsuuai76hat4b21v";

        public static UI_C_Lottery_Card_Line CreateInstance()
        {
            return (UI_C_Lottery_Card_Line)UIPackage.CreateObject("PelreroUI", "C_Lottery_Card_Line");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n38 = (GImage)GetChildAt(0);
            m_n37 = (GGraph)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
        }
    }
}
