/*
 * Groups references read by battle code such as MapTerrain's Build methods: map and construct
 * objects, border and path adjacency atlases, ground and flying path indicator settings, and the
 * terrain and ground construct settings. BattleModelSingletonSettingObject holds the serialized
 * fields, and BattleModelSingletonSetting exposes them as read-only properties that read the field
 * again on every access. PathIndicatorSetting wraps a prefab and width pair for a static indicator
 * and another for a dynamic one.
 */
using UnityEngine;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    public class BattleModelSingletonSettingObject : SingletonSettingObject<BattleModelSingletonSetting>
    {
        public GameObject mapObject;
        public GameObject constructObject;
        public ConstructAdjacencyAtlasSettingObject borderAtlas;
        public ConstructAdjacencyAtlasSettingObject pathAtlas;
        public PathIndicatorSettingObject pathIndicatorGroundSettingObject;
        public PathIndicatorSettingObject pathIndicatorFlyingSettingObject;
        public ConstructSettingObject terrainSetting;
        public ConstructSettingObject groundSetting;
    }

    public class BattleModelSingletonSetting : SingletonSetting<BattleModelSingletonSettingObject>
    {
        /// <summary>
        /// Looked up through SettingCenter on each access rather than cached;
        /// MapTerrain.BuildGround and BuildTerrain make the same SettingCenter.GetSetting call
        /// directly.
        /// </summary>
        public static BattleModelSingletonSetting Inst => SettingCenter.GetSetting<BattleModelSingletonSetting>();
        public GameObject MapObject => SettingObject.mapObject;
        public GameObject ConstructObject => SettingObject.constructObject;
        /// <summary>
        /// Each nested setting is resolved with GetSetting(false) on every read, with no ?. guard
        /// like the one MapSetting uses.
        /// </summary>
        public ConstructAdjacencyAtlasSetting BorderAtlas => SettingObject.borderAtlas.GetSetting(false);
        public ConstructAdjacencyAtlasSetting PathAtlas => SettingObject.pathAtlas.GetSetting(false);
        public PathIndicatorSetting PathIndicatorGroundSetting => SettingObject.pathIndicatorGroundSettingObject.GetSetting(false);
        public PathIndicatorSetting PathIndicatorFlyingSetting => SettingObject.pathIndicatorFlyingSettingObject.GetSetting(false);
        public ConstructSetting TerrainSetting => SettingObject.terrainSetting.GetSetting(false);
        public ConstructSetting GroundSetting => SettingObject.groundSetting.GetSetting(false);
    }


    [System.Serializable]
    public class PathIndicatorSettingObject : SettingObject<PathIndicatorSetting>
    {
        public GameObject staticPrefab;
        public float staticWidth;
        public GameObject dynamicPrefab;
        public float dynamicWidth;
    }
    public class PathIndicatorSetting : Setting<PathIndicatorSettingObject>
    {
        public GameObject StaticPrefab => SettingObject.staticPrefab;

        public float StaticWidth => SettingObject.staticWidth;

        public GameObject DynamicPrefab => SettingObject.dynamicPrefab;

        public float DynamicWidth => SettingObject.dynamicWidth;
    }
}
