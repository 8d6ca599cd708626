/*
 * Shows one elite boss's HP as a row of segments plus a numeric label. SetMonster stores the
 * monster and writes its localized description into the HP value component, but it does not
 * refresh HP. The first HP refresh comes from UpdateUI or SetHP. SetHP turns the HP fraction into
 * a count of visible segments in a nested list. Show plays the intro and then loops the idle
 * transition.
 */
using Pelrero.MonsterSystem;

namespace PelreroBattleUI {
	public class UI_C_BossHp_Elite_03 : FairyGUI.GButton, IBossHPUI {
		public FairyGUI.Controller m_button;
		public FairyGUI.GImage m_n21;
		public UI_C_Elite_03_BJ_Y02 m_n6;
		public UI_C_Elite_03_BJ_Y01 m_n5;
		public UI_C_Elite_03_Show_0Y m_n41;
		public UI_C_Elite_03_HP_R02 m_n17;
		public UI_C_Elite_03_HP_R01 m_n16;
		public UI_C_Elite_03_HP_R00 m_n2;
		public UI_C_Elite_03_HP m_C_HpBar;
		public UI_C_Elite_03_BJ_Y00 m_n33;
		public UI_C_Elite_03_BJ_A00 m_n36;
		public UI_C_Elite_03_BJ_A01 m_n37;
		public UI_C_Elite_03_BJ_A02 m_n38;
		public FairyGUI.GGraph m_Img_Touch;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhwgeyyh";

		public static UI_C_BossHp_Elite_03 CreateInstance() {
			return (UI_C_BossHp_Elite_03)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_03");
		}

		/// <summary>
		/// Index-based binding: these casts must follow the child and transition order of the
		/// package component.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n21 = (FairyGUI.GImage)GetChildAt(0);
			m_n6 = (UI_C_Elite_03_BJ_Y02)GetChildAt(1);
			m_n5 = (UI_C_Elite_03_BJ_Y01)GetChildAt(2);
			m_n41 = (UI_C_Elite_03_Show_0Y)GetChildAt(3);
			m_n17 = (UI_C_Elite_03_HP_R02)GetChildAt(4);
			m_n16 = (UI_C_Elite_03_HP_R01)GetChildAt(5);
			m_n2 = (UI_C_Elite_03_HP_R00)GetChildAt(6);
			m_C_HpBar = (UI_C_Elite_03_HP)GetChildAt(7);
			m_n33 = (UI_C_Elite_03_BJ_Y00)GetChildAt(8);
			m_n36 = (UI_C_Elite_03_BJ_A00)GetChildAt(9);
			m_n37 = (UI_C_Elite_03_BJ_A01)GetChildAt(10);
			m_n38 = (UI_C_Elite_03_BJ_A02)GetChildAt(11);
			m_Img_Touch = (FairyGUI.GGraph)GetChildAt(12);
			m_Idle = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
		}

		/// <summary>
		/// The segment count is read live from the nested list each time, so it follows any
		/// children added to or removed from that list.
		/// </summary>
		private int TotalCount {
			get {
				return m_C_HpBar.m_C_HpBar.m_C_Hpbar.m_n24.m_C_HpList.numChildren;
			}
		}
		private Pelrero.MonsterSystem.Monster m_monster;

		public void Hide() {
			visible = false;
		}

		public void SetHP(double hp, double hpMax) {
			// Formats HP as a rounded whole number without the localized formatting the other boss
			// displays use.
			m_C_HpBar.m_C_HpValue.m_Text_Hp.text = $"{hp:0}";

			// Truncates toward zero. Example: 10 segments with hp 55 of 100 gives 5.5, so hpcount
			// is 5, and indexes 0 through 5, six segments, stay visible.
			long hpcount = (long)(TotalCount * hp / hpMax);
			for (int i = 0; i < TotalCount; i++) {
				// Uses <= rather than <, so index 0 stays visible even when hp is 0.
				m_C_HpBar.m_C_HpBar.m_C_Hpbar.m_n24.m_C_HpList.GetChildAt(i).visible = i <= hpcount;
			}
		}

		public void SetDescription() {
			Pelrero.TextFieldFontSetter.SetFont(m_C_HpBar.m_C_HpValue.m_Text_Des);
			m_C_HpBar.m_C_HpValue.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Monster monster) {
			m_monster = monster;
			SetDescription();
		}

		public void Show() {
			visible = true;
			m_Show.Play(Idle);
		}

		/// <summary>
		/// Re-plays itself on completion, which keeps the idle transition looping after Show.
		/// </summary>
		public void Idle() {
			m_Idle.Play(Idle);
		}

		public void UpdateUI() {
			SetHP(m_monster.HP, m_monster.HP_Max);
		}
	}
}
