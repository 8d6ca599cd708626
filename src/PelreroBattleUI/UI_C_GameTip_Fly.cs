/*
 * Wraps the C_GameTip_Fly button from the PelreroBattleUI package in a typed class. CreateInstance
 * asks the package to build the object, and during that build ConstructFromXML stores its
 * controllers, children and transitions in fields. Each lookup uses a position, so a field is
 * right only while the package keeps that order, and a child of another type makes its cast throw.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_GameTip_Fly : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GGraph m_Tooltip_FlyTip;
        public GImage m_n51;
        public GImage m_n55;
        public GGraph m_Size;
        public GGraph m_n57;
        public UI_C_GameTip_Fly_Text m_n58;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_LogoShow;
        public const string URL = "ui://rkteh6xhqd6gb22e";

        public static UI_C_GameTip_Fly CreateInstance()
        {
            return (UI_C_GameTip_Fly)UIPackage.CreateObject("PelreroBattleUI", "C_GameTip_Fly");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The base constructor must run first because it creates the controllers and children
            // that these index lookups read.
            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_Tooltip_FlyTip = (GGraph)GetChildAt(0);
            m_n51 = (GImage)GetChildAt(1);
            m_n55 = (GImage)GetChildAt(2);
            m_Size = (GGraph)GetChildAt(3);
            m_n57 = (GGraph)GetChildAt(4);
            // The sixth child is the nested UI_C_GameTip_Fly_Text, cast to its own class so
            // callers can reach its text fields and transitions.
            m_n58 = (UI_C_GameTip_Fly_Text)GetChildAt(5);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
            m_LogoShow = GetTransitionAt(4);
        }
    }
}
