/*
 * Wraps the C_Loader_Guide button component, binding two controllers, a touch graph, a loader and
 * four transitions by position after base XML construction. CreateInstance builds it by name from
 * the PelreroUI package and casts the result.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Loader_Guide : GButton
    {
        public Controller m_State;
        public Controller m_button;
        public GGraph m_Img_Touch;
        public GLoader m_Loader_Guide;
        public Transition m_Unlock;
        public Transition m_Lock;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://jsuuai76gs1kb22s";

        public static UI_C_Loader_Guide CreateInstance()
        {
            return (UI_C_Loader_Guide)UIPackage.CreateObject("PelreroUI", "C_Loader_Guide");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The State controller comes before the button controller, so their indices are 0 and
            // 1; swapping them would bind each field to the other controller.
            m_State = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_Img_Touch = (GGraph)GetChildAt(0);
            m_Loader_Guide = (GLoader)GetChildAt(1);
            // The Unlock and Lock transitions come first, so the hover transitions sit at indices
            // 2 and 3.
            m_Unlock = GetTransitionAt(0);
            m_Lock = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
        }
    }
}
