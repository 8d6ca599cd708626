/*
 * Binds a background piece of the boss 16 panel: three images from child slots 0 to 2, plus the
 * transitions m_Idle_Item at index 0 and m_Idle at index 1. The bindings hold only while the
 * package keeps that order.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_16_BackGround : GComponent
    {
        public GImage m_n18;
        public GImage m_n19;
        public GImage m_n20;
        public Transition m_Idle_Item;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhiucmb1y4";

        public static UI_C_BossHp_Boss_16_BackGround CreateInstance()
        {
            return (UI_C_BossHp_Boss_16_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_16_BackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n18 = (GImage)GetChildAt(0);
            m_n19 = (GImage)GetChildAt(1);
            m_n20 = (GImage)GetChildAt(2);
            m_Idle_Item = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
