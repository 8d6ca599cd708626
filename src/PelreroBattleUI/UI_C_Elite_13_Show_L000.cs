/*
 * Wraps a single UI_C_Elite_13_Show_L01 child with its own Show and Idle transitions.
 * UI_C_Elite_13_Show holds two instances of it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_Show_L000 : GComponent
    {
        public UI_C_Elite_13_Show_L01 m_n15;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhp6pqb2fs";

        public static UI_C_Elite_13_Show_L000 CreateInstance()
        {
            return (UI_C_Elite_13_Show_L000)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_Show_L000");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This cast needs child 0 to be built as UI_C_Elite_13_Show_L01, whose fifteen image
            // fields are bound by that class's own ConstructFromXML.
            m_n15 = (UI_C_Elite_13_Show_L01)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
