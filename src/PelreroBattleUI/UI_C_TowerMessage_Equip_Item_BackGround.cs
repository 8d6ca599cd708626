/*
 * Binds the two graphs and the two hover transitions of the equipment slot background, which the
 * slot item holds as its first child.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage_Equip_Item_BackGround : GComponent
    {
        public GGraph m_n31;
        public GGraph m_n30;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhuegab26q";

        public static UI_C_TowerMessage_Equip_Item_BackGround CreateInstance()
        {
            return (UI_C_TowerMessage_Equip_Item_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage_Equip_Item_BackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children and transitions are read by index, so their order in the package must match
            // these assignments.
            m_n31 = (GGraph)GetChildAt(0);
            m_n30 = (GGraph)GetChildAt(1);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
        }
    }
}
