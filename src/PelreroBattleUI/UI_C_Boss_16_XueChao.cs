using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    /// <summary>
    /// Binds the C_Boss_16_XueChao component: one image at index 0, then seven groups of three
    /// children, each an image, a UI_Bar_BossHp_Boss_16 bar and a text field, plus five
    /// transitions. Each bar and its title share a label (C_00, C_03, C_01, C_02, B_00, B_01, A),
    /// so code that updates one group writes to the matching bar and title pair.
    /// </summary>
    public class UI_C_Boss_16_XueChao : GComponent
    {
        public GImage m_n17;
        public GImage m_XueChao_C_00_00;
        public UI_Bar_BossHp_Boss_16 m_XueChao_C_00_01;
        public GTextField m_title_C_00_01;
        public GImage m_XueChao_C_03_00;
        public UI_Bar_BossHp_Boss_16 m_XueChao_C_03_01;
        public GTextField m_title_C_03_01;
        public GImage m_XueChao_C_01_00;
        public UI_Bar_BossHp_Boss_16 m_XueChao_C_01_01;
        public GTextField m_title_C_01_01;
        public GImage m_XueChao_C_02_00;
        public UI_Bar_BossHp_Boss_16 m_XueChao_C_02_01;
        public GTextField m_title_C_02_01;
        public GImage m_XueChao_B_00_00;
        public UI_Bar_BossHp_Boss_16 m_XueChao_B_00_01;
        public GTextField m_title_B_00_01;
        public GImage m_XueChao_B_01_00;
        public UI_Bar_BossHp_Boss_16 m_XueChao_B_01_01;
        public GTextField m_title_B_01_01;
        public GImage m_XueChao_A_00;
        public UI_Bar_BossHp_Boss_16 m_XueChao_A_01;
        public GTextField m_title_A_01;
        public Transition m_Show;
        public Transition m_Idle_A;
        public Transition m_Idle_AB;
        public Transition m_Idle_B;
        public Transition m_Idle_BC;
        public const string URL = "ui://rkteh6xhp9slb232";

        public static UI_C_Boss_16_XueChao CreateInstance()
        {
            return (UI_C_Boss_16_XueChao)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_XueChao");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n17 = (GImage)GetChildAt(0);
            // Group k, counting from 0, uses indices 3k+1 to 3k+3; group 6, the A group, uses 19,
            // 20 and 21.
            m_XueChao_C_00_00 = (GImage)GetChildAt(1);
            // Every third child from index 2 on must be built as UI_Bar_BossHp_Boss_16, or the
            // cast throws.
            m_XueChao_C_00_01 = (UI_Bar_BossHp_Boss_16)GetChildAt(2);
            m_title_C_00_01 = (GTextField)GetChildAt(3);
            // The C_03 group comes second, at indices 4 to 6, before C_01 and C_02, so index order
            // does not follow the label order.
            m_XueChao_C_03_00 = (GImage)GetChildAt(4);
            m_XueChao_C_03_01 = (UI_Bar_BossHp_Boss_16)GetChildAt(5);
            m_title_C_03_01 = (GTextField)GetChildAt(6);
            m_XueChao_C_01_00 = (GImage)GetChildAt(7);
            m_XueChao_C_01_01 = (UI_Bar_BossHp_Boss_16)GetChildAt(8);
            m_title_C_01_01 = (GTextField)GetChildAt(9);
            m_XueChao_C_02_00 = (GImage)GetChildAt(10);
            m_XueChao_C_02_01 = (UI_Bar_BossHp_Boss_16)GetChildAt(11);
            m_title_C_02_01 = (GTextField)GetChildAt(12);
            m_XueChao_B_00_00 = (GImage)GetChildAt(13);
            m_XueChao_B_00_01 = (UI_Bar_BossHp_Boss_16)GetChildAt(14);
            m_title_B_00_01 = (GTextField)GetChildAt(15);
            m_XueChao_B_01_00 = (GImage)GetChildAt(16);
            m_XueChao_B_01_01 = (UI_Bar_BossHp_Boss_16)GetChildAt(17);
            m_title_B_01_01 = (GTextField)GetChildAt(18);
            // The A group drops the middle number pair: A_00 and A_01 rather than a four-part
            // label.
            m_XueChao_A_00 = (GImage)GetChildAt(19);
            m_XueChao_A_01 = (UI_Bar_BossHp_Boss_16)GetChildAt(20);
            m_title_A_01 = (GTextField)GetChildAt(21);
            // Transitions run 0 m_Show, 1 m_Idle_A, 2 m_Idle_AB, 3 m_Idle_B, 4 m_Idle_BC;
            // inserting one in the package shifts every later field.
            m_Show = GetTransitionAt(0);
            m_Idle_A = GetTransitionAt(1);
            m_Idle_AB = GetTransitionAt(2);
            m_Idle_B = GetTransitionAt(3);
            m_Idle_BC = GetTransitionAt(4);
        }
    }
}
