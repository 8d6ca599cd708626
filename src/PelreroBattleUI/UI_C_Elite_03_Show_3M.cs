/*
 * Innermost container of the Show chain: one image, two UI_C_Elite_03_Show_L instances and one
 * UI_C_Elite_03_Show_M, each carrying its own Show and Idle transitions alongside the pair cached
 * here.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_3M : GComponent
    {
        public GImage m_n25;
        public UI_C_Elite_03_Show_L m_n15;
        public UI_C_Elite_03_Show_L m_n23;
        public UI_C_Elite_03_Show_M m_n9;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfzozb2ct";

        public static UI_C_Elite_03_Show_3M CreateInstance()
        {
            return (UI_C_Elite_03_Show_3M)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_3M");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n25 = (GImage)GetChildAt(0);
            // m_n15 and m_n23 are separate instances of the same component, so each holds its own
            // transition objects.
            m_n15 = (UI_C_Elite_03_Show_L)GetChildAt(1);
            m_n23 = (UI_C_Elite_03_Show_L)GetChildAt(2);
            m_n9 = (UI_C_Elite_03_Show_M)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
