/*
 * Save validity: valid, or obsolete or erroneous, each tracked separately for game data and for
 * battle data.
 */
using UnityEngine;
using Pelrero;
namespace Pelrero
{
	public enum SaveStates
	{
		Valid = 0,
		GameObsolete = 1,
		BattleObsolete = 2,
		GameError = 3,
		BattleError = 4
	}
}
