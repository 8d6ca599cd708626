/*
 * Binds the Boss_21 show panel's children and transitions by index. UI_C_BossHp_Boss_21 reaches
 * into it for the health bar, the buff-level text and the three shield lists.
 */
using FairyGUI;
using FairyGUI.Utils;


namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_21_BossShow : GComponent
    {
        /// <summary>
        /// Holds m_List_Shield_0, m_List_Shield_1 and m_List_Shield_2, in which SetBuffLevel sets
        /// one shield per call.
        /// </summary>
        public UI_BeiJing m_List_Shield_0;
        public UI_C_Boss_21_ChuShou_00 m_ChuShou;
        public GImage m_n11;
        public UI_C_Boss_21_Head_00 m_n84;
        public UI_C_Boss_21_Dhead m_Dhead;
        /// <summary>
        /// Its inner m_D_HP_D carries the HP text and progress bar that SetHP writes.
        /// </summary>
        public UI_D_Hp_D_00 m_D_HP_D;
        /// <summary>
        /// Its inner m_n75.m_Text_BuffLevel shows the layer count prefixed with "x".
        /// </summary>
        public UI_Buff_Level_01 m_n75;
        public UI_C_Boss_21_D_LianTiao_00 m_n10;
        public Transition m_Idle_Item;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhroijb2a6";

        public static UI_C_BossHp_Boss_21_BossShow CreateInstance()
        {
            return (UI_C_BossHp_Boss_21_BossShow)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_21_BossShow");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_List_Shield_0 = (UI_BeiJing)GetChildAt(0);
            m_ChuShou = (UI_C_Boss_21_ChuShou_00)GetChildAt(1);
            m_n11 = (GImage)GetChildAt(2);
            m_n84 = (UI_C_Boss_21_Head_00)GetChildAt(3);
            m_Dhead = (UI_C_Boss_21_Dhead)GetChildAt(4);
            m_D_HP_D = (UI_D_Hp_D_00)GetChildAt(5);
            m_n75 = (UI_Buff_Level_01)GetChildAt(6);
            m_n10 = (UI_C_Boss_21_D_LianTiao_00)GetChildAt(7);
            m_Idle_Item = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_Idle = GetTransitionAt(2);
        }
    }
}
