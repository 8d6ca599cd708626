/*
 * Top of the 04 show: it holds four Show_Boss components, the wheel and one image, and caches
 * seven transitions (Move, four numbered Shake, a plain Shake and Rotate) so callers can play any
 * of them from one place.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Show : GComponent
    {
        /// <summary>
        /// Field names do not follow the type numbers: m_n1 is Boss_3 at index 1, m_n3 is Boss_2 at
        /// index 2 and m_n4 is Boss_1 at index 3.
        /// </summary>
        public UI_C_Elite_04_Show_Boss_0 m_n0;
        public UI_C_Elite_04_Show_Boss_3 m_n1;
        public UI_C_Elite_04_Show_Boss_2 m_n3;
        public UI_C_Elite_04_Show_Boss_1 m_n4;
        public UI_C_Elite_04_Boss_Show_wheel m_C_Wheel;
        public GImage m_n8;
        public Transition m_Move;
        public Transition m_Shake_0;
        public Transition m_Shake_1;
        public Transition m_Shake_2;
        public Transition m_Shake_3;
        public Transition m_Shake;
        public Transition m_Rotate;
        public const string URL = "ui://rkteh6xhq319d9";

        public static UI_C_Elite_04_Show CreateInstance()
        {
            return (UI_C_Elite_04_Show)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Show");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (UI_C_Elite_04_Show_Boss_0)GetChildAt(0);
            m_n1 = (UI_C_Elite_04_Show_Boss_3)GetChildAt(1);
            m_n3 = (UI_C_Elite_04_Show_Boss_2)GetChildAt(2);
            m_n4 = (UI_C_Elite_04_Show_Boss_1)GetChildAt(3);
            // The wheel is child 4 and keeps its own Rotate transition, separate from m_Rotate
            // below.
            m_C_Wheel = (UI_C_Elite_04_Boss_Show_wheel)GetChildAt(4);
            m_n8 = (GImage)GetChildAt(5);
            m_Move = GetTransitionAt(0);
            // Shake_0 to Shake_3 occupy transition indexes 1 to 4 and the plain Shake takes index
            // 5, so each suffix is one less than its index.
            m_Shake_0 = GetTransitionAt(1);
            m_Shake_1 = GetTransitionAt(2);
            m_Shake_2 = GetTransitionAt(3);
            m_Shake_3 = GetTransitionAt(4);
            m_Shake = GetTransitionAt(5);
            m_Rotate = GetTransitionAt(6);
        }
    }
}
