/*
 * Exposes four images and the Show and Idle transitions of one FairyGUI component. None of the
 * other classes here holds it as a typed child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_Show_L00 : GComponent
    {
        public GImage m_n22;
        public GImage m_n24;
        public GImage m_n29;
        public GImage m_n19;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhixq0b2en";

        public static UI_C_Elite_13_Show_L00 CreateInstance()
        {
            return (UI_C_Elite_13_Show_L00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_Show_L00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Fields follow the stored child order 0 to 3, which is why m_n19 comes last despite
            // its smaller number.
            m_n22 = (GImage)GetChildAt(0);
            m_n24 = (GImage)GetChildAt(1);
            m_n29 = (GImage)GetChildAt(2);
            m_n19 = (GImage)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
