/*
 * Defines a spawn rule for map objects: whether it needs unlocking, true by default, and a list of
 * map object settings, each with a weight that defaults to 1. The serialized items are converted
 * to setting items once in OnInit and exposed through a read-only ItemList.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// <see cref="MapObjectSpawnSetting"/> 的对象。
    /// </summary>
    public class MapObjectSpawnSettingObject : SettingScriptableObject<MapObjectSpawnSetting>
    {
        [System.Serializable]
        public class ItemSettingObject : SettingObject<MapObjectSpawnSetting.ItemSetting>
        {
            public MapObjectSettingObject mapObject;
            public float weight = 1f;
        }

        public bool needUnlock = true;

        public List<ItemSettingObject> itemList = new List<ItemSettingObject>();
    }

    /// <summary>
    /// 地图对象类型的生成规则。
    /// </summary>
    public class MapObjectSpawnSetting : Setting<MapObjectSpawnSettingObject>
    {
        public class ItemSetting : Setting<MapObjectSpawnSettingObject.ItemSettingObject>
        {
            /// <summary>
            /// Resolved with GetSetting(false) on every read.
            /// </summary>
            public MapObjectSetting MapObject => SettingObject.mapObject.GetSetting(false);
            public float Weight => SettingObject.weight;
        }

        public bool NeedUnlock => SettingObject.needUnlock;

        public ReadOnlyCollection<ItemSetting> ItemList { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();

            // ItemList is assigned only here, so it is null until OnInit has run.
            ItemList = SettingObject.itemList.TakeSettings(false).ToReadOnly();
        }
    }
}
