/*
 * Middle level of the head nesting. It binds child 0 as a UI_C_Boss_21_Head_02, and transitions 0
 * and 1 as Idle and Idle_Start.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_Head_01 : GComponent
    {
        public UI_C_Boss_21_Head_02 m_Head;
        public Transition m_Idle;
        public Transition m_Idle_Start;
        public const string URL = "ui://rkteh6xhtsgjb1zd";

        public static UI_C_Boss_21_Head_01 CreateInstance()
        {
            return (UI_C_Boss_21_Head_01)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_Head_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Through this field, Head_00 reaches the innermost image as m_Head.m_Head.m_Head.
            // Each level's Idle transition is a separate object.
            m_Head = (UI_C_Boss_21_Head_02)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
            m_Idle_Start = GetTransitionAt(1);
        }
    }
}
