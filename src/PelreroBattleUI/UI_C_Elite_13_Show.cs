/*
 * Binds a ball component, two instances of UI_C_Elite_13_Show_L000 and one image, along with Show
 * and Idle transitions. The two L000 children are separate objects built from the same package
 * item, so each has its own fields and transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_Show : GComponent
    {
        public UI_C_Elite_13_Show_Ball m_n21;
        public UI_C_Elite_13_Show_L000 m_n15;
        public UI_C_Elite_13_Show_L000 m_n71;
        public GImage m_n69;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhnxrvqn";

        public static UI_C_Elite_13_Show CreateInstance()
        {
            return (UI_C_Elite_13_Show)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_Show");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n21 = (UI_C_Elite_13_Show_Ball)GetChildAt(0);
            // Children 1 and 2 share one class, so only their position tells m_n15 from m_n71.
            m_n15 = (UI_C_Elite_13_Show_L000)GetChildAt(1);
            m_n71 = (UI_C_Elite_13_Show_L000)GetChildAt(2);
            m_n69 = (GImage)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
