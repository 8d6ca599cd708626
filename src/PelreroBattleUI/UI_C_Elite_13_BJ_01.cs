/*
 * Holds the three images and two transitions of the component that UI_C_Elite_13_BJ keeps as child
 * 2 in m_n30.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_BJ_01 : GComponent
    {
        public GImage m_n30;
        public GImage m_n31;
        public GImage m_n32;
        public Transition m_Idle;
        public Transition m_Show;

        public const string URL = "ui://rkteh6xhp829b2fv";

        public static UI_C_Elite_13_BJ_01 CreateInstance()
        {
            return (UI_C_Elite_13_BJ_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_BJ_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n30 = (GImage)GetChildAt(0);
            m_n31 = (GImage)GetChildAt(1);
            m_n32 = (GImage)GetChildAt(2);
            // Here Idle is transition 0 and Show is 1, the reverse of most components in this
            // document. The index, not the field order, decides which timeline each field gets.
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
