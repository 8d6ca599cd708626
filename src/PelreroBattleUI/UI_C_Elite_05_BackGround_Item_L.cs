/*
 * Typed view over the three-image component that the side panel uses for each Bang entry; children
 * 0 to 2 map to the fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_05_BackGround_Item_L:GComponent
    {
        public GImage m_n17;
        public GImage m_n18;
        public GImage m_n19;

        public const string URL = "ui://rkteh6xhwgeyyj";

        public static UI_C_Elite_05_BackGround_Item_L CreateInstance()
        {
            return (UI_C_Elite_05_BackGround_Item_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_BackGround_Item_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            // This call must run first, because until it does the child list is empty and
            // GetChildAt fails.
            base.ConstructFromXML(xml);

            m_n17 = (GImage)GetChildAt(0);
            m_n18 = (GImage)GetChildAt(1);
            m_n19 = (GImage)GetChildAt(2);
        }
    }
}
