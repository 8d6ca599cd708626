/*
 * The boss HP display contract: show or hide, bind a Monster, set current and maximum HP as
 * doubles, refresh, and set the description.
 */
using Pelrero.MonsterSystem;
namespace PelreroBattleUI
{
	public interface IBossHPUI
	{
		void Show();
		void Hide();
		void UpdateUI();
		void SetMonster(Monster monster);
		void SetHP(double hp, double hpMax);
		void SetDescription();
	}
}
