/*
 * Binds the HP component: the base call builds ten children and six transitions from the package
 * XML, and the override then stores each in a typed field by index. The children mix plain images
 * with nested components, so each cast names the class bound to that slot, and a mismatch throws
 * InvalidCastException during construction. The four State transitions sit at indices 2 to 5.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_05_HP:GComponent
    {
        /// <summary>
        /// m_Show is the child component at index 0, not a transition; this class's first
        /// transitions are m_Show_2 and m_Idle.
        /// </summary>
        public UI_C_Elite_05_Show m_Show;
        public UI_C_Elite_05_HP_04 m_HP_04;
        public GImage m_HP_L1;
        public GImage m_HP_R1;
        public UI_C_Elite_05_HP_03 m_HP_03;
        public GImage m_HP_02;
        public UI_Bar_Elite_05 m_HP_01;
        /// <summary>
        /// The left and right pieces reuse one class, giving two independent instances.
        /// </summary>
        public UI_C_Elite_05_HP_R00 m_HP_L;
        public UI_C_Elite_05_HP_R00 m_HP_R;
        public UI_C_Elite_05_HP_00 m_HP_00;
        public Transition m_Show_2;
        public Transition m_Idle;
        public Transition m_State_0;
        public Transition m_State_1;
        public Transition m_State_2;
        public Transition m_State_3;

        public const string URL = "ui://rkteh6xhixq0b2dq";

        public static UI_C_Elite_05_HP CreateInstance()
        {
            return (UI_C_Elite_05_HP)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_HP");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Show = (UI_C_Elite_05_Show)GetChildAt(0);
            m_HP_04 = (UI_C_Elite_05_HP_04)GetChildAt(1);
            m_HP_L1 = (GImage)GetChildAt(2);
            m_HP_R1 = (GImage)GetChildAt(3);
            m_HP_03 = (UI_C_Elite_05_HP_03)GetChildAt(4);
            m_HP_02 = (GImage)GetChildAt(5);
            m_HP_01 = (UI_Bar_Elite_05)GetChildAt(6);
            m_HP_L = (UI_C_Elite_05_HP_R00)GetChildAt(7);
            m_HP_R = (UI_C_Elite_05_HP_R00)GetChildAt(8);
            m_HP_00 = (UI_C_Elite_05_HP_00)GetChildAt(9);
            m_Show_2 = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            m_State_0 = GetTransitionAt(2);
            m_State_1 = GetTransitionAt(3);
            m_State_2 = GetTransitionAt(4);
            m_State_3 = GetTransitionAt(5);
        }
    }
}
