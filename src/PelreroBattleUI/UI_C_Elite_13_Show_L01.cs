/*
 * Binds fifteen images and the Show and Idle transitions of the component that
 * UI_C_Elite_13_Show_L000 wraps. Apart from two numbered images, the images form a G set (00 to
 * 05) and a DG set (00 to 06). Each field is tied to a fixed child index, not to its suffix. There
 * is no array, so code that loops over a set must list the fields itself.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_Show_L01 : GComponent
    {
        public GImage m_n15;
        public GImage m_G_00;
        public GImage m_n33;
        public GImage m_G_03;
        public GImage m_G_04;
        public GImage m_G_05;
        public GImage m_G_02;
        public GImage m_G_01;
        public GImage m_DG_06;
        public GImage m_DG_05;
        public GImage m_DG_04;
        public GImage m_DG_03;
        public GImage m_DG_02;
        public GImage m_DG_01;
        public GImage m_DG_00;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhp6pqb2fr";

        public static UI_C_Elite_13_Show_L01 CreateInstance()
        {
            return (UI_C_Elite_13_Show_L01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_Show_L01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Stored order mixes the sets: G_00 is at index 1, G_03 to G_05 at 3 to 5, then G_02
            // at 6 and G_01 at 7. The DG images run backwards from DG_06 at 8 down to DG_00 at 14,
            // so m_DG_00 is GetChildAt(14).
            m_n15 = (GImage)GetChildAt(0);
            m_G_00 = (GImage)GetChildAt(1);
            m_n33 = (GImage)GetChildAt(2);
            m_G_03 = (GImage)GetChildAt(3);
            m_G_04 = (GImage)GetChildAt(4);
            m_G_05 = (GImage)GetChildAt(5);
            m_G_02 = (GImage)GetChildAt(6);
            m_G_01 = (GImage)GetChildAt(7);
            m_DG_06 = (GImage)GetChildAt(8);
            m_DG_05 = (GImage)GetChildAt(9);
            m_DG_04 = (GImage)GetChildAt(10);
            m_DG_03 = (GImage)GetChildAt(11);
            m_DG_02 = (GImage)GetChildAt(12);
            m_DG_01 = (GImage)GetChildAt(13);
            m_DG_00 = (GImage)GetChildAt(14);
            // Transition indices restart at 0, so Show is 0 and Idle is 1.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
