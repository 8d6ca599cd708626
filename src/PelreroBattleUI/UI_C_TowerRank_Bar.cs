/*
 * Binds the touch graph, the bar image, the button controller and the hover transitions of a tower
 * rank bar component.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerRank_Bar : GComponent
    {
        public Controller m_button;
        public GGraph m_touch;
        public GImage m_bar;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhsrn3b2b4";

        public static UI_C_TowerRank_Bar CreateInstance()
        {
            return (UI_C_TowerRank_Bar)UIPackage.CreateObject("PelreroBattleUI", "C_TowerRank_Bar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller, children and transitions are each read by index in package order, so
            // these assignments depend on that order.
            m_button = GetControllerAt(0);
            m_touch = (GGraph)GetChildAt(0);
            m_bar = (GImage)GetChildAt(1);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
        }
    }
}
