/*
 * Shows a boss's health on a progress bar, and the layer count of its "Boss_21_Buff" status as
 * text and as a 25-by-3 grid of shields, with a localized description. SetMonster stores the boss
 * and runs UpdateUI, which reads health and the buff layer from the monster each time. Show plays
 * the entry transition up to its "PlayIdle" label, then switches to the looping idle transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using Utility.GameSystem.StatusSystem;
using PelreroBattleUI;
using Monster = Pelrero.MonsterSystem.Monster;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_21 : GButton,IBossHPUI
    {
        public Controller m_button;
        public UI_C_BossHp_Boss_21_BossShow m_C_Boss_21;
        public UI_C_BossHp_Boss_21_Des m_C_Des;
        public Transition m_Idle_Item;
        public Transition m_Show;
        public Transition m_Idle;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhnxrvvv";

        public static UI_C_BossHp_Boss_21 CreateInstance()
        {
            return (UI_C_BossHp_Boss_21)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_21");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_C_Boss_21 = (UI_C_BossHp_Boss_21_BossShow)GetChildAt(0);
            m_C_Des = (UI_C_BossHp_Boss_21_Des)GetChildAt(1);
            m_Idle_Item = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_Idle = GetTransitionAt(2);
            m_UpToOver = GetTransitionAt(3);
            m_OverToUp = GetTransitionAt(4);
        }

        private Monster m_monster;
        private bool isIdle;

        public void Hide()
        {
            this.visible = false;
        }

        public void SetHP(double hp,double hpMax)
        {
            // The text rounds both values to whole numbers; the progress bar gets the raw values.
            m_C_Boss_21.m_D_HP_D.m_D_HP_D.m_Text_HP.text = $"{hp:0}/{hpMax:0}";
            m_C_Boss_21.m_D_HP_D.m_D_HP_D.m_D_HP_T.value = hp;
            m_C_Boss_21.m_D_HP_D.m_D_HP_D.m_D_HP_T.max = hpMax;
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();
            UpdateUI();
        }

        public void SetDescription()
        {
            Pelrero.TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
            m_C_Des.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void Show()
        {
            this.visible = true;
            // The hook fires when playback reaches the "PlayIdle" label. It stops m_Show there and
            // starts the idle loop instead of letting the entry transition run to its end.
            m_Show.SetHook("PlayIdle", () =>
            {
                m_Show.Stop();
                Idle();
                return;
            });
            
            m_Show.Play();
        }

        public void Idle()
        {
            isIdle = true;
            m_Idle.Play(Idle);
        }

        public void UpdateUI()
        {
            SetHP(m_monster.HP,m_monster.HP_Max);
            SetBuffLevel(GetBuffLayer());
        }

        /// <summary>
        /// Levels 1 to 75 map to one shield: index = level - 1, row = index / 3, and index % 3
        /// picks the list (0 is m_List_Shield_2, 1 is m_List_Shield_0, 2 is m_List_Shield_1). For
        /// example, level 7 gives index 6, row 2, remainder 0, which is child 2 of m_List_Shield_2.
        /// Only that shield is set to type 1 and none are reset, so shields set by earlier calls
        /// stay set. Levels of 0 or above 75 change only the text.
        /// </summary>
        private void SetBuffLevel(double level)
        {
            this.m_C_Boss_21.m_n75.m_n75.m_Text_BuffLevel.text=$"x{level:0}";
            if (level <= 75 && level > 0)
            {
                int row = ((int)level - 1) / 3;
                switch (((int)level-1) % 3)
                {
                    case 0:
                        ((UI_C_BossHp_Boss_21_Shield)this.m_C_Boss_21.m_List_Shield_0.m_List_Shield_2.GetChildAt(row)).m_Type.selectedIndex=1;
                        break;
                    case 1:
                        ((UI_C_BossHp_Boss_21_Shield)this.m_C_Boss_21.m_List_Shield_0.m_List_Shield_0.GetChildAt(row)).m_Type.selectedIndex=1;
                        break;
                    case 2:
                        ((UI_C_BossHp_Boss_21_Shield)this.m_C_Boss_21.m_List_Shield_0.m_List_Shield_1.GetChildAt(row)).m_Type.selectedIndex=1;
                        break;
                }
            }
        }

        /// <summary>
        /// Casts the status group to C_BaseStatusGroup, takes the first status grouped under
        /// "Boss_21_Buff" and returns its Layer, or 0 when there is none.
        /// </summary>
        private double GetBuffLayer()
        {
            var buff = ((C_BaseStatusGroup)m_monster.StatusGroup).statuses.GroupByKey["Boss_21_Buff"].FirstOrDefault((BaseStatus)null);

            if (buff != null)
            {
                return buff.Layer;
            }

            return 0;
        }
    }
}
