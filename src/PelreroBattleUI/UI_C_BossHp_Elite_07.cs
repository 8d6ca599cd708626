/*
 * Shows a boss panel with an HP text, a list of HP segment items that animate as HP drops, and
 * path progress on one of three bars chosen by the boss's current floor. SetMonster stores the
 * monster, sets the localized description and calls UpdateUI. UpdateUI calls SetHP and then makes
 * only the bar for the current floor visible. SetHP writes the same progress to all three bars.
 * The computed properties fall back to floor 1, path length 1 and distance 0 when no monster is
 * stored. Show plays the entry transition and then loops idle.
 */
using Utility.GameSystem.LocalizationSystem;
using FairyGUI;
using UnityEngine;
using Utility;
using Pelrero;
using Pelrero.MonsterSystem;


namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_07 : GButton, IBossHPUI
    {
        public Controller m_button;
        public GGraph m_n37;
        public UI_C_BossHp_Elite_07_Building_02 m_n0;
        public UI_C_BossHp_Elite_07_Building_02 m_n1;
        public UI_C_BossHp_Elite_07_Building_02 m_n2;
        public UI_C_BossHp_Elite_07_Building_02 m_n3;
        public GImage m_n35;
        public UI_C_Tool_Exit m_n11;
        public GImage m_n17;
        public GImage m_n18;
        public GImage m_n16;
        public UI_Bar_Elite_07_Show m_Bar_Elite_07_Show_B1;
        public UI_Bar_Elite_07_Show m_Bar_Elite_07_Show_F1;
        public UI_Bar_Elite_07_Show m_Bar_Elite_07_Show_F2;
        public UI_C_BossHp_Elite_07_Building m_n12;
        public UI_C_BossHp_Elite_07_Building m_n13;
        public UI_C_BossHp_Elite_07_Building m_n14;
        public UI_C_BossHp_Elite_07_Building m_n15;
        public UI_C_Elite_07_Tool m_C_Tool;
        public GGraph m_IMG_Touch;
        public Transition m_Show;
        public Transition m_Idle;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhm6cnhf";

        private Monster m_monster;
        /// <summary>
        /// With no monster, Level is 1, which selects the B1 bar.
        /// </summary>
        private int Level => m_monster?.GetCurrentFloor() ?? 1;
        /// <summary>
        /// The fallback of 1 keeps the bar max nonzero when no monster is stored.
        /// </summary>
        private float PathLength => m_monster?.Graphic.PathLength ?? 1;
        private float MoveDistance => m_monster?.Graphic.MoveDistance ?? 0;

        public static UI_C_BossHp_Elite_07 CreateInstance()
        {
            return (UI_C_BossHp_Elite_07)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_07");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_button = GetControllerAt(0);
            m_n37 = (GGraph)GetChildAt(0);
            m_n0 = (UI_C_BossHp_Elite_07_Building_02)GetChildAt(1);
            m_n1 = (UI_C_BossHp_Elite_07_Building_02)GetChildAt(2);
            m_n2 = (UI_C_BossHp_Elite_07_Building_02)GetChildAt(3);
            m_n3 = (UI_C_BossHp_Elite_07_Building_02)GetChildAt(4);
            m_n35 = (GImage)GetChildAt(5);
            m_n11 = (UI_C_Tool_Exit)GetChildAt(6);
            m_n17 = (GImage)GetChildAt(7);
            m_n18 = (GImage)GetChildAt(8);
            m_n16 = (GImage)GetChildAt(9);
            m_Bar_Elite_07_Show_B1 = (UI_Bar_Elite_07_Show)GetChildAt(10);
            m_Bar_Elite_07_Show_F1 = (UI_Bar_Elite_07_Show)GetChildAt(11);
            m_Bar_Elite_07_Show_F2 = (UI_Bar_Elite_07_Show)GetChildAt(12);
            m_n12 = (UI_C_BossHp_Elite_07_Building)GetChildAt(13);
            m_n13 = (UI_C_BossHp_Elite_07_Building)GetChildAt(14);
            m_n14 = (UI_C_BossHp_Elite_07_Building)GetChildAt(15);
            m_n15 = (UI_C_BossHp_Elite_07_Building)GetChildAt(16);
            m_C_Tool = (UI_C_Elite_07_Tool)GetChildAt(17);
            m_IMG_Touch = (GGraph)GetChildAt(18);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
        }

        public void Hide()
        {
            this.visible = false;
        }

        public void SetHP(double hp, double hpMax)
        {
            // Both numbers are truncated to whole values, so 1234.7 of 5000 shows "1234/5000".
            m_C_Tool.m_Text_HP.text = $"{(long)hp}/{(long)hpMax}";
            // t is the fraction of HP remaining; 3000 of 5000 gives 0.6.
            float t = (float)(hp / hpMax);
            for (int i = 0; i < m_C_Tool.m_List_BossHp.numChildren; i++)
            {
                UI_C_Elite_07_BossHp item = (UI_C_Elite_07_BossHp)m_C_Tool.m_List_BossHp.GetChildAt(i);
                // t2 is the share of segment i that has been lost. With 4 items and t = 0.6, lost
                // × count = 1.6. Item 0 gets 1, item 1 gets 0.6, and items 2 and 3 clamp to 0.
                float t2 = NumberEX.Clamp((1 - t) * m_C_Tool.m_List_BossHp.numChildren - i, 0, 1);
                // A fully lost segment plays m_1To0, and one more than half lost plays m_2To1.
                // Each SetHP call plays these again for every item that meets the threshold, not
                // just items that newly crossed it.
                if (t2 == 1)
                {
                    item.m_1To0.Play();
                }
                else if (t2 > 0.5)
                {
                    item.m_2To1.Play();
                }
            }
            // All three bars get the same progress; UpdateUI decides which one is visible.
            this.m_Bar_Elite_07_Show_B1.value = MoveDistance;
            this.m_Bar_Elite_07_Show_B1.max = PathLength;
            this.m_Bar_Elite_07_Show_F1.value = MoveDistance;
            this.m_Bar_Elite_07_Show_F1.max = PathLength;
            this.m_Bar_Elite_07_Show_F2.value = MoveDistance;
            this.m_Bar_Elite_07_Show_F2.max = PathLength;
        }

        public void SetDescription()
        {
            TextFieldFontSetter.SetFont(m_C_Tool.m_Text_Des);
            // Reads m_monster, so it throws NullReferenceException before SetMonster has stored a
            // monster.
            m_C_Tool.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();
            this.UpdateUI();
        }

        public void Show()
        {
            this.visible = true;
            m_Show.Play(Idle);
        }

        private void Idle()
        {
            // Passes itself as the completion callback, so the idle transition repeats without
            // end.
            m_Idle.Play(Idle);
        }

        public void UpdateUI()
        {
            SetHP(m_monster.HP, m_monster.HP_Max);
            // Floors 1, 2 and 3 show the B1, F1 and F2 bars; any other floor falls back to B1.
            switch (Level)
            {
                case 1:
                    m_Bar_Elite_07_Show_B1.visible = true;
                    m_Bar_Elite_07_Show_F1.visible = false;
                    m_Bar_Elite_07_Show_F2.visible = false;
                    break;
                case 2:
                    m_Bar_Elite_07_Show_B1.visible = false;
                    m_Bar_Elite_07_Show_F1.visible = true;
                    m_Bar_Elite_07_Show_F2.visible = false;
                    break;
                case 3:
                    m_Bar_Elite_07_Show_B1.visible = false;
                    m_Bar_Elite_07_Show_F1.visible = false;
                    m_Bar_Elite_07_Show_F2.visible = true;
                    break;
                default:
                    m_Bar_Elite_07_Show_B1.visible = true;
                    m_Bar_Elite_07_Show_F1.visible = false;
                    m_Bar_Elite_07_Show_F2.visible = false;
                    break;
            }
        }
    }
}
