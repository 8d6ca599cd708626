/*
 * A class with only a public, empty constructor and no state.
 */
namespace PelreroUI
{
	public class UI_Building_Merge
	{
		public UI_Building_Merge()
		{
		}
	}
}
