/*
 * Drives an elite boss health panel that shows HP as a row of visible segments, plus a localized
 * description and a timer animation. SetMonster stores the monster, fills the description, runs
 * UpdateUI, then subscribes to battle start. UpdateUI hides segments according to HP and matches
 * the timer transition to the main time scale. The timer transition starts when the battle starts,
 * and that handler then removes itself. Dispose also removes the handler.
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
	public class UI_C_BossHp_Elite_13 : GButton, IBossHPUI
	{
		public Controller m_button;
		public GGraph m_Size;
		public UI_C_Elite_13_BJ m_13_BJ;
		public GMovieClip m_n70;
		public UI_C_Elite_13_Show_L00 m_Show_L;
		public UI_C_Elite_13_L m_13_L;
		public UI_C_Elite_13_Show_L00 m_Show_R;
		public UI_C_Elite_13_Show m_Show;
		public UI_C_Elite_13_R m_C_Timer;
		public UI_C_BossHp_Elite_13_HP m_13_HP;
		public GMovieClip m_n71;
		public GMovieClip m_n72;
		public UI_C_BossHp_Elite_13_Des m_C_Des;
		public GGraph m_IMG_Touch;
		public Transition m_Idle;
		public Transition m_Show_2;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhnxrvql";

		private Monster m_monster;

		public static UI_C_BossHp_Elite_13 CreateInstance()
		{
			return (UI_C_BossHp_Elite_13)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_13");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_button = GetControllerAt(0);
			m_Size = (GGraph)GetChildAt(0);
			m_13_BJ = (UI_C_Elite_13_BJ)GetChildAt(1);
			m_n70 = (GMovieClip)GetChildAt(2);
			m_Show_L = (UI_C_Elite_13_Show_L00)GetChildAt(3);
			m_13_L = (UI_C_Elite_13_L)GetChildAt(4);
			m_Show_R = (UI_C_Elite_13_Show_L00)GetChildAt(5);
			m_Show = (UI_C_Elite_13_Show)GetChildAt(6);
			m_C_Timer = (UI_C_Elite_13_R)GetChildAt(7);
			m_13_HP = (UI_C_BossHp_Elite_13_HP)GetChildAt(8);
			m_n71 = (GMovieClip)GetChildAt(9);
			m_n72 = (GMovieClip)GetChildAt(10);
			m_C_Des = (UI_C_BossHp_Elite_13_Des)GetChildAt(11);
			m_IMG_Touch = (GGraph)GetChildAt(12);
			m_Idle = GetTransitionAt(0);
			m_Show_2 = GetTransitionAt(1);
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
		}

		/// <summary>
		/// Shorthand for Main.Battle; it is read on each use, so subscribe and unsubscribe both
		/// reach whatever battle is current at that moment.
		/// </summary>
		private Battle Battle
		{
			get
			{
				return Main.Battle;
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			// Removes the battle-start handler so that a later battle start does not play a
			// transition on a disposed component; removing a handler that is not subscribed does
			// nothing.
			Battle.onStageBattleStart -= OnStageBattleStart;
		}

		public void Hide()
		{
			visible = false;
		}

		public void SetHP(double hp, double hpMax)
		{
			// Integer truncation of the remaining share of the segment count. With 5 segments and
			// hp 50 of 100, this gives 250 / 100 = 2.5, which becomes 2.
			int floor = (int)(hp * m_13_HP.m_List_HP.numChildren / hpMax);
			for (int i = 0; i < m_13_HP.m_List_HP.numChildren; i++)
			{
				// Items whose index is at most the floor stay visible, so the example shows items
				// 0 to 2. At full HP all items show, and even at 0 HP item 0 remains visible.
				m_13_HP.m_List_HP.GetChildAt(i).visible = i <= floor;
			}
		}

		public void SetDescription()
		{
			TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
			m_C_Des.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Monster monster)
		{
			m_monster = monster;

			SetDescription();
			UpdateUI();
			Battle.onStageBattleStart += OnStageBattleStart;
		}

		public void Show()
		{
			visible = true;
			// Plays the intro transition and passes Idle as its completion callback, which then
			// replays itself to loop.
			m_Show_2.Play(Idle);
		}

		private void Idle()
		{
			m_Idle.Play(Idle);
		}

		public void UpdateUI()
		{
			SetHP(m_monster.HP, m_monster.HP_Max);

			// Matches the timer transition's speed to the main time scale; the transition itself
			// is started only by OnStageBattleStart.
			m_C_Timer.m_C_Timer.m_Time.timeScale = Main.MainTimeScale;
		}

		private void OnStageBattleStart()
		{
			m_C_Timer.m_C_Timer.m_Time.Play();
			Battle.onStageBattleStart -= OnStageBattleStart;
		}
	}
}
