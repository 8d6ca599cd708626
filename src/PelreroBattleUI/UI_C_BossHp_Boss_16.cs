/*
 * Binds the HP panel of the boss that splits to its package layout. CreateInstance builds it from
 * the PelreroBattleUI package, and ConstructFromXML assigns each field from a fixed controller,
 * child or transition index. The Logic part reads these fields and the three private state fields
 * declared here.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public partial class UI_C_BossHp_Boss_16 : GComponent, IBossHPUI
    {
        /// <summary>
        /// UpdateSchizogenesis selects page 1 after the first split and page 2 after the second.
        /// </summary>
        public Controller m_State;
        public GGraph m_Size;
        public UI_C_Boss_16_BackGround_T m_n0;
        public UI_C_Boss_16_JiXielan m_C_Boss_16_Jixielan_Up;
        public UI_C_Boss_16_XueChao_Down m_C_Boss_16_XueChao_Down;
        /// <summary>
        /// This list and the three after it hold the background icons that InitSlimeMinions
        /// collects.
        /// </summary>
        public GList m_n48;
        public GList m_n47;
        public GList m_n46;
        public GList m_n49;
        public UI_C_Boss_16_C m_C_Boss_16_C_00;
        public UI_C_Boss_16_C m_C_Boss_16_C_01;
        public UI_C_Boss_16_C m_C_Boss_16_C_02;
        public UI_C_Boss_16_C m_C_Boss_16_C_03;
        public UI_C_Boss_16_B m_C_Boss_16_B_00;
        public UI_C_Boss_16_B m_C_Boss_16_B_01;
        public UI_C_Boss_16_A m_C_Boss_16_A;
        public UI_C_Boss_16_XueChao m_C_Boss_16_XueChao;
        public UI_Component12 m_C_Boss_16_Jixielan_R;
        public UI_Component13 m_C_Boss_16_Jixielan_L;
        public Transition m_Show;
        public Transition m_Idle_A;
        public Transition m_Idle_B;
        public Transition m_Idle_BC;
        public Transition m_Idle_C;
        public Transition m_Idle_AB;

        public const string URL = "ui://rkteh6xhiucmb1y3";

        /// <summary>
        /// Set by SetMonster. Its HP shows when no monster is alive, and its setting key picks the
        /// description.
        /// </summary>
        private Pelrero.MonsterSystem.Monster m_monster;
        /// <summary>
        /// Raised by the schizogenesis handler and cleared when UpdateUI consumes it.
        /// </summary>
        private bool m_schizogenesis;
        /// <summary>
        /// Counts the splits handled by UpdateUI, and only the values 1 and 2 change the display.
        /// </summary>
        private int m_schizogenesisTimes;

        public static UI_C_BossHp_Boss_16 CreateInstance()
        {
            return (UI_C_BossHp_Boss_16)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_16");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // These indices follow the package's order of controllers, children and transitions. A
            // reordered layout makes the casts throw or binds the wrong element.
            m_State = GetControllerAt(0);
            m_Size = (GGraph)GetChildAt(0);
            m_n0 = (UI_C_Boss_16_BackGround_T)GetChildAt(1);
            m_C_Boss_16_Jixielan_Up = (UI_C_Boss_16_JiXielan)GetChildAt(2);
            m_C_Boss_16_XueChao_Down = (UI_C_Boss_16_XueChao_Down)GetChildAt(3);
            m_n48 = (GList)GetChildAt(4);
            m_n47 = (GList)GetChildAt(5);
            m_n46 = (GList)GetChildAt(6);
            m_n49 = (GList)GetChildAt(7);
            m_C_Boss_16_C_00 = (UI_C_Boss_16_C)GetChildAt(8);
            m_C_Boss_16_C_01 = (UI_C_Boss_16_C)GetChildAt(9);
            m_C_Boss_16_C_02 = (UI_C_Boss_16_C)GetChildAt(10);
            m_C_Boss_16_C_03 = (UI_C_Boss_16_C)GetChildAt(11);
            m_C_Boss_16_B_00 = (UI_C_Boss_16_B)GetChildAt(12);
            m_C_Boss_16_B_01 = (UI_C_Boss_16_B)GetChildAt(13);
            m_C_Boss_16_A = (UI_C_Boss_16_A)GetChildAt(14);
            m_C_Boss_16_XueChao = (UI_C_Boss_16_XueChao)GetChildAt(15);
            m_C_Boss_16_Jixielan_R = (UI_Component12)GetChildAt(16);
            m_C_Boss_16_Jixielan_L = (UI_Component13)GetChildAt(17);
            m_Show = GetTransitionAt(0);
            m_Idle_A = GetTransitionAt(1);
            m_Idle_B = GetTransitionAt(2);
            m_Idle_BC = GetTransitionAt(3);
            m_Idle_C = GetTransitionAt(4);
            m_Idle_AB = GetTransitionAt(5);
        }
    }
}
