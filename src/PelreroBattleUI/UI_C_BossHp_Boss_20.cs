/*
 * Shows a boss's health as a numeric bar plus a strip of 30 stars, with a localized description
 * and the boss's live summons split across a left and a right list. SetMonster subscribes to the
 * boss's OnSummon event and collects the star objects. Each new summon gets a pooled list item and
 * a death subscription. On death, the item goes back to its pool and both the subscription and the
 * map entry are dropped. UpdateUI refreshes the boss bar and every tracked summon item.
 */
using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PelreroBattleUI;
using Utility.GameSystem.EffectSystem;
using DamageHandler = Utility.GameSystem.EffectSystem.DamageHandler;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_20 : GButton,IBossHPUI
    {
        public Controller m_button;
        public GImage m_n14;
        public GImage m_n18;
        public GImage m_n19;
        public GImage m_n20;
        public GImage m_n21;
        public GList m_List_SummonItem_Left;
        public GList m_List_SummonItem_Right;
        public UI_C_Boss_20_Show m_Show_Boss;
        public UI_Bar_BossHp m_Bar_BossHp;
        public UI_C_Boss_20_HpLine m_C_HPLine;
        public UI_C_Boss_20_Ring m_n10;
        public UI_C_BossHp_Boss_20_Des m_C_Des;
        public GGraph m_Img_Touch;
        public Transition m_Show;
        public Transition m_Idle;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhg6p594";

        public static UI_C_BossHp_Boss_20 CreateInstance()
        {
            return (UI_C_BossHp_Boss_20)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_20");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_n14 = (GImage)GetChildAt(0);
            m_n18 = (GImage)GetChildAt(1);
            m_n19 = (GImage)GetChildAt(2);
            m_n20 = (GImage)GetChildAt(3);
            m_n21 = (GImage)GetChildAt(4);
            m_List_SummonItem_Left = (GList)GetChildAt(5);
            m_List_SummonItem_Right = (GList)GetChildAt(6);
            m_Show_Boss = (UI_C_Boss_20_Show)GetChildAt(7);
            m_Bar_BossHp = (UI_Bar_BossHp)GetChildAt(8);
            m_C_HPLine = (UI_C_Boss_20_HpLine)GetChildAt(9);
            m_n10 = (UI_C_Boss_20_Ring)GetChildAt(10);
            m_C_Des = (UI_C_BossHp_Boss_20_Des)GetChildAt(11);
            m_Img_Touch = (GGraph)GetChildAt(12);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
        }

        private Monster m_monster;
        /// <summary>
        /// One summon-to-item map per side; their counts decide where the next summon goes, and the
        /// death handlers use them to find the item to pool.
        /// </summary>
        private readonly Dictionary<Monster, UI_C_Boss_20_SummonItem_left> m_leftSummonDict = new Dictionary<Monster, UI_C_Boss_20_SummonItem_left>();
        private readonly Dictionary<Monster, UI_C_Boss_20_SummonItem_right> m_rightSummonDict = new Dictionary<Monster, UI_C_Boss_20_SummonItem_right>();
        private bool isIdle;

        /// <summary>
        /// The 30 star objects from m_C_HPLine in child order; SetHP hides stars from the front as
        /// health falls. Hide empties this list, so SetMonster must run again before the stars
        /// respond.
        /// </summary>
        private List<GObject> hpStars = new List<GObject>(); // 存储星星对象


        public void Hide()
        {
            this.visible = false;
            hpStars.Clear(); // 清空星星对象
        }

        /// <summary>
        /// The "0" format rounds both numbers to whole values. The number of hidden stars is
        /// (int)((1 - hp/hpMax) * 30), counted from index 0. For example, 500/1000 hides stars 0 to
        /// 14 and shows 15 to 29; full health shows all of them and zero health hides all.
        /// </summary>
        public void SetHP(double hp,double hpMax)
        {
            m_Bar_BossHp.m_title.text = $"{hp:0}/{hpMax:0}";
            float percent = (float)(hp / hpMax);

            int totalStars = 30;
            int currentStars = (int)((1f - percent) * totalStars);

            for (int i = 0; i < hpStars.Count; i++)
            {
                hpStars[i].visible = i >= currentStars; // 仅显示当前血量对应的星星
            }
        }

        public void SetDescription()
        {
            Pelrero.TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
            m_C_Des.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;

            if (monster != null)
            {
                SetDescription();
                monster.OnSummon += OnBossSummon;
            }

            // Children 3 to 32 of m_C_HPLine, thirty in all, matching totalStars in SetHP; this
            // loop runs even when monster is null.
            for (int i = 3; i < 33; i++)
            {
                var star = m_C_HPLine.GetChildAt(i);
                hpStars.Add(star); // 添加到星星列表
            }
        }

        public void Show()
        {
            this.visible = true;
            m_Show.Play(Idle);
        }

        public void Idle()
        {
            isIdle = true;
            m_Idle.Play(Idle);
        }

        public void UpdateUI()
        {
            SetHP(m_monster.HP,m_monster.HP_Max);
            foreach (var ui in m_leftSummonDict.Values)
            {
                ui.UpdateUI();
            }
            foreach (var ui in m_rightSummonDict.Values)
            {
                ui.UpdateUI();
            }
        }

        /// <summary>
        /// Ties go left, so from equal counts the summons alternate left, right, left.
        /// Dictionary.Add throws if the same monster is added twice to one side.
        /// </summary>
        private void AddSummon(Monster monster)
        {
            UI_C_Boss_20_SummonItem_left ui;
            if (m_leftSummonDict.Count <= m_rightSummonDict.Count)
            {
                ui = (UI_C_Boss_20_SummonItem_left)m_List_SummonItem_Left.AddItemFromPool(UI_C_Boss_20_SummonItem_left.URL);
                ui.SetMonster(monster);
                m_leftSummonDict.Add(monster, ui);
                monster.OnDeath += OnLeftListSummonDeath;
            }
            else
            {
                var ui2 = (UI_C_Boss_20_SummonItem_right)m_List_SummonItem_Right.AddItemFromPool(UI_C_Boss_20_SummonItem_right.URL);
                ui2.SetMonster(monster);
                m_rightSummonDict.Add(monster, ui2);
                monster.OnDeath += OnRightListSummonDeath;
            }
        }

        private void OnBossSummon(Monster boss, Monster summon)
        {
            AddSummon(summon);
        }

        /// <summary>
        /// The item is returned to the pool before the map entry is removed, because the entry is
        /// what locates it; the indexer throws if the monster is not tracked on the left.
        /// </summary>
        private void OnLeftListSummonDeath(Monster monster, Monster.DeathTypes deathType)
        {
            m_List_SummonItem_Left.RemoveChildToPool(m_leftSummonDict[monster]);
            m_leftSummonDict.Remove(monster);
            monster.OnDeath -= OnLeftListSummonDeath;
        }

        /// <summary>
        /// Mirrors the left handler for the right list and map.
        /// </summary>
        private void OnRightListSummonDeath(Monster monster, Monster.DeathTypes deathType)
        {
            m_List_SummonItem_Right.RemoveChildToPool(m_rightSummonDict[monster]);
            m_rightSummonDict.Remove(monster);
            monster.OnDeath -= OnRightListSummonDeath;
        }
    }
}
