/*
 * Groups two nested components, an L02 at child 0 and an L01 at child 1, together with this
 * component's own Show and Idle transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_L : GComponent
    {
        public UI_C_Elite_13_L02 m_n34;
        public UI_C_Elite_13_L01 m_n12;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhpsl5b2fo";

        public static UI_C_Elite_13_L CreateInstance()
        {
            return (UI_C_Elite_13_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // These field names repeat the names of fields inside the children (m_n34, m_n12), but
            // here they hold the nested components, not their images.
            m_n34 = (UI_C_Elite_13_L02)GetChildAt(0);
            m_n12 = (UI_C_Elite_13_L01)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
