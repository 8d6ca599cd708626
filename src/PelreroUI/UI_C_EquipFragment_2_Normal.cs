/*
 * Binds the normal-state view of the second fragment layout. The parent fragment reaches through
 * m_C_Mod to this view's item list. Every field is resolved by position in ConstructFromXML once
 * the base build has run.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_EquipFragment_2_Normal : GButton
    {
        public Controller m_Type;
        public Controller m_button;
        public GImage m_n19;
        public GGraph m_Img_Touch;
        public UI_C_EquipFragment_2_Normal_Mod m_C_Mod;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76taazb2rl";

        public static UI_C_EquipFragment_2_Normal CreateInstance()
        {
            return (UI_C_EquipFragment_2_Normal)UIPackage.CreateObject("PelreroUI", "C_EquipFragment_2_Normal");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The lookups below need the base call first. Their indices must track the package
            // order, or a cast fails when the object is created.
            base.ConstructFromXML(xml);

            m_Type = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_n19 = (GImage)GetChildAt(0);
            m_Img_Touch = (GGraph)GetChildAt(1);
            m_C_Mod = (UI_C_EquipFragment_2_Normal_Mod)GetChildAt(2);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_C = GetTransitionAt(5);
            m_D = GetTransitionAt(6);
        }
    }
}
