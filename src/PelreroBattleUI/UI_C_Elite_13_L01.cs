/*
 * Gives typed access to the two images and the Show and Idle transitions of the component that
 * UI_C_Elite_13_L holds at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_L01 : GComponent
    {
        public GImage m_n12;
        public GImage m_n11;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhixq0b2el";

        public static UI_C_Elite_13_L01 CreateInstance()
        {
            return (UI_C_Elite_13_L01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_L01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The images are read in stored order, so m_n12 comes before m_n11. The numeric
            // suffixes don't set the index.
            m_n12 = (GImage)GetChildAt(0);
            m_n11 = (GImage)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
