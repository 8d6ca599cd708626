/*
 * Declares a class whose only member is an empty constructor.
 */
namespace PelreroUI
{
	public class UI_Btn_Level_LevelEffect
	{
		public UI_Btn_Level_LevelEffect()
		{
		}
	}
}
