/*
 * The contract for items that are handed a GameCamera through OnCollectRange. Each implementer
 * decides what it does with the camera.
 */
using Pelrero.Gameplay;
namespace Pelrero.ConstructSystem
{
	public interface IRangeItem
	{
		void OnCollectRange(GameCamera camera);
	}
}
