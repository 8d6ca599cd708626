/*
 * Holds the basic section of the construct panel, binding an icon loader, the name, size and index
 * text fields, two line graphs and the m_n23 list by child index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_ConstructMessage_Basic: GComponent
    {
        public UI_C_BuildingMessage_Loader_Icon m_Loader_TowerIcon;
        public GGraph m_Img_Line2;
        public GTextField m_Text_Name;
        public GTextField m_Text_Size;
        public GTextField m_Text_Index;
        public GGraph m_Img_Line3;
        public GList m_n23;
		public const string URL = "ui://rkteh6xhp5nxb1vc";

        public static UI_C_ConstructMessage_Basic CreateInstance()
        {
            return (UI_C_ConstructMessage_Basic)UIPackage.CreateObject("PelreroBattleUI", "C_ConstructMessage_Basic");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_Loader_TowerIcon = (UI_C_BuildingMessage_Loader_Icon)this.GetChildAt(0);
            m_Img_Line2 = (GGraph)this.GetChildAt(1);
            m_Text_Name = (GTextField)this.GetChildAt(2);
            m_Text_Size = (GTextField)this.GetChildAt(3);
            m_Text_Index = (GTextField)this.GetChildAt(4);
            m_Img_Line3 = (GGraph)this.GetChildAt(5);
            // UI_C_ConstructMessage fills m_n23 with one row per effect, plus a path row for a
            // core, then resizes it to fit.
            m_n23 = (GList)this.GetChildAt(6);
        }
    }
}
