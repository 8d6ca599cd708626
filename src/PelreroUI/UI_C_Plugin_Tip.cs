/*
 * A class with only an empty public constructor and no members.
 */
namespace PelreroUI
{
	public class UI_C_Plugin_Tip
	{
		public UI_C_Plugin_Tip()
		{
		}
	}
}
