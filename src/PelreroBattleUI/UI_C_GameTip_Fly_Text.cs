/*
 * Gives typed access to the C_GameTip_Fly_Text component, which UI_C_GameTip_Fly holds as its
 * sixth child. ConstructFromXML reads eight text fields, two images and two transitions by their
 * positions in the component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_GameTip_Fly_Text : GComponent
    {
        public GTextField m_n58;
        public GTextField m_n59;
        public GTextField m_n60;
        public GTextField m_n61;
        public GTextField m_n62;
        public GTextField m_n63;
        public GTextField m_n64;
        public GTextField m_n65;
        public GImage m_n68;
        public GImage m_n69;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhjcklb2az";

        public static UI_C_GameTip_Fly_Text CreateInstance()
        {
            return (UI_C_GameTip_Fly_Text)UIPackage.CreateObject("PelreroBattleUI", "C_GameTip_Fly_Text");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Positions 0 to 7 are the eight text fields in package order, so m_n58 sits at index
            // 0 and m_n65 at index 7.
            m_n58 = (GTextField)GetChildAt(0);
            m_n59 = (GTextField)GetChildAt(1);
            m_n60 = (GTextField)GetChildAt(2);
            m_n61 = (GTextField)GetChildAt(3);
            m_n62 = (GTextField)GetChildAt(4);
            m_n63 = (GTextField)GetChildAt(5);
            m_n64 = (GTextField)GetChildAt(6);
            m_n65 = (GTextField)GetChildAt(7);
            // The two images follow the text fields at indices 8 and 9, and a package change that
            // reorders children would break these casts.
            m_n68 = (GImage)GetChildAt(8);
            m_n69 = (GImage)GetChildAt(9);
            // Transitions are counted separately from children, so Show is transition 0 even
            // though the children run up to index 9.
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
        }
    }
}
