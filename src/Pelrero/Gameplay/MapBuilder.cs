/*
 * Edits a map's terrain grid and fills it at random: heights from noise, terrain prefabs that do
 * not overlap, and map-object constructs kept apart from each other. It also offers square brush
 * edits and whole-grid resets. Cells flagged RandomLocked are left out of every random pass, and
 * PlaceTerrainPrefab sets that flag by default, so hand-placed features survive later
 * randomization. Both random placement methods first gather free coordinates into a pooled set and
 * build a list of per-entry counters. They then keep picking a random entry and trying one
 * placement, until the entry reaches its target or maxFailsPerItem failures. Each successful
 * placement removes its cells from the free set, which is what prevents overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;
using Utility.GridSystem;
using Utility.Mathematics;
using Utility.PoolSystem;
using Utility.Random;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 控制地形的创建与消除
    /// </summary>
    public class MapBuilder
    {
        public MapTerrain Terrain => map.Terrain;

        public Map map;

        /// <summary>
        /// Random source for noise seeding and terrain prefab placement; RandomPlaceMapObjects
        /// draws from SystemRandom.Inst instead.
        /// </summary>
        public IRandomSource rnd = SystemRandom.Inst;

        /// <summary>
        /// Failure budget per spawn entry: an entry is dropped after this many failed attempts, and
        /// RandomPlaceMapObjects also caps its spacing retries at this value.
        /// </summary>
        public int maxFailsPerItem = 10;

        /// <summary>
        /// Radius passed to SquareGridCoord.GetSquare by every Brush* method, so all brushes share
        /// one footprint size.
        /// </summary>
        public int brushRadius;


        // Common
        private Buffers.List<SquareGridCoord> SpawnBrush(SquareGridCoord coord, int radius)
        {
            // The list comes from a pool; the caller owns it and must release it, as every Brush*
            // method does with using.
            Buffers.List<SquareGridCoord> coords = Buffers.SpawnList<SquareGridCoord>();
            foreach (var offset in SquareGridCoord.GetSquare(radius))
                coords.Add(coord + offset);
            return coords;
        }

        /// <summary>
        /// 控制随机生成本局地形的地形高度，时短会阻挡路面，
        /// </summary>
        /// <param name="terrainSetting"></param>
        public void RandomizeTerrainByNoise(TerrainSetting terrainSetting)
        {
            if (terrainSetting is null)
                return;

            // A fresh noise instance is made on each call, seeded from rnd.
            var noise = new SimplexNoise(rnd.GetInt(0, int.MaxValue))
            {
                fractalLevels = terrainSetting.NoiseFractalLevels,
            };
            // NoiseScaleFactor is in hundredths of a noise unit per cell: a factor of 5 samples
            // the noise every 0.05 units, giving broader features than larger factors.
            float scale = terrainSetting.NoiseScaleFactor / 100f;
            var ranges = terrainSetting.NoiseLevelRanges;
            for (int x = 0; x < Terrain.Size.x; x++)
                for (int y = 0; y < Terrain.Size.y; y++)
                {
                    // Locked cells keep whatever height they already had, for example one written
                    // by a locked prefab placement.
                    if (Terrain.GetCell((x, y)).RandomLocked)
                        continue;

                    float sample = noise.Sample(scale * x, scale * y);
                    // Height is the index of the first threshold the sample falls below, or
                    // ranges.Count if it falls below none: with thresholds [0.3, 0.6], a sample of
                    // 0.45 gives height 1 and a sample of 0.7 gives height 2.
                    int height = ranges.Count;
                    for (int i = 0; i < ranges.Count; i++)
                    {
                        if (sample < ranges[i])
                        {
                            height = i;
                            break;
                        }
                    }

                    Terrain.SetHeight((x, y), height);
                }
        }

        /// <summary>
        /// 控制随机生成本局地形的阻挡，所有地形预设都需要有至少一项地形，地形预设放置且不会重复和叠加，
        /// </summary>
        /// <param name="terrainSetting"></param>
        public void RandomPlaceTerrainPrefabs(TerrainSetting terrainSetting)
        {
            if (terrainSetting is null)
                return;

            // Free cells are those that are enabled and not random-locked. A prefab footprint must
            // fit entirely inside this set, and each placed footprint is removed from it.
            using var emptyCoords = Buffers.SpawnSet<SquareGridCoord>();
            for (int x = 0; x < Terrain.Size.x; x++)
                for (int y = 0; y < Terrain.Size.y; y++)
                {
                    var cell = Terrain.GetCell((x, y));
                    if (!cell.Enabled)
                        continue;

                    if (!cell.RandomLocked)
                        emptyCoords.Add((x, y));
                }

            using var infoList = Buffers.SpawnList<TerrainPrefabInfo>();
            foreach (var item in terrainSetting.TerrainPrefabs)
            {
                // Each prefab gets its own random target count; entries with no setting or a
                // target of zero or less never enter the loop.
                TerrainPrefabInfo info = new()
                {
                    setting = item.Setting,
                    targetCount = rnd.GetInt(item.MinCount, item.MaxCount),
                };
                if (info.setting is not null && info.targetCount > 0)
                    infoList.Add(info);
            }
            // Every pass increments either curCount or fails on the chosen entry, so each entry
            // leaves the list after at most targetCount + maxFailsPerItem attempts, and the loop
            // always ends.
            while (infoList.Count > 0)
            {
                int index = rnd.GetIndex(infoList);
                var info = infoList[index];
                // The info is a struct, so SpawnItem returns an updated copy; it must be written
                // back into the list for its counters to persist.
                info = SpawnItem(info);
                if (info.fails < maxFailsPerItem && info.curCount < info.targetCount)
                    infoList[index] = info;
                else
                    infoList.RemoveAt(index);
            }

            TerrainPrefabInfo SpawnItem(TerrainPrefabInfo info)
            {
                // Each attempt picks one random free anchor and one random quarter-turn rotation;
                // a single failed fit counts as one failure.
                SquareGridCoord coord = rnd.GetItem(emptyCoords);
                Rotation4 r = Rotation4.Random(rnd);
                TerrainPrefabInfo updatedInfo = info;
                if (TryPlacePrefab(info.setting, coord, r))
                    updatedInfo.curCount++;
                else
                    updatedInfo.fails++;
                return updatedInfo;
            }

            bool TryPlacePrefab(TerrainPrefabSetting setting, SquareGridCoord coord, Rotation4 r)
            {
                using (var coords = Buffers.SpawnList<SquareGridCoord>())
                {
                    for (int x = 0; x < setting.XMax; x++)
                        for (int y = 0; y < setting.YMax; y++)
                        {
                            // Footprint offsets are rotated about the origin and then added to the
                            // anchor, so the anchor stays at prefab cell (0,0) for every rotation.
                            SquareGridCoord c = coord + new SquareGridCoord(x, y).RotateAround(r, default);
                            coords.Add(c);
                            // Bails out on the first cell that is occupied, locked, disabled or
                            // out of bounds, before anything has been changed.
                            if (!emptyCoords.Contains(c))
                                return false;
                        }

                    // lockRandom is false here, so prefabs placed at random leave their cells
                    // unlocked.
                    PlaceTerrainPrefab(setting, coord, r, false);
                    // Claiming the whole footprint keeps later prefabs from overlapping this one.
                    foreach (var c in coords)
                        emptyCoords.Remove(c);
                    return true;
                }
            }
        }

        public void BrushGround(SquareGridCoord center, bool enable)
        {
            using var coords = SpawnBrush(center, brushRadius);
            foreach (var c in coords)
                Terrain.SetEnabled(c, enable);
        }

        public void BrushChangeHeight(SquareGridCoord center, int delta)
        {
            // Adding the same delta to each cell keeps the height differences between cells inside
            // the brush.
            using var coords = SpawnBrush(center, brushRadius);
            foreach (var c in coords)
                Terrain.SetHeight(c, Terrain.GetHeight(c) + delta);
        }

        public void BrushSetHeight(SquareGridCoord center, int value)
        {
            using var coords = SpawnBrush(center, brushRadius);
            foreach (var c in coords)
                Terrain.SetHeight(c, value);
        }

        /// <summary>
        /// Locking cells here shields them from RandomizeTerrainByNoise and from both random
        /// placement passes.
        /// </summary>
        public void BrushSetRandomLock(SquareGridCoord center, bool rndLock)
        {
            using var coords = SpawnBrush(center, brushRadius);
            foreach (var c in coords)
                Terrain.SetRandomLock(c, rndLock);
        }

        /// <summary>
        /// Re-enables every cell in the grid; heights and locks are left as they are.
        /// </summary>
        public void ResetGround()
        {
            for (int x = 0; x < Terrain.Size.x; x++)
                for (int y = 0; y < Terrain.Size.y; y++)
                    Terrain.SetEnabled((x, y), true);
        }

        /// <summary>
        /// Flattens the whole grid to height 0, including random-locked cells.
        /// </summary>
        public void ResetTerrain()
        {
            for (int x = 0; x < Terrain.Size.x; x++)
                for (int y = 0; y < Terrain.Size.y; y++)
                    Terrain.SetHeight((x, y), 0);
        }

        /// <summary>
        /// Clears every lock, so the next random passes may modify all enabled cells.
        /// </summary>
        public void ResetRandomLock()
        {
            for (int x = 0; x < Terrain.Size.x; x++)
                for (int y = 0; y < Terrain.Size.y; y++)
                    Terrain.SetRandomLock((x, y), false);
        }

        /// <summary>
        /// Prefab cell (x, y) is rotated about the anchor and receives setting.GetHeight(x, y).
        /// Cells outside the terrain or disabled are skipped without error, so near edges a prefab
        /// may be only partly applied. By default the written cells are locked against later
        /// randomization.
        /// </summary>
        public void PlaceTerrainPrefab(TerrainPrefabSetting setting, SquareGridCoord coord, Rotation4 rotation, bool lockRandom = true)
        {
            for (int x = 0; x < setting.XMax; x++)
                for (int y = 0; y < setting.YMax; y++)
                {
                    SquareGridCoord c = coord + new SquareGridCoord(x, y).RotateAround(rotation, default);
                    if (Terrain.TryGetCell(c, out var squareCell) && squareCell.Enabled)
                    {
                        Terrain.SetHeight(c, setting.GetHeight(x, y));
                        if (lockRandom)
                            Terrain.SetRandomLock(c, true);
                    }
                }
        }

        public bool CanRemove(Construct construct)
        {
            // Always and Cannot give fixed answers, NewAdded allows removal only of constructs in
            // undoableSet, and any other value throws ArgumentOutOfRangeException.
            switch (construct.Setting.RemoveType)
            {
                case RemoveTypes.Always:
                    return true;
                case RemoveTypes.NewAdded:
                    return undoableSet.Contains(construct);
                case RemoveTypes.Cannot:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Constructs that count as newly added for RemoveTypes.NewAdded; CanRemove only reads
        /// membership.
        /// </summary>
        public HashSet<Construct> undoableSet = new();

        /// <summary>
        /// 控制道具投放，投放为根据setting指定位置投放，如：形状 位置  地面高度 朝向 数量 权重
        /// </summary>
        public void RandomPlaceMapObjects(MapObjectSpawnCollectionSetting spawnCollectionSetting)
        {
            if (spawnCollectionSetting is null)
                return;

            // Free cubic coordinates (x, y, current height) of enabled, unlocked cells no higher
            // than 2; the z value lets SpawnItem filter by allowed height.
            using var emptyCoords = Buffers.SpawnSet<CubicGridCoord>();
            // Ground positions of objects already placed during this call, used only for the
            // MinimumInterval spacing check.
            using var solidCoords = Buffers.SpawnSet<SquareGridCoord>();
            for (int x = 0; x < Terrain.Size.x; x++)
                for (int y = 0; y < Terrain.Size.y; y++)
                {
                    var cell = Terrain.GetCell((x, y));
                    if (cell.Enabled && cell.Height <= 2)
                    {
                        if (!cell.RandomLocked)
                            emptyCoords.Add((x, y, cell.Height));
                    }
                }

            using var infoList = Buffers.SpawnList<MapObjectSpawnInfo>();
            foreach (var item in spawnCollectionSetting.MapObjectSpawnSettings)
            {
                // Settings flagged NeedUnlock are skipped unless the game reports them as enabled.
                if (item.Setting.NeedUnlock &&
                    !Main.Game.MapObject_IsEnable(item.Setting))
                    continue;

                // SpawnCount bounds are converted to int before drawing. Each spawn becomes its
                // own entry with target 1, and its MapObject is picked by weight from ItemList.
                int spawnCount = SystemRandom.Inst.GetInt((int)item.SpawnCount.min, (int)item.SpawnCount.max);
                for (int i = 0; i < spawnCount; i++)
                {
                    MapObjectSpawnInfo info = new()
                    {
                        setting = SystemRandom.Inst.GetItem_Weighted(item.Setting.ItemList, obj => obj.Weight).MapObject,
                        targetCount = 1,
                    };
                    if (info.setting is not null && info.targetCount > 0) infoList.Add(info);
                }
            }

            while (infoList.Count > 0)
            {
                int index = SystemRandom.Inst.GetIndex(infoList);
                var info = infoList[index];
                info = SpawnItem(info);
                if (info.fails < maxFailsPerItem && info.curCount < info.targetCount)
                    infoList[index] = info;
                else
                    infoList.RemoveAt(index);
            }

            MapObjectSpawnInfo SpawnItem(MapObjectSpawnInfo spawnInfo)
            {
                List<int> acceptableHeights = new()
                {
                    0, 1, 2
                };
                // SpawnLayer bits 0, 1 and 2 allow heights 0, 1 and 2: a layer value of 5 (bits 0
                // and 2) leaves {0, 2}. With no bit set, the attempt fails at once.
                if (((int)spawnInfo.setting.SpawnLayer & (1 << 0)) <= 0) acceptableHeights.Remove(0);
                if (((int)spawnInfo.setting.SpawnLayer & (1 << 1)) <= 0) acceptableHeights.Remove(1);
                if (((int)spawnInfo.setting.SpawnLayer & (1 << 2)) <= 0) acceptableHeights.Remove(2);
                if (acceptableHeights.Count <= 0)
                {
                    spawnInfo.fails++;
                    return spawnInfo;
                }

                using var coords = Buffers.SpawnList<CubicGridCoord>();
                // When all three heights are allowed, every free cell qualifies, so the filter is
                // skipped.
                if (acceptableHeights.Count >= 3)
                    coords.ClearAndAdd(emptyCoords);
                else
                    foreach (CubicGridCoord c in emptyCoords)
                        if (acceptableHeights.Contains(c.z))
                            coords.Add(c);

                if (coords.Count <= 0)
                {
                    spawnInfo.fails++;
                    return spawnInfo;
                }

                var coord = SystemRandom.Inst.GetItem(coords);
                // Redraws the coordinate until its Manhattan distance to every placed object
                // exceeds MinimumInterval. With an interval of 2 and an object at (3,3), (4,5) at
                // distance 3 passes, while (4,4) at distance 2 is rejected. After maxFailsPerItem
                // rejections the attempt fails.
                int i = 0;
                for (; i < maxFailsPerItem; i++)
                {
                    bool ok = true;
                    foreach (var c2 in solidCoords)
                    {
                        if (SquareGridCoord.GetManhattanDistance(coord.XY, c2) <= spawnInfo.setting.MinimumInterval)
                        {
                            ok = false;
                            break;
                        }
                    }
                    if (ok)
                        break;
                    coord = SystemRandom.Inst.GetItem(coords);
                }

                if (i >= maxFailsPerItem)
                {
                    spawnInfo.fails++;
                    return spawnInfo;
                }

                Rotation4 rotation = Rotation4.Random(SystemRandom.Inst);
                MapObjectSpawnInfo updatedInfo = spawnInfo;
                bool result = false;
                // Tries the chosen height and then higher ones, stopping above 2 or at the first
                // height not allowed: with {0, 2} allowed and z = 0, only height 0 is tried.
                for (; coord.z <= 2 && acceptableHeights.Contains(coord.z); coord.z++)
                {
                    if (TryPlaceConstruct(updatedInfo.setting.ConstructSetting, coord, rotation, out Construct construct))
                    {
                        result = true;
                        break;
                    }
                    // A construct that could not be placed is returned to the pool; the next
                    // height gets a fresh one.
                    SimplePools.Despawn(construct);
                }
                if (result)
                    updatedInfo.curCount++;
                else
                    updatedInfo.fails++;
                return updatedInfo;
            }

            bool TryPlaceConstruct(ConstructSetting constructSetting, CubicGridCoord coord, Rotation4 rotation, out Construct construct)
            {
                // The construct is taken from a pool and positioned before CanPlaceConstruct
                // checks it. On failure it is handed back unplaced through the out parameter for
                // the caller to despawn.
                construct = Construct.Spawn(constructSetting);
                construct.Coord = coord;
                construct.Rotate = rotation;
                if (map.CanPlaceConstruct(construct))
                {
                    map.PlaceConstruct(construct);
                    construct.OnAddToMap(map);

                    // Recording the placement removes the cell from future picks and adds its
                    // ground position to the spacing check.
                    emptyCoords.Remove(coord);
                    solidCoords.Add(coord.XY);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Counters for one map-object entry, which leaves the loop once curCount reaches
        /// targetCount or fails reaches maxFailsPerItem.
        /// </summary>
        struct MapObjectSpawnInfo
        {
            public MapObjectSetting setting;
            public int targetCount;
            public int curCount;
            public int fails;
        }

        /// <summary>
        /// The same counters for one terrain prefab entry.
        /// </summary>
        struct TerrainPrefabInfo
        {
            public TerrainPrefabSetting setting;
            public int targetCount;
            public int curCount;
            public int fails;
        }

        /// <summary>
        /// Rotates an offset by quarter turns in the x-y plane, keeps z, and adds the result to
        /// center. DirCode 1 maps (1, 0, z) to (0, -1, z) and 2 negates both axes; any unknown code
        /// applies no rotation.
        /// </summary>
        internal static CubicGridCoord RotateCoord(CubicGridCoord center, CubicGridCoord original, Rotation4 rotation)
        {
            switch (rotation.DirCode)
            {
                case 0: return center + original;
                case 1: return center + new CubicGridCoord(original.y, -original.x, original.z);
                case 2: return center + new CubicGridCoord(-original.x, -original.y, original.z);
                case 3: return center + new CubicGridCoord(-original.y, original.x, original.z);
                default: return center + original;
            }
        }
    }
}
