/*
 * Wraps the C_Light_Achievement component, binding its Idle controller, two graph children and the
 * Idle_Item transition by position after base XML construction. CreateInstance builds it by name
 * from the PelreroUI package.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Light_Achievement : GComponent
    {
        public Controller m_Idle;
        public GGraph m_Size;
        public GGraph m_n41;
        public Transition m_Idle_Item;
        public const string URL = "ui://jsuuai76i8x9b1jk";

        public static UI_C_Light_Achievement CreateInstance()
        {
            return (UI_C_Light_Achievement)UIPackage.CreateObject("PelreroUI", "C_Light_Achievement");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Idle = GetControllerAt(0);
            m_Size = (GGraph)GetChildAt(0);
            m_n41 = (GGraph)GetChildAt(1);
            m_Idle_Item = GetTransitionAt(0);
        }
    }
}
