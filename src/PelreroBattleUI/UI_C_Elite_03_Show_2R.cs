/*
 * Third level of the Show chain: pairs a UI_Component26 at child 0 with the UI_C_Elite_03_Show_3M
 * at child 1, and caches its own Show and Idle transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_2R : GComponent
    {
        public UI_Component26 m_n25;
        public UI_C_Elite_03_Show_3M m_n24;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfzozb2cv";

        public static UI_C_Elite_03_Show_2R CreateInstance()
        {
            return (UI_C_Elite_03_Show_2R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_2R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is lower in display order, so m_n25 is drawn beneath m_n24.
            m_n25 = (UI_Component26)GetChildAt(0);
            m_n24 = (UI_C_Elite_03_Show_3M)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
