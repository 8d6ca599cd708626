/*
 * Shows a boss health display that splits the monster's maximum HP into 100 equal bars. SetMonster
 * must come first: it computes the HP per bar and writes that value, plus a starting bar count of
 * 100. UpdateUI then works out how many bars remain and how much HP is left in the top one. SetHP
 * uses that to fill a front and a back progress bar and to pick a page on each bar's m_HpType
 * controller. Show plays an intro that chains into a self-repeating idle.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Utility.SettingSystem;
using Pelrero.MonsterSystem;
using Pelrero;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_FinalTest : GComponent,IBossHPUI
    {
		public GGraph m_Size;
		public GImage m_n4;
		public UI_C_Boss_FinalText_B_Qiangzhu m_n72;
		public UI_C_Boss_FinalText_B_Caibao_00 m_n21;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_0 m_n71;
		public UI_C_Boss_Hp_FinalText_Jindiao m_n2;
		public UI_C_Boss_Hp_FinalText_XueChao m_C_BossHp;
		public UI_C_BossHp_FinalText_A_Mubu m_n0;
		public GTextField m_Text_Boss_Des;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhfx41b21h";

		private Monster m_Monster;
		private double m_HpEveryBar;
		private int hpAmount;
		private double hpValue;

		public static UI_C_BossHp_FinalTest CreateInstance()
		{
			return (UI_C_BossHp_FinalTest)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_FinalTest");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Size = (GGraph)GetChildAt(0);
			m_n4 = (GImage)GetChildAt(1);
			m_n72 = (UI_C_Boss_FinalText_B_Qiangzhu)GetChildAt(2);
			m_n21 = (UI_C_Boss_FinalText_B_Caibao_00)GetChildAt(3);
			m_n71 = (UI_C_Boss_Hp_FinalText_B_Dengdai_0)GetChildAt(4);
			m_n2 = (UI_C_Boss_Hp_FinalText_Jindiao)GetChildAt(5);
			m_C_BossHp = (UI_C_Boss_Hp_FinalText_XueChao)GetChildAt(6);
			m_n0 = (UI_C_BossHp_FinalText_A_Mubu)GetChildAt(7);
			m_Text_Boss_Des = (GTextField)GetChildAt(8);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}

		public void Show()
        { 
           visible = true;
           this.m_Show.Play(Idle);
        }
		public void Idle()
        {
            this.m_Idle.Play(Idle);
        }
        public void Hide()
        {
            visible = false;
        }
		public void UpdateUI()
		{
			// Example: HP_Max 10000 gives 100 HP per bar. At HP 2550, hpAmount is ceil(25.5) = 26
			// and hpValue is 2550 - 25 * 100 = 50, so the front bar shows 50 of 100.
			hpAmount= (int)Math.Ceiling(m_Monster.HP / m_HpEveryBar);

			hpValue = (int)(m_Monster.HP - (hpAmount- 1) * m_HpEveryBar);

			SetHP(hpValue, m_HpEveryBar);
			this.m_C_BossHp.m_C_HpNumber.m_Text_HpLine.SetVar("num", hpAmount.ToString()).FlushVars();
		}
		public void SetMonster(Monster monster)
		{
			m_Monster = monster;
			m_HpEveryBar = m_Monster.HP_Max / 100.0f;
			HP_Init();
		}
		/// <summary>
		/// Reads hpAmount, so it relies on UpdateUI having set that field first.
		/// </summary>
		public void SetHP(double hp,double hpMax)
		{
			// The back bar is drawn full while more than one bar remains, so it shows beneath the
			// draining front bar. On the last bar it is empty.
			this.m_C_BossHp.m_Bar_BossHp_1.value   = hpAmount > 1 ? hpMax : 0;
			this.m_C_BossHp.m_Bar_BossHp_1.max     = hpMax;

            this.m_C_BossHp.m_Bar_BossHp_0.value   = hp;
			this.m_C_BossHp.m_Bar_BossHp_0.max     = hpMax;

			// The front bar takes page hpAmount mod 10 and the back bar takes the page before it,
			// with page 0 wrapping to 9. For example, 26 bars gives pages 6 and 5, and 30 bars
			// gives pages 0 and 9.
			int index1 = hpAmount % 10;
			int index2 = (index1 - 1) < 0 ? 9 : (index1 - 1);
			this.m_C_BossHp.m_Bar_BossHp_1.m_HpType.SetSelectedIndex(index2);
			this.m_C_BossHp.m_Bar_BossHp_0.m_HpType.SetSelectedIndex(index1);

		}
		private void HP_Init()
        {
            this.m_C_BossHp.m_C_HpValue.m_Text_PreHp.text =m_HpEveryBar.ToString("0");
			
			this.m_C_BossHp.m_C_HpNumber.m_Text_HpLine.SetVar("num", "100").FlushVars();
		}
        public void SetDescription()
        {
        }
    }
}
