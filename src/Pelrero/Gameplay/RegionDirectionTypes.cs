// Grid direction of a monster's move (Monster property Move_Orientation, [0, 3]); missing from the sources, written from this game's callers.
namespace Pelrero.Gameplay
{
	/// <summary>
	/// The values run clockwise from Up, so (d + 2) % 4 is the opposite direction.
	/// </summary>
	public enum RegionDirectionTypes
	{
		Up = 0,
		Right = 1,
		Down = 2,
		Left = 3
	}
}
