/*
 * Binds the boss 17 HP panel, a button-based component, to its package layout. CreateInstance
 * builds it from the PelreroBattleUI package, and ConstructFromXML fills each field from a fixed
 * controller, child or transition index. The Logic part uses the show and idle transitions, the HP
 * bar container, the moving background, the description text and the HP value text.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    public partial class UI_C_BossHp_Boss_17 : GButton
    {
        public Controller m_button;
        public GGraph m_n70;
        public GGraph m_touch;
        public GImage m_n58;
        /// <summary>
        /// Reset and regenerated on every idle loop pass.
        /// </summary>
        public UI_C_BossMove_BackGround m_C_BossMove_BackGround;
        /// <summary>
        /// Holds the HP bar and the list of markers that SetHP checks against the bar's fill.
        /// </summary>
        public UI_C_Boss_17_Hp m_C_Boss_17_HP;
        public GImage m_n6;
        public GImage m_n31;
        public UI_C_Boss_17_Tool_01 m_n5;
        /// <summary>
        /// Receives the localized monster description and its font.
        /// </summary>
        public GTextField m_C_Des;
        public GImage m_n3;
        public GImage m_n1;
        public GImage m_n4;
        public GImage m_n7;
        public GImage m_n8;
        public GImage m_n9;
        public GImage m_n10;
        public UI_C_Boss_17_Show_Head m_n69;
        public GImage m_n2;
        public GImage m_n11;
        public GImage m_n71;
        public GImage m_n72;
        public GImage m_n74;
        public GImage m_n75;
        public GImage m_n76;
        public GImage m_n77;
        public GImage m_n79;
        /// <summary>
        /// Shows the unformatted HP value written by SetHP.
        /// </summary>
        public GTextField m_Text_HpValue;
        /// <summary>
        /// Replayed from its own completion callback, so it loops once started.
        /// </summary>
        public Transition m_Idle;
        public Transition m_Show;
        public Transition m_Wink;
        public Transition m_Over;
        public Transition m_Up;
        public const string URL = "ui://rkteh6xhk581j8";

        public static UI_C_BossHp_Boss_17 CreateInstance()
        {
            return (UI_C_BossHp_Boss_17)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_17");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Every cast depends on the package's child order, so inserting or reordering a child
            // in the layout shifts these indices.
            m_button = GetControllerAt(0);
            m_n70 = (GGraph)GetChildAt(0);
            m_touch = (GGraph)GetChildAt(1);
            m_n58 = (GImage)GetChildAt(2);
            m_C_BossMove_BackGround = (UI_C_BossMove_BackGround)GetChildAt(3);
            m_C_Boss_17_HP = (UI_C_Boss_17_Hp)GetChildAt(4);
            m_n6 = (GImage)GetChildAt(5);
            m_n31 = (GImage)GetChildAt(6);
            m_n5 = (UI_C_Boss_17_Tool_01)GetChildAt(7);
            m_C_Des = (GTextField)GetChildAt(8);
            m_n3 = (GImage)GetChildAt(9);
            m_n1 = (GImage)GetChildAt(10);
            m_n4 = (GImage)GetChildAt(11);
            m_n7 = (GImage)GetChildAt(12);
            m_n8 = (GImage)GetChildAt(13);
            m_n9 = (GImage)GetChildAt(14);
            m_n10 = (GImage)GetChildAt(15);
            m_n69 = (UI_C_Boss_17_Show_Head)GetChildAt(16);
            m_n2 = (GImage)GetChildAt(17);
            m_n11 = (GImage)GetChildAt(18);
            m_n71 = (GImage)GetChildAt(19);
            m_n72 = (GImage)GetChildAt(20);
            m_n74 = (GImage)GetChildAt(21);
            m_n75 = (GImage)GetChildAt(22);
            m_n76 = (GImage)GetChildAt(23);
            m_n77 = (GImage)GetChildAt(24);
            m_n79 = (GImage)GetChildAt(25);
            m_Text_HpValue = (GTextField)GetChildAt(26);
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_Wink = GetTransitionAt(2);
            m_Over = GetTransitionAt(3);
            m_Up = GetTransitionAt(4);
        }
    }
}
