/*
 * Holds two package resource addresses, for the select and cancel sounds.
 */
namespace PelreroUI
{
	public class SoundEffect
	{
		public const string Select = "ui://jsuuai76gqf3b1kd";
		public const string Cancel = "ui://jsuuai76gqf3b1ka";
	}
}
