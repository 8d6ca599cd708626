/*
 * Leaf of the Show chain with two images and two transitions, created inside UI_C_Elite_03_Show_L
 * as its child 2.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_L00 : GComponent
    {
        public GImage m_n10;
        public GImage m_n13;
        public Transition m_Idle;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhsolbb2c2";

        public static UI_C_Elite_03_Show_L00 CreateInstance()
        {
            return (UI_C_Elite_03_Show_L00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_L00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n10 = (GImage)GetChildAt(0);
            m_n13 = (GImage)GetChildAt(1);
            // The order is Idle at 0 and Show at 1, the reverse of the containers above, so
            // copying their index pattern here would swap the two.
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
