/*
 * Wraps the main title tooltip component. Once the base class has built its children from the
 * package layout, it caches the background shape and the list by child index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_MainTitle_ToolTip : GComponent
    {
        public GGraph m_Img_BackGround;
        public GList m_List_ToolTip;
        public const string URL = "ui://rkteh6xhfr15b2ma";

        public static UI_C_MainTitle_ToolTip CreateInstance()
        {
            return (UI_C_MainTitle_ToolTip)UIPackage.CreateObject("PelreroBattleUI", "C_MainTitle_ToolTip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_List_ToolTip = (GList)GetChildAt(1);
        }
    }
}
