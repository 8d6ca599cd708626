/*
 * Where a construct currently is: on the grid, in the inventory, temporary, or None.
 */
using UnityEngine;
using Pelrero;
namespace Pelrero.ConstructSystem
{
	public enum ConstructStates
	{
		None = 0,
		Grid = 1,
		Inventory = 2,
		Temporary = 3
	}
}
