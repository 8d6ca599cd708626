/*
 * Binds a FairyGUI component with seven children and Show and Idle transitions. Four children are
 * images and three are nested components of the BJ_01, BJ_02_00 and BJ_02_01 classes defined in
 * this document.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_BJ : GComponent
    {
        public GImage m_Size;
        public GImage m_n10;
        public UI_C_Elite_13_BJ_01 m_n30;
        public UI_C_Elite_13_BJ_02_00 m_n38;
        public GImage m_n40;
        public GImage m_n41;
        public UI_C_Elite_13_BJ_02_01 m_n37;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhpsl5b2fq";

        public static UI_C_Elite_13_BJ CreateInstance()
        {
            return (UI_C_Elite_13_BJ)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_BJ");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Size = (GImage)GetChildAt(0);
            m_n10 = (GImage)GetChildAt(1);
            // These casts need the package to build children 2, 3 and 6 as the matching classes,
            // or they throw InvalidCastException. Position alone decides the binding, so m_n37 is
            // child 6, after the images at 4 and 5.
            m_n30 = (UI_C_Elite_13_BJ_01)GetChildAt(2);
            m_n38 = (UI_C_Elite_13_BJ_02_00)GetChildAt(3);
            m_n40 = (GImage)GetChildAt(4);
            m_n41 = (GImage)GetChildAt(5);
            m_n37 = (UI_C_Elite_13_BJ_02_01)GetChildAt(6);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
