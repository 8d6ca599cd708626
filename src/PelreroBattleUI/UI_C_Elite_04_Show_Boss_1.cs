/*
 * Binds a Show_Boss component of six images and one transition; UI_C_Elite_04_Show holds it as
 * m_n4 at child index 3.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Show_Boss_1 : GComponent
    {
        public GImage m_n4;
        public GImage m_n5;
        public GImage m_n6;
        public GImage m_n7;
        public GImage m_n8;
        public GImage m_n9;
        /// <summary>
        /// Named m_Light here, while the other three Show_Boss classes spell their field m_Linght;
        /// code that handles the four alike must use both names.
        /// </summary>
        public Transition m_Light;
        public const string URL = "ui://rkteh6xhdfehdq";

        public static UI_C_Elite_04_Show_Boss_1 CreateInstance()
        {
            return (UI_C_Elite_04_Show_Boss_1)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Show_Boss_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n4 = (GImage)GetChildAt(0);
            m_n5 = (GImage)GetChildAt(1);
            m_n6 = (GImage)GetChildAt(2);
            m_n7 = (GImage)GetChildAt(3);
            m_n8 = (GImage)GetChildAt(4);
            m_n9 = (GImage)GetChildAt(5);
            m_Light = GetTransitionAt(0);
        }
    }
}
