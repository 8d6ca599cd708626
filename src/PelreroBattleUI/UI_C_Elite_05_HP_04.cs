/*
 * Binds seven images and two transitions of an HP sub-component to typed fields once the base
 * class has built them from XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_05_HP_04:GComponent
    {
        public GImage m_DP_R2;
        public GImage m_DP_L2;
        public GImage m_DP_L1;
        public GImage m_DP_R1;
        public GImage m_DP_L0;
        public GImage m_DP_R0;
        public GImage m_DP_M;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhixq0b2dm";

        public static UI_C_Elite_05_HP_04 CreateInstance()
        {
            return (UI_C_Elite_05_HP_04)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_HP_04");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The child order interleaves sides (R2, L2, L1, R1, L0, R0, M), so the index, not the
            // name, decides which image each field holds; keep it in step with the editor's order.
            m_DP_R2 = (GImage)GetChildAt(0);
            m_DP_L2 = (GImage)GetChildAt(1);
            m_DP_L1 = (GImage)GetChildAt(2);
            m_DP_R1 = (GImage)GetChildAt(3);
            m_DP_L0 = (GImage)GetChildAt(4);
            m_DP_R0 = (GImage)GetChildAt(5);
            m_DP_M = (GImage)GetChildAt(6);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
