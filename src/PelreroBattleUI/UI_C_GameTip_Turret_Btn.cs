/*
 * Binds the C_GameTip_Turret_Btn button, which both the turret and monster tips hold as their
 * child. ConstructFromXML fetches one controller, a graph, an image, a loader and two transitions
 * by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_GameTip_Turret_Btn : GButton
    {
        public Controller m_button;
        public GGraph m_Tooltip_PassagewayTip;
        public GImage m_n51;
        public GLoader m_Icon;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhroijb2a3";

        public static UI_C_GameTip_Turret_Btn CreateInstance()
        {
            return (UI_C_GameTip_Turret_Btn)UIPackage.CreateObject("PelreroBattleUI", "C_GameTip_Turret_Btn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Tooltip_PassagewayTip = (GGraph)GetChildAt(0);
            m_n51 = (GImage)GetChildAt(1);
            // Child 2 is a GLoader rather than an image, so a caller can set its url to show a
            // different icon.
            m_Icon = (GLoader)GetChildAt(2);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
        }
    }
}
