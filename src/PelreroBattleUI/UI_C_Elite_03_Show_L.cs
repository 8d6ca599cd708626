/*
 * Groups one image with a UI_C_Elite_03_Show_L01 and a UI_C_Elite_03_Show_L00 and caches its Show
 * and Idle transitions. Two copies of this component sit inside UI_C_Elite_03_Show_3M.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_L : GComponent
    {
        public GImage m_n15;
        public UI_C_Elite_03_Show_L01 m_n11;
        public UI_C_Elite_03_Show_L00 m_n10;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhsolbb2c5";

        public static UI_C_Elite_03_Show_L CreateInstance()
        {
            return (UI_C_Elite_03_Show_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n15 = (GImage)GetChildAt(0);
            m_n11 = (UI_C_Elite_03_Show_L01)GetChildAt(1);
            m_n10 = (UI_C_Elite_03_Show_L00)GetChildAt(2);
            // Here Show is transition 0, while the L00 and L01 children list Idle first; the
            // index, not the name, decides which transition gets bound.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
