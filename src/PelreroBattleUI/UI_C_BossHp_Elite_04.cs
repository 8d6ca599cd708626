/*
 * Shows HP for a multi-part elite boss: the main monster plus up to three summoned parts, body 1,
 * body 2 and a tail, each with its own bar. SetMonster stores the monster, sets the localized
 * description and refreshes the display right away. Each UpdateUI looks up any summons not yet
 * cached and then writes HP into all four bars. A part that has not been found yet shows 0 of 1.
 * Show plays the intro transition once, with no idle loop chained after it.
 */
using Pelrero.MonsterSystem;

namespace PelreroBattleUI {
	public class UI_C_BossHp_Elite_04 : FairyGUI.GButton, IBossHPUI {
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_Size;
		public UI_C_Elite_04_BackGround m_n20;
		public FairyGUI.GImage m_n25;
		public FairyGUI.GImage m_n44;
		public FairyGUI.GImage m_n45;
		public UI_C_Elite_04_BackGround_2 m_n43;
		public FairyGUI.GImage m_n46;
		public FairyGUI.GImage m_n47;
		public UI_C_Elite_04_Pole_Rear m_n6;
		public UI_C_Elite_04_Show m_n0;
		public UI_C_Bar_Hp_Component_1 m_C_HP_Body_1;
		public UI_C_Bar_Hp_Component_2 m_C_HP;
		public UI_C_Bar_Hp_Component_1 m_C_HP_Body_2;
		public UI_C_Bar_Hp_Component_1 m_C_HP_Tail;
		public FairyGUI.GImage m_n5;
		public FairyGUI.GImage m_n48;
		public UI_C_Elite_04_Track m_n28;
		public UI_C_Elite_04_Pole_Front m_n7;
		public FairyGUI.GImage m_n49;
		public UI_C_Elite_04_ShowGround m_n31;
		public UI_C_BossHp_Elite_04_Des m_C_Des;
		public FairyGUI.GGraph m_Img_Touch;
		public FairyGUI.Transition m_Move;
		public FairyGUI.Transition m_Start;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhq319d8";
		private Pelrero.MonsterSystem.Monster m_monster;
		/// <summary>
		/// Summons are cached here by UpdateBody. Once a summon is found it is kept, even in later
		/// updates, and never looked up again.
		/// </summary>
		private Monster m_body1, m_body2, m_tail;
		public static UI_C_BossHp_Elite_04 CreateInstance() {
			return (UI_C_BossHp_Elite_04)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_04");
		}

		/// <summary>
		/// Binds 22 children and 5 transitions by index. Each position must match the package
		/// layout.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Size = (FairyGUI.GGraph)GetChildAt(0);
			m_n20 = (UI_C_Elite_04_BackGround)GetChildAt(1);
			m_n25 = (FairyGUI.GImage)GetChildAt(2);
			m_n44 = (FairyGUI.GImage)GetChildAt(3);
			m_n45 = (FairyGUI.GImage)GetChildAt(4);
			m_n43 = (UI_C_Elite_04_BackGround_2)GetChildAt(5);
			m_n46 = (FairyGUI.GImage)GetChildAt(6);
			m_n47 = (FairyGUI.GImage)GetChildAt(7);
			m_n6 = (UI_C_Elite_04_Pole_Rear)GetChildAt(8);
			m_n0 = (UI_C_Elite_04_Show)GetChildAt(9);
			m_C_HP_Body_1 = (UI_C_Bar_Hp_Component_1)GetChildAt(10);
			m_C_HP = (UI_C_Bar_Hp_Component_2)GetChildAt(11);
			m_C_HP_Body_2 = (UI_C_Bar_Hp_Component_1)GetChildAt(12);
			m_C_HP_Tail = (UI_C_Bar_Hp_Component_1)GetChildAt(13);
			m_n5 = (FairyGUI.GImage)GetChildAt(14);
			m_n48 = (FairyGUI.GImage)GetChildAt(15);
			m_n28 = (UI_C_Elite_04_Track)GetChildAt(16);
			m_n7 = (UI_C_Elite_04_Pole_Front)GetChildAt(17);
			m_n49 = (FairyGUI.GImage)GetChildAt(18);
			m_n31 = (UI_C_Elite_04_ShowGround)GetChildAt(19);
			m_C_Des = (UI_C_BossHp_Elite_04_Des)GetChildAt(20);
			m_Img_Touch = (FairyGUI.GGraph)GetChildAt(21);
			m_Move = GetTransitionAt(0);
			m_Start = GetTransitionAt(1);
			m_Show = GetTransitionAt(2);
			m_UpToOver = GetTransitionAt(3);
			m_OverToUp = GetTransitionAt(4);
		}

