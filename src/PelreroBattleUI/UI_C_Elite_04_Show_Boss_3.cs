/*
 * Binds a Show_Boss component of six images and one m_Linght transition; UI_C_Elite_04_Show stores
 * it as m_n1 at child index 1, before Boss_2 and Boss_1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Show_Boss_3 : GComponent
    {
        public GImage m_n1;
        public GImage m_n2;
        public GImage m_n3;
        public GImage m_n4;
        public GImage m_n5;
        public GImage m_n6;
        public Transition m_Linght;
        public const string URL = "ui://rkteh6xhdfehds";

        public static UI_C_Elite_04_Show_Boss_3 CreateInstance()
        {
            return (UI_C_Elite_04_Show_Boss_3)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Show_Boss_3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Names m_n1 to m_n6 map to indexes 0 to 5, so each name number is the index plus one.
            m_n1 = (GImage)GetChildAt(0);
            m_n2 = (GImage)GetChildAt(1);
            m_n3 = (GImage)GetChildAt(2);
            m_n4 = (GImage)GetChildAt(3);
            m_n5 = (GImage)GetChildAt(4);
            m_n6 = (GImage)GetChildAt(5);
            m_Linght = GetTransitionAt(0);
        }
    }
}
