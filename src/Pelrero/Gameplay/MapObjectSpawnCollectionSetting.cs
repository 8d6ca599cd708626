/*
 * Lists the map object spawn rules of one collection, each item pairing a MapObjectSpawnSetting
 * with an IntInterval spawn count. The serialized list is turned into setting items once in OnInit
 * and exposed as a read-only collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// <see cref="MapObjectSpawnCollectionSetting"/> 的对象。
    /// </summary>
    public class MapObjectSpawnCollectionSettingObject : SettingScriptableObject<MapObjectSpawnCollectionSetting>
    {
        [System.Serializable]
        public class ItemSettingObject : SettingObject<MapObjectSpawnCollectionSetting.ItemSetting>
        {
            public MapObjectSpawnSettingObject settingObject;
            public IntInterval spawnCount;
        }

        public List<ItemSettingObject> mapObjectSpawnSettingObjects = new List<ItemSettingObject>();
    }

    public class MapObjectSpawnCollectionSetting : Setting<MapObjectSpawnCollectionSettingObject>
    {
        public class ItemSetting : Setting<MapObjectSpawnCollectionSettingObject.ItemSettingObject>
        {
            public MapObjectSpawnSetting Setting => SettingObject.settingObject.GetSetting(false);
            /// <summary>
            /// The interval is handed back exactly as it was serialized.
            /// </summary>
            public IntInterval SpawnCount => SettingObject.spawnCount;
        }

        public ReadOnlyCollection<ItemSetting> MapObjectSpawnSettings { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();

            // Assigned only here, so MapObjectSpawnSettings is null until OnInit has run.
            MapObjectSpawnSettings = SettingObject.mapObjectSpawnSettingObjects.TakeSettings(false).ToReadOnly();
        }
    }
}
