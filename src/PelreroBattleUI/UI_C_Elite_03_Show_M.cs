/*
 * Leaf of the Show chain with two images and an Idle and Show pair, held by UI_C_Elite_03_Show_3M
 * as its child 3, above the two L instances.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_M : GComponent
    {
        public GImage m_n9;
        public GImage m_n14;
        public Transition m_Idle;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhsolbb2c3";

        public static UI_C_Elite_03_Show_M CreateInstance()
        {
            return (UI_C_Elite_03_Show_M)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_M");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n9 = (GImage)GetChildAt(0);
            m_n14 = (GImage)GetChildAt(1);
            // Idle comes first at index 0; reading Show from index 0 would bind the transition
            // cached as m_Idle instead.
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
