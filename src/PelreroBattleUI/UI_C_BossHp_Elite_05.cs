/*
 * Shows an elite boss's HP together with a shield counter. The counter comes from the value of the
 * monster's "Elite_05_Buff" status. SetMonster records that value as the starting level, sets the
 * description and refreshes the display. Each UpdateUI then fills the HP bar and sets the
 * two-digit counter. It also selects one of four shield states by comparing the current level with
 * thirds of the starting level.
 */
using System.Linq;
using Utility.GameSystem.StatusSystem;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI {
	public class UI_C_BossHp_Elite_05 : FairyGUI.GButton, IBossHPUI {
		public FairyGUI.Controller m_Shield;
		public FairyGUI.Controller m_button;
		public UI_C_Elite_05_BackGround m_BackGround;
		public UI_C_Elite_05_HP m_HP;
		public UI_C_BossHp_Elite_05_Des m_C_Des;
		public FairyGUI.GGraph m_Img_Touch;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Shield_State_0;
		public FairyGUI.Transition m_Shield_State_1;
		public FairyGUI.Transition m_Shield_State_2;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_Shield_State_3;
		public const string URL = "ui://rkteh6xhwgeyyi";

		public static UI_C_BossHp_Elite_05 CreateInstance() {
			return (UI_C_BossHp_Elite_05)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_05");
		}

		/// <summary>
		/// Two controllers and eight transitions are bound by index. m_Shield must be controller 0,
		/// because SetBuffLevel drives it.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml) {
			base.ConstructFromXML(xml);

			m_Shield = GetControllerAt(0);
			m_button = GetControllerAt(1);
			m_BackGround = (UI_C_Elite_05_BackGround)GetChildAt(0);
			m_HP = (UI_C_Elite_05_HP)GetChildAt(1);
			m_C_Des = (UI_C_BossHp_Elite_05_Des)GetChildAt(2);
			m_Img_Touch = (FairyGUI.GGraph)GetChildAt(3);
			m_Idle = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
			m_Shield_State_0 = GetTransitionAt(2);
			m_Shield_State_1 = GetTransitionAt(3);
			m_Shield_State_2 = GetTransitionAt(4);
			m_UpToOver = GetTransitionAt(5);
			m_OverToUp = GetTransitionAt(6);
			m_Shield_State_3 = GetTransitionAt(7);
		}

		private Pelrero.MonsterSystem.Monster m_monster;

		/// <summary>
		/// Captured once in SetMonster. Every later shield threshold is a fraction of this starting
		/// level.
		/// </summary>
		private int originBuffLevel;
		public void Hide() {
			visible = false;
		}

		public void SetHP(double hp, double hpMax) {
			var bar_main = m_HP.m_HP_01;
			bar_main.value = hp;
			bar_main.max = hpMax;
		}

		public void SetDescription() {
			Pelrero.TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
			m_C_Des.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText(
				"Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Pelrero.MonsterSystem.Monster monster) {
			m_monster = monster;
			originBuffLevel = GetBuffLevel();
			SetDescription();
			UpdateUI();
		}

		public void Show() {
			visible = true;
			m_Show.Play(Idle);
		}

		void Idle() {
			m_Idle.Play(Idle);
		}

		public void UpdateUI() {
			SetHP(m_monster.HP, m_monster.HP_Max);
			SetBuffLevel();
		}

		private void SetBuffLevel() {
			int num = GetBuffLevel();
			m_HP.m_HP_00.m_T_JiShuqi.text = num.ToString("00");

			// Integer division truncates before the multiply. With a starting level of 10, the
			// thresholds are 6 and 3: 6 or more selects state 0, 3 to 5 selects 1, 1 to 2 selects
			// 2, and 0 selects 3. With a starting level of 0, both thresholds are 0, so any
			// non-negative level selects state 0.
			if(num >= originBuffLevel / 3 * 2) {
				m_Shield.SetSelectedIndex(0);
			} else if(num >= originBuffLevel / 3) {
				m_Shield.SetSelectedIndex(1);
			} else if(num > 0) {
				m_Shield.SetSelectedIndex(2);
			} else {
				m_Shield.SetSelectedIndex(3);
			}
		}

		/// <summary>
		/// Reads the first status in the "Elite_05_Buff" group and truncates its Value_0 to an int.
		/// If the group has no status, it returns 0.
		/// </summary>
		private int GetBuffLevel() {
			var status = (m_monster.StatusGroup as C_BaseStatusGroup)
				.statuses.GroupByKey["Elite_05_Buff"].FirstOrDefault();
			if (status != null) {
				return (int)status.Value_0;
			}
			return 0;
		}
	}
}
