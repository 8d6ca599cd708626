/*
 * A pooled plugin that pairs one positive and one negative effect taken from the battle's plugin
 * logic. Init records the setting and the wave it was gained on, then spawns both effects.
 * OnDespawn hands the effects back to that logic before resetting, so Init has to follow each
 * spawn. The nested save data stores the setting, the wave number and both effects' data, and
 * rebuilds them on load through the load context.
 */
using System;
using Utility;
using Utility.PoolSystem;
using Utility.GameSystem.SaveSystem;

namespace Pelrero.Gameplay
{
    public class SystemPlugin : IPoolItem, IReset, ISavable
    {
        [Reset]
        public SystemPluginSetting Setting { get; private set; }
        [Reset] 
        public SystemPluginEffect PositiveEffect { get; private set; }
        [Reset] 
        public SystemPluginEffect NegativeEffect { get; private set; }
        [Reset]
        public int WaveNumberOnGain { get; private set; }

        /// <summary>
        /// Looked up on Main.Battle on each access rather than cached.
        /// </summary>
        private Battle.C_SystemPluginLogic SystemPluginLogic => Main.Battle.SystemPluginLogic;

        public Type SaveDataType => typeof(SystemPluginSaveData);

        public class SystemPluginSaveData : BaseSaveData<SystemPlugin>
        {
            public SystemPluginSetting setting;
            public SystemPluginEffect.SystemPluginEffectSaveData positiveEffectSaveData, negativeEffectSaveData;
            public int waveNumberOnGain;
            
            public override bool IsValid()
            {
                // Valid only with a setting, both effect records present and valid, and a
                // non-negative wave number.
                return setting != null && positiveEffectSaveData != null && positiveEffectSaveData.IsValid() && 
                    negativeEffectSaveData != null && negativeEffectSaveData.IsValid() && waveNumberOnGain >= 0;
            }

            protected override void OnLoadObj(LoadContext context)
            {
                Obj.Setting = setting;
                Obj.WaveNumberOnGain = waveNumberOnGain;
                // On load, the effects come from the load context, not from
                // SpawnSystemPluginEffect as in Init.
                Obj.PositiveEffect = context.LoadObj<SystemPluginEffect>(positiveEffectSaveData, null, null, null);
                Obj.NegativeEffect = context.LoadObj<SystemPluginEffect>(negativeEffectSaveData, null, null, null);
            }

            protected override void OnSaveData(SaveContext context)
            {
                setting = Obj.Setting;
                waveNumberOnGain = Obj.WaveNumberOnGain;
                // The context's result is cast to the effect save data type; any other type would
                // throw InvalidCastException.
                positiveEffectSaveData = (SystemPluginEffect.SystemPluginEffectSaveData)context.SaveData(Obj.PositiveEffect);
                negativeEffectSaveData = (SystemPluginEffect.SystemPluginEffectSaveData)context.SaveData(Obj.NegativeEffect);
            }
        }
        
        /// <summary>
        /// Both effects go back to the plugin logic first, while the properties still hold them,
        /// and only then is the plugin reset.
        /// </summary>
        public void OnDespawn(PoolEventContext context)
        {
            var systemPluginLogic = SystemPluginLogic;
            systemPluginLogic.DespawnSystemPluginEffect(PositiveEffect);
            systemPluginLogic.DespawnSystemPluginEffect(NegativeEffect);
            Reset();
        }
        public void OnSpawn(PoolEventContext context)
        {
        }

        /// <summary>
        /// Each effect is initialised with its own sub-setting from the plugin setting together
        /// with this plugin.
        /// </summary>
        public void Init(SystemPluginSetting setting, int waveNumber)
        {
            Setting = setting;
            WaveNumberOnGain = waveNumber;
            var systemPluginLogic = SystemPluginLogic;
            PositiveEffect = systemPluginLogic.SpawnSystemPluginEffect();
            PositiveEffect.Init(setting.PositiveEffectSetting, this);
            NegativeEffect = systemPluginLogic.SpawnSystemPluginEffect();
            NegativeEffect.Init(setting.NegativeEffectSetting, this);
        }

        public void Reset()
        {
            ResetUtility.Reset(this);
        }
    }
}
