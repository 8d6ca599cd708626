/*
 * Binds two images, a UI_C_Elite_13_Time_Zipper child and two UI_C_Elite_Time_Line children. Its
 * transitions are named Time and Init rather than Show and Idle. UI_C_Elite_13_R keeps this
 * component as m_C_Timer.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_Time : GComponent
    {
        public GImage m_n72;
        public GImage m_n69;
        public UI_C_Elite_13_Time_Zipper m_n70;
        public UI_C_Elite_Time_Line m_X_;
        public UI_C_Elite_Time_Line m__X;
        public Transition m_Time;
        public Transition m_Init;

        public const string URL = "ui://rkteh6xhnxrvqo";

        public static UI_C_Elite_13_Time CreateInstance()
        {
            return (UI_C_Elite_13_Time)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_Time");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n72 = (GImage)GetChildAt(0);
            m_n69 = (GImage)GetChildAt(1);
            m_n70 = (UI_C_Elite_13_Time_Zipper)GetChildAt(2);
            // m_X_ and m__X share one class and differ only by position, 3 and 4.
            m_X_ = (UI_C_Elite_Time_Line)GetChildAt(3);
            m__X = (UI_C_Elite_Time_Line)GetChildAt(4);
            // Time is transition 0 and Init is transition 1.
            m_Time = GetTransitionAt(0);
            m_Init = GetTransitionAt(1);
        }
    }
}
