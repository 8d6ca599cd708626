/*
 * Read-only views over one wave's setting object: shop flag, title, rewards, wait time, spawn
 * order and the monsters it sends. OnInit turns the reward and monster lists into read-only
 * collections. The monster-type checks and GetPathType read those collections, so OnInit must have
 * run first. WaveMonsterSetting pairs a monster setting with a count.
 */
using System;
using System.Collections.ObjectModel;
using Utility;
using Utility.SettingSystem;
using InspectorNameAttribute = UnityEngine.InspectorNameAttribute;

namespace Pelrero.Gameplay
{
    public class WaveSetting : Setting<WaveSettingObject>
    {
        public bool CanShop => SettingObject.canShop;
        public string Title => SettingObject.title;
        public int RewardMoney => SettingObject.rewardMoney;
        public int RewardTurretLotteryNumber => SettingObject.rewardTurretLotteryNumber;
        public int RewardCore => SettingObject.rewardCore;
        public int RewardSpawner => SettingObject.rewardSpawner;
        public ReadOnlyCollection<RewardConstructSetting> WaveRewardConstructs { get; private set; }
        public ReadOnlyCollection<RewardSetting> WaveRewardsOnWin { get; private set; }
        public float WaitTime => SettingObject.waitTime;
        public SpawnOrderTypes SpawnOrderType => SettingObject.spawnOrderType;

        /// <summary>
        /// Recomputed on every access by scanning WaveMonsters.
        /// </summary>
        public bool IsOrdinaryWave => GetMonsterType() == Pelrero.MonsterSystem.MonsterTypes.Ordinary;

        public bool IsBossWave => GetMonsterType() == Pelrero.MonsterSystem.MonsterTypes.Boss;

        public ReadOnlyCollection<WaveMonsterSetting> WaveMonsters { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();
            // These three lists are converted once here; the other properties read the setting
            // object on every access.
            WaveRewardConstructs = SettingUtility.TakeSettings(SettingObject.waveRewardConstructs).ToReadOnly();
            WaveRewardsOnWin = SettingUtility.TakeSettings(SettingObject.waveRewardsOnWin).ToReadOnly();
            WaveMonsters = SettingUtility.TakeSettings(SettingObject.waveMonsters).ToReadOnly();
        }

        /// <summary>
        /// Ranks the wave by its strongest monster. Any Boss returns Boss at once; otherwise any
        /// Elite gives Elite; otherwise the result is Ordinary, including for an empty list. For
        /// monsters Ordinary, Elite, Ordinary the result is Elite.
        /// </summary>
        public Pelrero.MonsterSystem.MonsterTypes GetMonsterType()
        {
            var type = Pelrero.MonsterSystem.MonsterTypes.Ordinary;
            foreach (var wave in WaveMonsters)
            {
                var t = wave.MonsterSetting.Type;
                switch (t)
                {
                    case Pelrero.MonsterSystem.MonsterTypes.Elite:
                        type = Pelrero.MonsterSystem.MonsterTypes.Elite;
                        continue;
                    case Pelrero.MonsterSystem.MonsterTypes.Boss:
                        return Pelrero.MonsterSystem.MonsterTypes.Boss;
                }
            }

            return type;
        }

        /// <summary>
        /// Uses only the first monster's path type, so at least one monster is required; on an
        /// empty list the indexer throws.
        /// </summary>
        public PathTypes GetPathType() => WaveMonsters[0].MonsterSetting.PathType;

        public string GetTitle() => Title;

        /// <summary>
        /// Order in which a wave's monsters are spawned; the attributes set the names shown in the
        /// Unity inspector.
        /// </summary>
        public enum SpawnOrderTypes
        {
            [InspectorName("按HP排序")] Default,
            [InspectorName("每种一个")] Zigzag,
        }
    }
    
    [Serializable]
    public class WaveMonsterSettingObject : SettingObject<WaveMonsterSetting>
    {
        public Pelrero.MonsterSystem.MonsterSettingObject monsterSettingObject;
        /// <summary>
        /// Defaults to 1 for new entries.
        /// </summary>
        public int number = 1;
    }
    
    public class WaveMonsterSetting : Setting<WaveMonsterSettingObject>
    {
        /// <summary>
        /// Resolved from the monster setting object on every access.
        /// </summary>
        public Pelrero.MonsterSystem.MonsterSetting MonsterSetting => SettingObject.monsterSettingObject.GetSetting();
        public int Number => SettingObject.number;
    }
}
