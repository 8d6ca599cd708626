/*
 * String keys for battle music lists. Each value spells its own member name.
 */
namespace Pelrero
{
	public static class MusicListKeys
	{
		public const string Battle_0 = "Battle_0";
		public const string Battle_1 = "Battle_1";
	}
}
