/*
 * Right-side counterpart of the left summon item. It caches the same kinds of children, binds a
 * monster with SetMonster and copies the monster's current HP and maximum HP into the HP bar.
 */
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
	public class UI_C_Boss_20_SummonItem_right: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n1;
		public FairyGUI.GImage m_n0;
		public UI_Bar_SummonItemHp m_Bar_HP;
		public FairyGUI.GImage m_n9;
		public FairyGUI.GImage m_n10;
		public FairyGUI.Transition m_t0;
		public const string URL = "ui://rkteh6xhg6p597";
		private Monster m_monster;
		public static UI_C_Boss_20_SummonItem_right CreateInstance()
		{
			return (UI_C_Boss_20_SummonItem_right)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_SummonItem_right");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n1 = (FairyGUI.GImage)GetChildAt(0);
			m_n0 = (FairyGUI.GImage)GetChildAt(1);
			m_Bar_HP = (UI_Bar_SummonItemHp)GetChildAt(2);
			m_n9 = (FairyGUI.GImage)GetChildAt(3);
			m_n10 = (FairyGUI.GImage)GetChildAt(4);
			m_t0 = GetTransitionAt(0);
		}

		public void SetMonster(Monster monster)
		{
			// Storing the monster before calling UpdateUI lets later UpdateUI calls refresh from
			// it without passing it again.
			m_monster = monster;
			UpdateUI();
		}

		public void UpdateUI()
		{
			SetHP(m_monster.HP, m_monster.HP_Max);
		}

		/// <summary>
		/// Both values go straight to the bar with no clamping, so the bar gets whatever hp and
		/// hpMax the monster reports.
		/// </summary>
		public void SetHP(double hp, double hpMax)
		{
			m_Bar_HP.value = hp;
			m_Bar_HP.max = hpMax;
		}

		private void OnMonsterDeath()
		{

		}
	}
}
