/*
 * Wraps a package component that shows a tower's icon, name, size, index and message list, and
 * binds each child to a typed field when the component is built from its XML.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage_Basic : GComponent
    {
        public GGraph m_IMG_BackGround_0;
        public UI_C_BuildingMessage_Loader_Icon m_Loader_TowerIcon;
        public GGraph m_Img_Line2;
        public GTextField m_Text_Name;
        public GTextField m_Text_Size;
        public GList m_List_Message;
        public GTextField m_Text_Index;
        public const string URL = "ui://rkteh6xhm2nb12t";

        public static UI_C_TowerMessage_Basic CreateInstance()
        {
            return (UI_C_TowerMessage_Basic)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage_Basic");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Fields are filled by child index in display order. The child at index 1 must be
            // created as the custom loader class, or that cast fails.
            m_IMG_BackGround_0 = (GGraph)GetChildAt(0);
            m_Loader_TowerIcon = (UI_C_BuildingMessage_Loader_Icon)GetChildAt(1);
            m_Img_Line2 = (GGraph)GetChildAt(2);
            m_Text_Name = (GTextField)GetChildAt(3);
            m_Text_Size = (GTextField)GetChildAt(4);
            m_List_Message = (GList)GetChildAt(5);
            m_Text_Index = (GTextField)GetChildAt(6);
        }
    }
}
