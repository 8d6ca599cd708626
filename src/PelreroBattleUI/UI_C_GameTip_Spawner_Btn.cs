/*
 * Binds the C_GameTip_Spawner_Btn button held by UI_C_GameTip_Spawner. ConstructFromXML fetches
 * one controller, a graph, three images and three transitions by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_GameTip_Spawner_Btn : GButton
    {
        public Controller m_button;
        public GGraph m_Tooltip_SpawnerTip;
        public GImage m_n51;
        public GImage m_n55;
        public GImage m_n54;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhhpq2b26o";

        public static UI_C_GameTip_Spawner_Btn CreateInstance()
        {
            return (UI_C_GameTip_Spawner_Btn)UIPackage.CreateObject("PelreroBattleUI", "C_GameTip_Spawner_Btn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            // Child 0 is the graph and children 1 to 3 are images, so the package must keep this
            // order of types.
            m_Tooltip_SpawnerTip = (GGraph)GetChildAt(0);
            m_n51 = (GImage)GetChildAt(1);
            m_n55 = (GImage)GetChildAt(2);
            m_n54 = (GImage)GetChildAt(3);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            // Idle is a third transition at index 2, which the passageway button lacks; otherwise
            // the two buttons have the same layout.
            m_Idle = GetTransitionAt(2);
        }
    }
}
