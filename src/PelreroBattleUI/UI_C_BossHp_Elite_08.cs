/*
 * Shows a boss panel whose layout changes with the boss's floor through the m_Elite_08 controller.
 * The HP bar sits two levels down inside m_n21, and the description text is m_n21's text field.
 * SetMonster stores the monster, sets the localized description and calls UpdateUI. UpdateUI
 * always refreshes HP but changes the controller page only when the floor differs from the
 * previous call. Show plays the entry transition and then plays idle once, with no callback to
 * repeat it.
 */
using Utility.GameSystem.LocalizationSystem;
using FairyGUI;
using UnityEngine;
using Utility;
using Pelrero;
using Pelrero.MonsterSystem;


namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_08 : GButton, IBossHPUI
    {
        public Controller m_Elite_08;
        public Controller m_button;
        public UI_C_Elite_08_R_00 m_n21;
        public UI_C_Elite_08_L00 m_n19;
        public UI_C_Elite_08_Down m_n23;
        public GGraph m_IMG_Touch;
        public Transition m_Light;
        public Transition m_Idle;
        public Transition m_Show;
        public Transition m_1F;
        public Transition m_2F;
        public Transition m_3F;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhm6cnhk";

        private Monster m_monster;
        /// <summary>
        /// Falls back to 0 with no monster, which equals the starting m_previousFloor, so UpdateUI
        /// then changes no page.
        /// </summary>
        private int CurrentFloor => m_monster?.GetCurrentFloor()??0;
        /// <summary>
        /// Starting at 0 means the first UpdateUI on floor 1, 2 or 3 always sets the controller
        /// page.
        /// </summary>
        private int m_previousFloor = 0;

        public static UI_C_BossHp_Elite_08 CreateInstance()
        {
            return (UI_C_BossHp_Elite_08)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_08");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_Elite_08 = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_n21 = (UI_C_Elite_08_R_00)GetChildAt(0);
            m_n19 = (UI_C_Elite_08_L00)GetChildAt(1);
            m_n23 = (UI_C_Elite_08_Down)GetChildAt(2);
            m_IMG_Touch = (GGraph)GetChildAt(3);
            m_Light = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_1F = GetTransitionAt(3);
            m_2F = GetTransitionAt(4);
            m_3F = GetTransitionAt(5);
            m_UpToOver = GetTransitionAt(6);
            m_OverToUp = GetTransitionAt(7);
        }

        public void Hide()
        {
            visible = false;
        }

        public void SetHP(double hp, double hpMax)
        {
            // The bar sits in child m_n21 of component m_n21, two levels below this panel.
            var bossHP = m_n21.m_n21.m_Bar_HP;
                bossHP.value = hp;
            bossHP.max = hpMax;
        }

        public void SetDescription()
        {
            TextFieldFontSetter.SetFont(m_n21.m_Text_Des);
            m_n21.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();
            UpdateUI();
        }

        public void Show()
        {
            visible = true;
            m_Show.Play(() => {
                m_Idle.Play();
            });
        }

        public void UpdateUI()
        {
            SetHP(m_monster.HP, m_monster.HP_Max);
            // HP is already updated at this point; the page switch is skipped when the floor has
            // not changed.
            if (CurrentFloor == m_previousFloor)
            {
                return;
            }
            else
            {
                m_previousFloor = CurrentFloor;
                // Floors 1 to 3 map to pages 0 to 2, so floor 2 selects page 1; any other floor
                // uses page 0.
                switch (CurrentFloor)
                {
                    case 1:
                        m_Elite_08.SetSelectedIndex(0);
                        break;
                    case 2:
                        m_Elite_08.SetSelectedIndex(1);
                        break;
                    case 3:
                        m_Elite_08.SetSelectedIndex(2);
                        break;
                    default:
                        m_Elite_08.SetSelectedIndex(0);
                        break;
                }
            }
            
        }
    }
}
