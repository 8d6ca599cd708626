/*
 * Shows a boss panel with an HP bar, a localized description and a buff percentage read from the
 * boss's "Elite_09_Buff" status. SetMonster stores the monster, sets the description and calls
 * UpdateUI. UpdateUI refreshes the HP bar and then the buff text from the monster's current
 * statuses. Every method except Show, Hide and SetHP reads the stored monster, so SetMonster must
 * run first. Show plays the entry transition and then loops idle.
 */
using Utility.GameSystem.LocalizationSystem;
using FairyGUI;
using UnityEngine;
using Pelrero;
using Pelrero.MonsterSystem;
using Utility.GameSystem.StatusSystem;
using System.Linq;


namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_09 : GButton, IBossHPUI
    {
        public Controller m_button;
        public UI_C_Elite_09_BJ m_BJ;
        public UI_C_Elite_09_Show m_C_Background;
        public UI_C_Elite_09_L m_Elite_L;
        public UI_C_Elite_09_L m_Elite_R;
        public UI_C_Elite_09_HP m_HP;
        public UI_C_BossHp_Elite_09_Des m_C_Des;
        public GGraph m_IMG_Touch;
        public Transition m_Idle;
        public Transition m_Show;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhnxrvl7";

        private Monster m_monster;

        public static UI_C_BossHp_Elite_09 CreateInstance()
        {
            return (UI_C_BossHp_Elite_09)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_09");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_button = GetControllerAt(0);
            m_BJ = (UI_C_Elite_09_BJ)GetChildAt(0);
            m_C_Background = (UI_C_Elite_09_Show)GetChildAt(1);
            m_Elite_L = (UI_C_Elite_09_L)GetChildAt(2);
            m_Elite_R = (UI_C_Elite_09_L)GetChildAt(3);
            m_HP = (UI_C_Elite_09_HP)GetChildAt(4);
            m_C_Des = (UI_C_BossHp_Elite_09_Des)GetChildAt(5);
            m_IMG_Touch = (GGraph)GetChildAt(6);
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
        }

        public void Hide()
        {
            visible = false;
        }

        public void SetHP(double hp, double hpMax)
        {
            // The nested bar takes the raw HP and max; the bar component handles the display.
            m_HP.m_BossHp.value = hp;
            m_HP.m_BossHp.max = hpMax;
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();
            UpdateUI();
        }

        public void SetDescription()
        {
            TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
            m_C_Des.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void Show()
        {
            visible = true;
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
            SetBuffLevel(this.GetBuffLevel());            
        }

        private void SetBuffLevel(int level)
        {
            // The level is shown directly as a percentage, so 15 displays as "15%".
            m_HP.m_HP_04.m_Text_Buff_Num.text = $"{level}%";
        }

        private int GetBuffLevel()
        {
            // Takes the first status in the "Elite_09_Buff" group; FirstOrDefault returns null
            // when the group is empty.
            BaseStatus found = this.m_monster.StatusGroup.statuses.GroupByKey["Elite_09_Buff"].FirstOrDefault();
            if (found != null)
            {
                // Value_0 is truncated toward zero, so 12.8 becomes 12.
                return (int)found.Value_0;
            }
            // With no buff status the label reads "0%".
            return 0;
        }
    }
}
