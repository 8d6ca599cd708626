/*
 * Outermost level of a nested chain: its only child is a UI_C_Elite_03_Show_1X, which holds a 2R,
 * which holds a 3M.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_0Y : GComponent
    {
        public UI_C_Elite_03_Show_1X m_n24;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfzozb2cs";

        public static UI_C_Elite_03_Show_0Y CreateInstance()
        {
            return (UI_C_Elite_03_Show_0Y)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_0Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n24 = (UI_C_Elite_03_Show_1X)GetChildAt(0);
            // Transitions are bound by index, so Show must stay transition 0 and Idle transition 1
            // in the editor.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
