/*
 * Holds a level's starting money, starting turret lottery count and wave groups as an editable
 * asset, and exposes them through the runtime LevelSetting wrapper. OnInit turns the referenced
 * wave group objects into settings once, so the wave properties and the Configured checks can only
 * be used after initialization.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Utility;
using Utility.Random;
using Utility.SettingSystem;
using UnityEngine;

namespace Pelrero.Gameplay
{
    public class LevelSettingObject : SettingScriptableObject<LevelSetting>
    {
        public int initialMoney;

        public int initialTurretLotteryNumber;

        public List<WaveGroupSettingObject> waveGroupSettingObjects = new List<WaveGroupSettingObject>();
        
        public WaveGroupSettingObject endlessWaveGroupSettingObject;
        
        public WaveGroupSettingObject damageTestWaveGroupSettingObject;
    }
    
    public class LevelSetting : Setting<LevelSettingObject>
    {
        public int InitialMoney => SettingObject.initialMoney;

        public int InitialTurretLotteryNumber => SettingObject.initialTurretLotteryNumber;
        
        public ReadOnlyCollection<WaveGroupSetting> WaveGroupSettings { get; private set; }
        
        public WaveGroupSetting EndlessWaveGroupSetting { get; private set; }
        
        public WaveGroupSetting DamageTestWaveGroupSetting { get; private set; }

        /// <summary>
        /// True when the damage-test group has at least one wave; a group with zero waves makes it
        /// false. The endless check below works the same way.
        /// </summary>
        public bool ConfiguredDamageTestWave => 0 < DamageTestWaveGroupSetting.WaveSettings.Count;
        
        public bool ConfiguredEndlessWave => 0 < EndlessWaveGroupSetting.WaveSettings.Count;
        
        protected override void OnInit()
        {
            base.OnInit();

            WaveGroupSettings = SettingObject.waveGroupSettingObjects.TakeSettings().ToReadOnly();
            EndlessWaveGroupSetting = SettingObject.endlessWaveGroupSettingObject.GetSetting();
            DamageTestWaveGroupSetting = SettingObject.damageTestWaveGroupSettingObject.GetSetting();
        }
    }
}
