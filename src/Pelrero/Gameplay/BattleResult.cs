/*
 * A serializable battle outcome: the win flag, waves finished, reward money as a double, and
 * endless waves finished.
 */
using System;
namespace Pelrero.Gameplay
{
	[Serializable]
	public struct BattleResult
	{
		public bool isWin;

		public int finishedWaveNumber;

		public double rewardMoney;

		public int finishedEndlessWaveNumber;
	}
}
