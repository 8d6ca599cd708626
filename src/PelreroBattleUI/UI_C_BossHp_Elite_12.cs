/*
 * Drives an elite boss health panel with segmented HP items, a localized description and a
 * countdown text. SetMonster stores the monster, fills the description, subscribes once to the
 * battle start event, then calls UpdateUI. UpdateUI sets HP and, while a battle is running,
 * refreshes the countdown and the speed of the start transition. When the battle starts, the start
 * transition plays and the handler removes itself. Show plays the intro, and from its ShowOver
 * label it hands off to a looping idle transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using Utility.GameSystem.LocalizationSystem;
using UnityEngine;
using Utility;
using Pelrero;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;
using Pelrero.TurretSystem;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_12 : GButton, IBossHPUI
	{
		public Controller m_button;
		public GGraph m_Img_Touch;
		public UI_C_Elite_12_BJ m_12_BJ;
		public UI_C_Elite_12_JXZ_R m_12_JXZ_L_R;
		public UI_C_Elite_12_JXZ_R m_12_JXZ_R_R;
		public UI_C_Elite_12_Show m_C_Show;
		public UI_C_Elite_12_JXZ_L m_12_JXZ_L_L;
		public UI_C_Elite_12_JXZ_L m_12_JXZ_R_L;
		public UI_C_Elite_12_JXB m_n45;
		public UI_C_Elite_12_JXB m_n131;
		public UI_C_Elite_HP m_C_Hp;
		public UI_C_Elite_12_QJ_R m_n1;
		public UI_C_Elite_12_QJ_L m_n2;
		public UI_C_Elite_12_QJ_M m_12_QJ_M;
		public Transition m_Start;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhnxrvna";

		private Monster m_monster;

		public static UI_C_BossHp_Elite_12 CreateInstance()
		{
			return (UI_C_BossHp_Elite_12)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_12");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_button = GetControllerAt(0);
			m_Img_Touch = (GGraph)GetChildAt(0);
			m_12_BJ = (UI_C_Elite_12_BJ)GetChildAt(1);
			m_12_JXZ_L_R = (UI_C_Elite_12_JXZ_R)GetChildAt(2);
			m_12_JXZ_R_R = (UI_C_Elite_12_JXZ_R)GetChildAt(3);
			m_C_Show = (UI_C_Elite_12_Show)GetChildAt(4);
			m_12_JXZ_L_L = (UI_C_Elite_12_JXZ_L)GetChildAt(5);
			m_12_JXZ_R_L = (UI_C_Elite_12_JXZ_L)GetChildAt(6);
			m_n45 = (UI_C_Elite_12_JXB)GetChildAt(7);
			m_n131 = (UI_C_Elite_12_JXB)GetChildAt(8);
			m_C_Hp = (UI_C_Elite_HP)GetChildAt(9);
			m_n1 = (UI_C_Elite_12_QJ_R)GetChildAt(10);
			m_n2 = (UI_C_Elite_12_QJ_L)GetChildAt(11);
			m_12_QJ_M = (UI_C_Elite_12_QJ_M)GetChildAt(12);
			m_Start = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
			m_Idle = GetTransitionAt(2);
			m_UpToOver = GetTransitionAt(3);
			m_OverToUp = GetTransitionAt(4);
		}

		public void Hide()
		{
			visible = false;
		}

		public void SetHP(double hp, double hpMax)
		{
			m_C_Hp.m_Text_HP.text = ((long)hp).ToString();

			float progres = (float)(hp / hpMax);
			// The count of lost segments, rounded down. With 10 items and hp 35 of 100: (1 - 0.35)
			// * 10 = 6.5, which floors to 6.
			int floor = (int)System.Math.Floor((1f - progres) * m_C_Hp.m_List_HP.numChildren);
			for (int i = 0; i < m_C_Hp.m_List_HP.numChildren; i++)
			{
				UI_C_Elite_12_Hp_Item item = (UI_C_Elite_12_Hp_Item)m_C_Hp.m_List_HP.GetChildAt(i);
				// Items below the floor play Reduce and the rest play Add; in the example, items 0
				// to 5 reduce and 6 to 9 add. Every item replays a transition on each call.
				if (i < floor)
				{
					item.m_Reduce.Play();
				}
				else
				{
					item.m_Add.Play();
				}
			}
		}

		public void SetDescription()
		{
			TextFieldFontSetter.SetFont(m_12_QJ_M.m_Text_Des);
			m_12_QJ_M.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Monster monster)
		{
			m_monster = monster;

			SetDescription();
			// Subscribed before UpdateUI; OnBattleStart unsubscribes itself, so it plays m_Start
			// once per subscription.
			Main.Battle.onStageBattleStart += OnBattleStart;

			UpdateUI();
		}

		public void Show()
		{
			visible = true;
			// Idle is hooked to the "ShowOver" label inside m_Show, so the idle loop starts at
			// that label rather than at the end of the intro.
			m_Show.SetHook("ShowOver", Idle);
			m_Show.Play();
		}

		private void Idle()
		{
			m_Idle.Play(Idle);
		}

		public void UpdateUI()
		{
			SetHP(m_monster.HP, m_monster.HP_Max);
			// The countdown is refreshed only while the battle logic reports it is in battle.
			if (Main.Battle.StageBattleLogic.inBattle)
			{
				SetTimer();
			}
		}

		private void OnBattleStart()
		{
			m_Start.Play();
			Main.Battle.onStageBattleStart -= OnBattleStart;
		}

		private void SetTimer()
		{
			// Shows 30 minus the elapsed battle time, formatted with no decimals; a BattleTime of
			// 12.4 gives 17.6, shown as "18".
			m_12_QJ_M.m_Text_Time.text = $"{30 - Main.Battle.BattleTime:0}";

			// Keeps the start transition's playback speed matched to the game's main time scale on
			// each in-battle update.
			m_Start.timeScale = Main.MainTimeScale;
		}
	}
}
