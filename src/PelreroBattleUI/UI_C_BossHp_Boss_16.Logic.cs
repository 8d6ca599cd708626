/*
 * Drives the HP panel for a boss that splits, showing HP per alive monster and ignoring SetHP.
 * Show subscribes to the battle's schizogenesis event, and its handler only raises a flag. The
 * next UpdateUI consumes that flag and moves the m_State controller, first to page 1 and then to
 * page 2. Each UpdateUI also copies the alive monsters' HP into fixed bar slots and shows one
 * background icon per alive monster beyond four.
 */
using FairyGUI;
using UnityEngine;
using System.Collections.Generic;

using Pelrero;
using Pelrero.MonsterSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public partial class UI_C_BossHp_Boss_16 : IBossHPUI
    {
        /// <summary>
        /// Main.Battle is read on every access, so the handlers attach to whatever battle is
        /// current at call time.
        /// </summary>
        private Battle Battle => Main.Battle;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // The lists m_n46 to m_n49 are bound during base construction, so the icons can only
            // be collected after it.
            InitSlimeMinions();
        }

        public void Hide()
        {
            visible = false;

            // This undoes the subscription made in Show, so a hidden panel no longer raises the
            // split flag.
            Battle.onSchizogenesis -= OnSchizogenesis;
        }

        public void SetDescription()
        {
            TextFieldFontSetter.SetFont(m_C_Boss_16_Jixielan_R.m_n03.m_Text_Des);
            // Reads m_monster.Setting.Key, so SetMonster must come first. SetMonster in this class
            // does not call this method itself.
            m_C_Boss_16_Jixielan_R.m_n03.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        /// <summary>
        /// HP comes from the alive monsters in UpdateUI instead.
        /// </summary>
        public void SetHP(double hp, double hpMax)
        {
            // do nothing.
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
        }

        public void Show()
        {
            // Removing the handler before adding it keeps a single subscription when Show runs
            // more than once.
            Battle.onSchizogenesis -= OnSchizogenesis;
            Battle.onSchizogenesis += OnSchizogenesis;

            visible = true;

            m_Show.Play();
        }

        public void UpdateUI()
        {
            var aliveMonsters = Battle.MonsterLogic.AliveMonsters;
            SetSlimesHp(aliveMonsters);
            SetSlimeAmount(aliveMonsters);

            // Several split events between two UpdateUI calls set the same bool, so they count as
            // one split.
            if (m_schizogenesis)
            {
                m_schizogenesis = false;
                UpdateSchizogenesis();
            }
        }

        /// <summary>
        /// The first split completes the show transition and selects page 1. The second stops
        /// m_Idle_AB and selects page 2. Later splits only raise the counter.
        /// </summary>
        private void UpdateSchizogenesis()
        {
            ++m_schizogenesisTimes;

            if (m_schizogenesisTimes == 1)
            {
                if (m_Show.playing)
                {
                    // Stop(true, true) sets the transition to its end state and processes its
                    // callback before the page changes.
                    m_Show.Stop(true, true);
                }

                m_State.selectedIndex = 1;
            }
            else if (m_schizogenesisTimes == 2)
            {
                if (m_Idle_AB.playing)
                {
                    m_Idle_AB.Stop(true, true);
                }

                m_State.selectedIndex = 2;
            }
        }

        private void OnSchizogenesis()
        {
            m_schizogenesis = true;
        }

        /// <summary>
        /// Index 0 fills the A bar plus the first B and C bars, index 1 fills the second B and C
        /// bars, and indices 2 and 3 fill the third and fourth C bars. With 3 alive, C_03 keeps
        /// whatever it showed before, and monsters past the fourth get no bar. The "0" format
        /// prints 12.6 HP as 13.
        /// </summary>
        private void SetSlimesHp(IList<Monster> aliveMonsters)
        {
            int aliveCount = aliveMonsters.Count;

            if (aliveCount == 0)
            {
                // With no monster alive, only the A title changes, to the boss's own HP, and every
                // bar keeps its last value.
                m_C_Boss_16_XueChao.m_title_A_01.text = m_monster.HP.ToString("0");
            }

            if (aliveCount >= 1)
            {
                SetSlimeHpbar(m_C_Boss_16_XueChao.m_XueChao_A_01, aliveMonsters[0].HP, aliveMonsters[0].HP_Max);
                m_C_Boss_16_XueChao.m_title_A_01.text = aliveMonsters[0].HP.ToString("0");
                SetSlimeHpbar(m_C_Boss_16_XueChao.m_XueChao_B_00_01, aliveMonsters[0].HP, aliveMonsters[0].HP_Max);
                m_C_Boss_16_XueChao.m_title_B_00_01.text = aliveMonsters[0].HP.ToString("0");
                SetSlimeHpbar(m_C_Boss_16_XueChao.m_XueChao_C_00_01, aliveMonsters[0].HP, aliveMonsters[0].HP_Max);
                m_C_Boss_16_XueChao.m_title_C_00_01.text = aliveMonsters[0].HP.ToString("0");
            }

            if (aliveCount >= 2)
            {
                SetSlimeHpbar(m_C_Boss_16_XueChao.m_XueChao_B_01_01, aliveMonsters[1].HP, aliveMonsters[1].HP_Max);
                m_C_Boss_16_XueChao.m_title_B_01_01.text = aliveMonsters[1].HP.ToString("0");
                SetSlimeHpbar(m_C_Boss_16_XueChao.m_XueChao_C_01_01, aliveMonsters[1].HP, aliveMonsters[1].HP_Max);
                m_C_Boss_16_XueChao.m_title_C_01_01.text = aliveMonsters[1].HP.ToString("0");
            }

            if (aliveCount >= 3)
            {
                SetSlimeHpbar(m_C_Boss_16_XueChao.m_XueChao_C_02_01, aliveMonsters[2].HP, aliveMonsters[2].HP_Max);
                m_C_Boss_16_XueChao.m_title_C_02_01.text = aliveMonsters[2].HP.ToString("0");
            }

            if (aliveCount >= 4)
            {
                SetSlimeHpbar(m_C_Boss_16_XueChao.m_XueChao_C_03_01, aliveMonsters[3].HP, aliveMonsters[3].HP_Max);
                m_C_Boss_16_XueChao.m_title_C_03_01.text = aliveMonsters[3].HP.ToString("0");
            }
        }

        private void SetSlimeHpbar(UI_Bar_BossHp_Boss_16 HPbar, double HP, double HPMax)
        {
            HPbar.value = HP;
            HPbar.max = HPMax;
        }

        /// <summary>
        /// Items are collected in the order m_n46, m_n48, m_n47, m_n49, which decides which icons
        /// SetSlimeAmount shows first. Every child must be a UI_C_BossHp_Boss_16_BackGround_Item or
        /// the cast throws.
        /// </summary>
        private void InitSlimeMinions()
        {
            foreach (var item in m_n46.GetChildren())
            {
                m_SlimeMinions.Add((UI_C_BossHp_Boss_16_BackGround_Item)item);
                item.visible = false;
            }

            foreach (var item in m_n48.GetChildren())
            {
                m_SlimeMinions.Add((UI_C_BossHp_Boss_16_BackGround_Item)item);
                item.visible = false;
            }

            foreach (var item in m_n47.GetChildren())
            {
                m_SlimeMinions.Add((UI_C_BossHp_Boss_16_BackGround_Item)item);
                item.visible = false;
            }

            foreach (var item in m_n49.GetChildren())
            {
                m_SlimeMinions.Add((UI_C_BossHp_Boss_16_BackGround_Item)item);
                item.visible = false;
            }
        }

        /// <summary>
        /// Hides every icon, then shows one per monster beyond four, capped at the icon count. With
        /// 7 alive, icons 0 to 2 show, and with 4 or fewer none do.
        /// </summary>
        private void SetSlimeAmount(IList<Monster> aliveMonsters)
        {
            var aliveCount = aliveMonsters.Count;

            m_C_Boss_16_Jixielan_R.m_C_Boss_16_Jixielan_R.m_n33.m_Text_BossNumber.text = aliveCount.ToString();

            foreach (var item in m_SlimeMinions)
            {
                item.visible = false;
            }

            if (aliveCount > 4)
            {
                for (int i = 0; i < Mathf.Min(m_SlimeMinions.Count, aliveCount - 4); i++)
                {
                    m_SlimeMinions[i].visible = true;
                }
            }
        }

        private List<UI_C_BossHp_Boss_16_BackGround_Item> m_SlimeMinions = new List<UI_C_BossHp_Boss_16_BackGround_Item>();
    }
}
