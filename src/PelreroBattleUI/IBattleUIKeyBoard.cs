/*
 * The contract for battle UI elements that are switched on and off and, separately, marked
 * selected or unselected.
 */
namespace PelreroBattleUI
{
	public interface IBattleUIKeyBoard
	{
		void SetOn();
		void SetOff();
		void SetUnselected();
		void SetSelected();
	}
}
