/*
 * Editable asset data for one wave, read through its WaveSetting wrapper. It holds a shop flag, a
 * title, money, lottery, core and spawner rewards, a wait time and the spawn order, along with
 * construct rewards, rewards granted on winning and the monsters to spawn.
 */
using System;
using System.Collections.Generic;
using Utility;
using Utility.SettingSystem;
using UnityEngine;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;
using Object = UnityEngine.Object;

namespace Pelrero.Gameplay
{
    public class WaveSettingObject : SettingScriptableObject<WaveSetting>
    {
        public bool canShop;
        
        public string title;

        public int rewardMoney;
        
        public int rewardTurretLotteryNumber;

        public int rewardCore;
        
        public int rewardSpawner;

        public float waitTime;
        
        public WaveSetting.SpawnOrderTypes spawnOrderType;
        
        public List<RewardConstructSettingObject> waveRewardConstructs = new List<RewardConstructSettingObject>();
        
        public List<RewardSettingObject> waveRewardsOnWin = new List<RewardSettingObject>();
        
        public List<WaveMonsterSettingObject> waveMonsters = new List<WaveMonsterSettingObject>();
    }
}
