/*
 * Binds the C_ItemBuilding_Line_SelectedOver component, which has the same layout as
 * C_ItemBuilding_Line: a graph, an image and one Idle transition, each looked up by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_ItemBuilding_Line_SelectedOver : GComponent
    {
        public GGraph m_Img_SelectedOver;
        public GImage m_n18;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhr0g0b2pd";

        public static UI_C_ItemBuilding_Line_SelectedOver CreateInstance()
        {
            return (UI_C_ItemBuilding_Line_SelectedOver)UIPackage.CreateObject("PelreroBattleUI", "C_ItemBuilding_Line_SelectedOver");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is a graph and child 1 an image; the casts throw if the package changes
            // either type.
            m_Img_SelectedOver = (GGraph)GetChildAt(0);
            m_n18 = (GImage)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
