/*
 * Binds the children of a package component (two background graphs, a line and three lists for
 * equipment, messages and buttons) to typed fields, so calling code can fill those lists directly.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage_Attach : GComponent
    {
        public GGraph m_IMG_BackGround_1;
        public GGraph m_Img_Line2;
        public GList m_List_Equips;
        public GList m_List_Message;
        public GGraph m_IMG_BackGround_2;
        public GList m_List_Btns;
        public const string URL = "ui://rkteh6xhm2nb12v";

        public static UI_C_TowerMessage_Attach CreateInstance()
        {
            return (UI_C_TowerMessage_Attach)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage_Attach");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are read by display index, so reordering them in the UI editor either makes
            // these explicit casts throw InvalidCastException or quietly swaps fields that share a
            // type.
            m_IMG_BackGround_1 = (GGraph)GetChildAt(0);
            m_Img_Line2 = (GGraph)GetChildAt(1);
            m_List_Equips = (GList)GetChildAt(2);
            m_List_Message = (GList)GetChildAt(3);
            m_IMG_BackGround_2 = (GGraph)GetChildAt(4);
            m_List_Btns = (GList)GetChildAt(5);
        }
    }
}
