/*
 * Leaf of the Show chain with three images and an Idle and Show pair, found inside
 * UI_C_Elite_03_Show_L as child 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_L01 : GComponent
    {
        public GImage m_n11;
        public GImage m_n17;
        public GImage m_n18;
        public Transition m_Idle;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhsolbb2c4";

        public static UI_C_Elite_03_Show_L01 CreateInstance()
        {
            return (UI_C_Elite_03_Show_L01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_L01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Images are bound in display order, so m_n11 at index 0 is drawn beneath m_n17 and
            // m_n18.
            m_n11 = (GImage)GetChildAt(0);
            m_n17 = (GImage)GetChildAt(1);
            m_n18 = (GImage)GetChildAt(2);
            // Idle is at index 0 and Show at index 1, as in L00 and M.
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