		public void Hide() {
			visible = false;
		}

		/// <summary>
		/// Fills the main bar's value and max, and shows the HP as a localized number in the bar's
		/// title.
		/// </summary>
		public void SetHP(double hp, double hpMax) {
			var bar_main = m_C_HP.m_Bar_HP;
			bar_main.value = hp;
			bar_main.max = hpMax;

			bar_main.m_title.text = Pelrero.DoubleToString.DoubleToLocalization(hp);
		}

		public void SetDescription() {
			Pelrero.TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
			m_C_Des.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText(
				"Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Pelrero.MonsterSystem.Monster monster) {
			m_monster = monster;
			SetDescription();
			// Calls UpdateUI right after the monster is stored, so the bars show real values as
			// soon as the monster is assigned. Calling it before m_monster is set would
			// dereference null.
			UpdateUI();
		}

		public void Show() {
			visible = true;
			m_Show.Play();
		}

		public void UpdateUI() {
			// Runs first so that summons spawned since the last update are picked up before the
			// bars are filled.
			UpdateBody();
			SetHP(m_monster.HP, m_monster.HP_Max);
			// A missing part falls back to value 0 and max 1. This gives an empty bar without a
			// zero max.
			SetBody1HP(m_body1?.HP ?? 0, m_body1?.HP_Max ?? 1);
			SetBody2HP(m_body2?.HP ?? 0, m_body2?.HP_Max ?? 1);
			SetTailHP(m_tail?.HP ?? 0, m_tail?.HP_Max ?? 1);
		}

		/// <summary>
		/// Looks up summons by fixed slot: 0 for body 1, 1 for body 2, 2 for the tail. Only slots
		/// still null are queried, so a part that appears late is picked up on a later update.
		/// </summary>
		private void UpdateBody() {
			if (m_body1 == null) {
				m_body1 = m_monster.Summon_GetSummonedByIndex(0);
			}
			if (m_body2 == null) {
				m_body2 = m_monster.Summon_GetSummonedByIndex(1);
			} if (m_tail == null) {
				m_tail = m_monster.Summon_GetSummonedByIndex(2);
			}
		}

		/// <summary>
		/// The three part setters share one pattern. Each sets value, then max, then the localized
		/// HP title on its own bar component.
		/// </summary>
		private void SetBody1HP(double hp, double hpMax) {
			var bar = m_C_HP_Body_1.m_Bar_HP;
			bar.value = hp;
			bar.max = hpMax;

			bar.m_title.text = Pelrero.DoubleToString.DoubleToLocalization(hp);
		}

		private void SetBody2HP(double hp, double hpMax) {
			var bar = m_C_HP_Body_2.m_Bar_HP;
			bar.value = hp;
			bar.max = hpMax;

			bar.m_title.text = Pelrero.DoubleToString.DoubleToLocalization(hp);
		}

		private void SetTailHP(double hp, double hpMax) {
			var bar = m_C_HP_Tail.m_Bar_HP;
			bar.value = hp;
			bar.max = hpMax;

			bar.m_title.text = Pelrero.DoubleToString.DoubleToLocalization(hp);
		}
	}
}
