// Pages of the main menu task bar (controller m_Type of PelreroUI.UI_C_TaskBar, see its Index_* constants); missing from the sources, written from this game's callers.
namespace Pelrero.Gameplay
{
	public enum TaskBarTypes
	{
		/// <summary>
		/// The numeric values are fixed; code that stores or compares pages as integers depends on
		/// this order.
		/// </summary>
		LevelPage = 0,
		GuideLevelPage = 1,
		MainPage = 2,
		HandbookPage = 3,
		ConfigPage = 4
	}
}
