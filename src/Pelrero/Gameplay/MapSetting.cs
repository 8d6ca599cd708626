/*
 * Collects what a map is built from: a map data text asset, a size defaulting to 50 by 50 by 3, an
 * optional terrain generation setting, an optional spawn collection and a list of initial reward
 * constructs. TerrainSetting and the spawn collection go through ?., so an unassigned reference
 * yields null, while the initial construct list is taken without that guard.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using UnityEngine;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// <see cref="MapSetting"/> 的对象。
    /// </summary>
    public class MapSettingObject : SettingScriptableObject<MapSetting>
    {
        /// <summary>
        /// This nested type and MapSetting.MapObjectSpawnSetting share their names with the
        /// top-level map object spawn types, so inside MapSettingObject and MapSetting those names
        /// refer to the nested types and the top-level ones need their namespace.
        /// </summary>
        [System.Serializable]
        public class MapObjectSpawnSettingObject : SettingObject<MapSetting.MapObjectSpawnSetting>
        {
            public MapObjectSettingObject setting;
            public int minCount = 1;
            public int maxCount = 1;
        }

        public TextAsset mapData;

        public Vector3Int size = new Vector3Int(50, 50, 3);

        public TerrainSettingObject terrainSetting;

        public MapObjectSpawnCollectionSettingObject spawnCollectionSettingObject;

        public List<RewardConstructSettingObject> initialConstructSettingObjects = new List<RewardConstructSettingObject>();
    }

    /// <summary>
    /// 地图的整体设定。
    /// </summary>
    public class MapSetting : Setting<MapSettingObject>
    {
        public class MapObjectSpawnSetting : Setting<MapSettingObject.MapObjectSpawnSettingObject>
        {
            public MapObjectSetting Setting => SettingObject.setting.GetSetting(false);
            public int MinCount => SettingObject.minCount;
            public int MaxCount => SettingObject.maxCount;
        }

        public TextAsset MapData => SettingObject.mapData;

        /// <summary>
        /// 大小，此处的大小是指地块数量，并不是地形的顶点数量。
        /// </summary>
        public Vector3Int Size => SettingObject.size;

        public TerrainSetting TerrainSetting => SettingObject.terrainSetting?.GetSetting(false);

        public MapObjectSpawnCollectionSetting SpawnCollectionSetting { get; private set; }

        public ReadOnlyCollection<RewardConstructSetting> InitialConstructSettings { get; private set; }


        protected override void OnInit()
        {
            base.OnInit();

            SpawnCollectionSetting = SettingObject.spawnCollectionSettingObject?.GetSetting(false);

            InitialConstructSettings = SettingObject.initialConstructSettingObjects.TakeSettings(false).ToReadOnly();
        }
    }
}
