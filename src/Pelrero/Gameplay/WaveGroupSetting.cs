/*
 * Turns an asset's list of wave objects into a read-only list of wave settings during OnInit, and
 * lets callers draw one wave from it at random.
 */
using System.Collections.ObjectModel;
using Utility;
using Utility.Random;
using Utility.SettingSystem;
using UnityEngine;

namespace Pelrero.Gameplay
{
    [System.Serializable]
    public class WaveGroupSettingObject : SettingObject<WaveGroupSetting>
    {
        public System.Collections.Generic.List<WaveSettingObject> waveSettingObjects = new System.Collections.Generic.List<WaveSettingObject>();
    }
    
    public class WaveGroupSetting : Setting<WaveGroupSettingObject>
    {
        public ReadOnlyCollection<WaveSetting> WaveSettings { get; private set; }
        
        private IRandomSource Rnd => SystemRandom.Inst;

        protected override void OnInit()
        {
            base.OnInit();

            WaveSettings = SettingObject.waveSettingObjects.TakeSettings().ToReadOnly();
        }

        /// <summary>
        /// The draw goes through the shared SystemRandom instance and needs OnInit to have filled
        /// WaveSettings.
        /// </summary>
        public WaveSetting RandomGetSetting()
        {
            return Rnd.GetItem(WaveSettings);
        }
    }
}
