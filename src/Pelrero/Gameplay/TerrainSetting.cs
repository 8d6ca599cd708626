/*
 * Holds terrain generation parameters: a noise scale factor, a number of fractal levels, a list of
 * noise level ranges and a list of terrain prefabs, each with a minimum and maximum count. The
 * settings object fills its defaults in its constructor, and TerrainSetting exposes the values,
 * wrapping both lists into read-only collections once in OnInit.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using Utility.SettingSystem;
using UnityEngine;
using Utility.Serializable;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// <see cref="TerrainSetting"/> 的对象。
    /// </summary>
    public class TerrainSettingObject : SettingScriptableObject<TerrainSetting>
    {
        [System.Serializable]
        public class TerrainPrefabSpawnSettingObject : SettingObject<TerrainSetting.TerrainPrefabSpawnSetting>
        {
            public TerrainPrefabSettingObject setting;
            /// <summary>
            /// Both counts default to 1.
            /// </summary>
            public int minCount = 1;
            public int maxCount = 1;
        }

        public float noiseScaleFactor;

        public int noiseFractalLevels;

        public List<float> noiseLevelRanges;

        public List<TerrainPrefabSpawnSettingObject> terrainPrefabs;

        /// <summary>
        /// Defaults are a scale factor of 8, two fractal levels and level ranges of 0.68 and 0.79.
        /// </summary>
        public TerrainSettingObject()
        {
            noiseScaleFactor = 8f;
            noiseFractalLevels = 2;
            noiseLevelRanges = new List<float>()
            {
                .68f,
                .79f,
            };
            terrainPrefabs = new List<TerrainPrefabSpawnSettingObject>();
        }
    }

    /// <summary>
    /// 地形的生成设定数据。
    /// </summary>
    public class TerrainSetting : Setting<TerrainSettingObject>
    {
        public class TerrainPrefabSpawnSetting : Setting<TerrainSettingObject.TerrainPrefabSpawnSettingObject>
        {
            /// <summary>
            /// Resolved with GetSetting(false) on every read.
            /// </summary>
            public TerrainPrefabSetting Setting => SettingObject.setting.GetSetting(false);
            public int MinCount => SettingObject.minCount;
            public int MaxCount => SettingObject.maxCount;
        }

        public float NoiseScaleFactor => SettingObject.noiseScaleFactor;

        public int NoiseFractalLevels => SettingObject.noiseFractalLevels;

        public ReadOnlyCollection<float> NoiseLevelRanges { get; private set; }

        public ReadOnlyCollection<TerrainPrefabSpawnSetting> TerrainPrefabs { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();

            NoiseLevelRanges = SettingObject.noiseLevelRanges.ToReadOnly();

            // Both read-only collections are assigned only here, so they are null until OnInit has
            // run.
            TerrainPrefabs = SettingObject.terrainPrefabs.TakeSettings(false).ToReadOnly();
        }
    }
}
