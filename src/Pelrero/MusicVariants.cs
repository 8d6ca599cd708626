/*
 * Music variant names, General and Battle. Each value spells its own member name.
 */
namespace Pelrero
{
	public static class MusicVariants
	{
		public const string General = "General";
		public const string Battle = "Battle";
	}
}
