/*
 * Binds ten images and four transitions (Red, Blue, Show and Idle) of one FairyGUI component.
 * Fields follow the stored child order, so the image numbers run unsorted from m_n28 at 0 to m_n18
 * at 9.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_14_Show : GComponent
    {
        public GImage m_n28;
        public GImage m_n27;
        public GImage m_n24;
        public GImage m_n25;
        public GImage m_n26;
        public GImage m_n23;
        public GImage m_n8;
        public GImage m_n17;
        public GImage m_n7;
        public GImage m_n18;
        public Transition m_Red;
        public Transition m_Blue;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhni2yb1rt";

        public static UI_C_Elite_14_Show CreateInstance()
        {
            return (UI_C_Elite_14_Show)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_14_Show");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 9 must all be images. Any other child type at these positions makes
            // its cast throw InvalidCastException.
            m_n28 = (GImage)GetChildAt(0);
            m_n27 = (GImage)GetChildAt(1);
            m_n24 = (GImage)GetChildAt(2);
            m_n25 = (GImage)GetChildAt(3);
            m_n26 = (GImage)GetChildAt(4);
            m_n23 = (GImage)GetChildAt(5);
            m_n8 = (GImage)GetChildAt(6);
            m_n17 = (GImage)GetChildAt(7);
            m_n7 = (GImage)GetChildAt(8);
            m_n18 = (GImage)GetChildAt(9);
            // Red and Blue take transition slots 0 and 1, ahead of Show at 2 and Idle at 3.
            m_Red = GetTransitionAt(0);
            m_Blue = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Idle = GetTransitionAt(3);
        }
    }
}
