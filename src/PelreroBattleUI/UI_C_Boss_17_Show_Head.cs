/*
 * Binds a FairyGUI component of one UI_C_Boss_17_Tool_01 child followed by five images to fields,
 * which ConstructFromXML reads by position. It binds no transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_Show_Head : GComponent
    {
        public UI_C_Boss_17_Tool_01 m_n69;
        public GImage m_n66;
        public GImage m_n67;
        public GImage m_n68;
        public GImage m_n70;
        public GImage m_n71;
        public const string URL = "ui://rkteh6xhqzhaxf";

        public static UI_C_Boss_17_Show_Head CreateInstance()
        {
            return (UI_C_Boss_17_Show_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Show_Head");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The Tool_01 child must stay first, because index 0 is cast to that type and indices
            // 1 to 5 are cast to GImage.
            m_n69 = (UI_C_Boss_17_Tool_01)GetChildAt(0);
            m_n66 = (GImage)GetChildAt(1);
            m_n67 = (GImage)GetChildAt(2);
            m_n68 = (GImage)GetChildAt(3);
            m_n70 = (GImage)GetChildAt(4);
            m_n71 = (GImage)GetChildAt(5);
        }
    }
}
