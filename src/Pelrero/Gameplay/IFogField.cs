/*
 * The contract for fog areas. The parameterless IsInside leaves what it tests to each implementer.
 */
namespace Pelrero.Gameplay
{
	public interface IFogField
	{
		bool IsInside();
	}
}
