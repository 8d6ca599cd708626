/*
 * Wraps the C_ItemBuilding_Line component, binding a graph, an image and one Idle transition by
 * index after the base build.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_ItemBuilding_Line : GComponent
    {
        public GGraph m_Img_Line_NewGet;
        public GImage m_n18;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhhpq2b26p";

        public static UI_C_ItemBuilding_Line CreateInstance()
        {
            return (UI_C_ItemBuilding_Line)UIPackage.CreateObject("PelreroBattleUI", "C_ItemBuilding_Line");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_Line_NewGet = (GGraph)GetChildAt(0);
            m_n18 = (GImage)GetChildAt(1);
            // Idle is the only transition, so index 0 is the only valid transition position here.
            m_Idle = GetTransitionAt(0);
        }
    }
}
