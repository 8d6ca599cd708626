/*
 * Binds a two-image component with Move and Show transitions, the smallest of the pole and
 * background pieces that share this transition order.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Pole_Rear : GComponent
    {
        public GImage m_n11;
        public GImage m_n12;
        public Transition m_Move;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhq319db";

        public static UI_C_Elite_04_Pole_Rear CreateInstance()
        {
            return (UI_C_Elite_04_Pole_Rear)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Pole_Rear");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // m_n11 is child 0 and drawn beneath m_n12 at child 1.
            m_n11 = (GImage)GetChildAt(0);
            m_n12 = (GImage)GetChildAt(1);
            m_Move = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
