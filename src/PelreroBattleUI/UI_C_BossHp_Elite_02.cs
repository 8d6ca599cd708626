/*
 * Drives one elite boss's HP display. SetMonster stores the monster and its starting max HP, then
 * fills in the localized description. UpdateUI, or SetHP directly, writes the current HP into the
 * bar, a percentage label, a localized number and the scale of the slime image. Show plays the
 * intro transition and then chains into an idle loop. SetMonster must run before SetHP or
 * UpdateUI, because both read the stored monster and starting max.
 */
namespace PelreroBattleUI {
	public class UI_C_BossHp_Elite_02 : FairyGUI.GButton, IBossHPUI {
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_Size;
		public FairyGUI.GImage m_n31;
		public UI_Slime_Boss m_Slime_Boss;
		public UI_Bar_Elite_02_Hp m_Bar_Hp;
		public UI_C_Elite_02_Slimes_1 m_Slime_01;
		public UI_C_Elite_02_Slimes_2 m_Slime_02;
		public UI_C_Boss_Hp_T_X m_C_HpValue;
		public UI_C_BossHp_Elite_02_Des m_C_Des;
		public FairyGUI.GGraph m_IMG_Touch;
		public FairyGUI.GImage m_n41;
		public FairyGUI.GTextField m_Text_BossHp;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhle4086";

		public static UI_C_BossHp_Elite_02 CreateInstance() {
			return (UI_C_BossHp_Elite_02)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_02");
		}

		/// <summary>
		/// Children and transitions are bound by index, so these casts must follow the component's
		/// layout in the package, or a cast fails.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Size = (FairyGUI.GGraph)GetChildAt(0);
			m_n31 = (FairyGUI.GImage)GetChildAt(1);
			m_Slime_Boss = (UI_Slime_Boss)GetChildAt(2);
			m_Bar_Hp = (UI_Bar_Elite_02_Hp)GetChildAt(3);
			m_Slime_01 = (UI_C_Elite_02_Slimes_1)GetChildAt(4);
			m_Slime_02 = (UI_C_Elite_02_Slimes_2)GetChildAt(5);
			m_C_HpValue = (UI_C_Boss_Hp_T_X)GetChildAt(6);
			m_C_Des = (UI_C_BossHp_Elite_02_Des)GetChildAt(7);
			m_IMG_Touch = (FairyGUI.GGraph)GetChildAt(8);
			m_n41 = (FairyGUI.GImage)GetChildAt(9);
			m_Text_BossHp = (FairyGUI.GTextField)GetChildAt(10);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
		}
		private Pelrero.MonsterSystem.Monster m_monster;
		/// <summary>
		/// Set once in SetMonster. The percentage label and the slime size are measured against
		/// this value, not against the current max passed to SetHP.
		/// </summary>
		private double m_originHpMax;
		public void Hide() {
			visible = false;
		}

		public void SetHP(double hp, double hpMax) {
			m_Bar_Hp.value = hp;
			m_Bar_Hp.max = hpMax;

			// Example: hp 750 with a starting max of 1000 shows "75%". HP above the starting max
			// shows more than 100%.
			m_C_HpValue.m_n37.m_n37.m_n37.m_Text_HpFactor.text = $"{hp / m_originHpMax * 100:0}%";

			m_Text_BossHp.text = Pelrero.DoubleToString.DoubleToLocalization(hp);
			SetSize(hp / m_originHpMax);
		}

		public void SetDescription() {
			Pelrero.TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
			m_C_Des.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText(
				"Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Pelrero.MonsterSystem.Monster monster) {
			m_monster = monster;
			m_originHpMax = m_monster.HP_Max;
			SetDescription();
		}

		public void Show() {
			visible = true;
			m_Show.Play(Idle);
		}

		/// <summary>
		/// Passes itself as the completion callback, so the idle transition starts again each time
		/// it ends.
		/// </summary>
		void Idle() {
			m_Idle.Play(Idle);
		}

		public void UpdateUI() {
			SetHP(m_monster.HP, m_monster.HP_Max);
		}

		/// <summary>
		/// Maps HP relative to the starting max to a uniform scale. Examples: ratio 0.5 gives
		/// 0.265, ratio 1 gives 0.33, ratio 1.5 gives 0.66, and about 2.02 or above is capped at 1.
		/// A ratio of zero or below, or NaN, fails both tests and keeps 0.33.
		/// </summary>
		public void SetSize(double ratio) {
			double scale = 0.33;
			if (ratio > 1) {
				scale = System.Math.Min(1, 0.66 * ratio - 0.33);
			} else if (ratio > 0) {
				scale = 0.13 * ratio + 0.2;
			}
			m_Slime_Boss.m_n8.scale = new UnityEngine.Vector2((float)scale, (float)scale);
		}
	}
}
