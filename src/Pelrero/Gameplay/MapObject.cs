/*
 * Pooled scene object that shows a Map. Spawn takes the configured prefab from the Unity pool and
 * binds the map, Build places border tiles, and returning it to the pool clears them through
 * OnDespawn. Border tiles are pool instances tracked by grid coordinate so that ClearBorder can
 * despawn each one.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility.GridSystem;
using Utility.PoolSystem;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    public class MapObject : MonoBehaviour, IPoolItem
    {
        [SerializeField]
        private Transform borderNode;

        [SerializeField]
        private Transform constructNode;

        public static MapObject Spawn(Map map)
        {
            MapObject mo = UnityPools.Spawn(SettingCenter.GetSetting<BattleModelSingletonSetting>().MapObject).GetComponent<MapObject>();
            mo.name = "Map";
            mo.Map = map;
            return mo;
        }

        public void Despawn()
        {
            UnityPools.Despawn(gameObject);
        }

        public Transform ConstructNode => constructNode;

        public Map Map { get; private set; }

        public void OnSpawn(PoolEventContext context)
        {
        }

        /// <summary>
        /// Clearing here means a reused instance starts with no border tiles.
        /// </summary>
        public void OnDespawn(PoolEventContext context)
        {
            ClearMapObjs();
        }

        public void Build()
        {
            BuildBorder();
        }

        public void ClearMapObjs()
        {
            ClearBorder();
        }

        public Dictionary<SquareGridCoord, GameObject> borderObjs = new();
        
        /// <summary>
        /// Scans a ring one cell wider than the map and tiles each cell that is outside the terrain
        /// or disabled, choosing the tile from the first atlas by its border adjacency pattern.
        /// Call ClearBorder before rebuilding, because Dictionary.Add throws on a coordinate
        /// already present.
        /// </summary>
        public void BuildBorder()
        {
            var terrain = Map.Terrain;
            var borderSetting = SettingCenter.GetSetting<BattleModelSingletonSetting>().BorderAtlas;
            for (int x = -1; x < Map.Size.x + 1; x++)
                for (int y = -1; y < Map.Size.y + 1; y++)
                    if (!terrain.TryGetCell((x, y), out var cell) || !cell.Enabled)
                    {
                        var pattern = terrain.GetBorderAdjacencyPattern((x, y));
                        var r = borderSetting.AtlasList[0].GetTileObj(pattern);
                        // Patterns with no tile object stay empty and are not tracked.
                        if (r.obj)
                        {
                            var spawnedObj = UnityPools.Spawn(r.obj);
                            spawnedObj.transform.SetParent(borderNode);
                            // Tiles sit 0.01 below the grid position and are turned about the
                            // vertical axis by the atlas rotation.
                            spawnedObj.transform.localPosition = Map.Grid.CoordToPos((x, y, 0))
                                                                 + Vector3.down * 0.01f;
                            spawnedObj.transform.localRotation = Quaternion.Euler(0, r.rotation.Angle, 0);
                            borderObjs.Add((x, y), spawnedObj.gameObject);
                        }
                    }
        }

        public void ClearBorder()
        {
            foreach (var obj in borderObjs.Values)
            {
                UnityPools.Despawn(obj);
            }
            borderObjs.Clear();
        }
    }
}
