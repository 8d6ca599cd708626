/*
 * Describes one kind of map object: the construct setting it builds from, a minimum interval and a
 * spawn layer, with the construct setting resolved through GetSetting(false) on every read.
 */
using UnityEngine;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    public class MapObjectSettingObject : SettingScriptableObject<MapObjectSetting>
    {
        public ConstructSettingObject constructSettingObject;
        public int minimumInterval;
        public MapObjectSpawnLayer spawnLayer;
    }
    public class MapObjectSetting : Setting<MapObjectSettingObject>
    {
        public ConstructSetting ConstructSetting => SettingObject.constructSettingObject.GetSetting(false);
        public int MinimumInterval => SettingObject.minimumInterval;
        public MapObjectSpawnLayer SpawnLayer => SettingObject.spawnLayer;
    }
}
