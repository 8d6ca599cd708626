/*
 * Binds a component made of four images and two transitions, all looked up by index.
 * UI_C_Level_Recipe.SetColor finds these in m_List_Point and plays m_C for index 1 or m_D for
 * index 2.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item_Null : GComponent
    {
        public GImage m_Img_Line;
        public GImage m_n23;
        public GImage m_n24;
        public GImage m_n25;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76qnfv7j";

        public static UI_C_Level_Recipe_Item_Null CreateInstance()
        {
            return (UI_C_Level_Recipe_Item_Null)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item_Null");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_Line = (GImage)GetChildAt(0);
            m_n23 = (GImage)GetChildAt(1);
            m_n24 = (GImage)GetChildAt(2);
            m_n25 = (GImage)GetChildAt(3);
            m_C = GetTransitionAt(0);
            m_D = GetTransitionAt(1);
        }
    }
}
