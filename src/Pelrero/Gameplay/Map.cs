/*
 * Keeps a layered grid of cells keyed by cubic coordinate, built from the terrain's enabled
 * columns. Each cell holds a stack of floor items and at most one building. Constructs are placed
 * through PlaceConstruct, which pushes each item into its cell and then marks that cell and the
 * one above as dirty. A dirty cell recomputes its foundation and passability only when next read,
 * from its own top item and from the cell below it. Build tests turn per-cell results into
 * map-level flags, and SaveData rebuilds the map by clearing it, restoring size and terrain,
 * calling Init and then spawning the saved constructs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Utility;
using Pelrero.ConstructSystem;
using Pelrero.GridSystem;
using Utility.GameSystem.SaveSystem;
using Utility.GridSystem;
using Utility.DataStructure.SmartCollection;
using Utility.GeneralObject;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 网格地图，
    /// </summary>
    public class Map : ISavable
    {
        /// <summary>
        /// 初始化过
        /// </summary>
        private bool m_initialized;

        /// <summary>
        /// Created once in the constructor and never replaced; Clear empties it but keeps the same
        /// instance.
        /// </summary>
        public ConstructCollection Constructs { get; }
        public MapObject UObj { get; private set; }
        public Vector3Int Size { get; private set; }
        /// <summary>
        /// The map's y size runs along world z, so a size of (10, 6, 3) gives a center of (5, 0,
        /// 3); the height Size.z is ignored.
        /// </summary>
        public Vector3 CenterPosition => new Vector3(Size.x / 2f, 0, Size.y / 2f);

        /// <summary>
        /// 网格坐标字典
        /// </summary>
        private readonly Dictionary<CubicGridCoord, Cell> m_cellDict = new();

        /// <summary>
        /// 地形
        /// </summary>
        public MapTerrain Terrain { get; } = new();

        /// <summary>
        /// Configured in both Init overloads and parented to UObj's transform, so coordinate
        /// conversions go through the spawned map object.
        /// </summary>
        public CubicGrid Grid { get; } = new();

        public bool Initialized => m_initialized;

        public Map()
        {
            Constructs = new ConstructCollection();
        }

        /// <summary>
        /// Sets up a fresh map of the given size, including terrain. Calling it twice without Clear
        /// throws, unlike the parameterless Init, which returns silently.
        /// </summary>
        public void Init(Vector3Int size)
        {
            if (m_initialized)
            {
                throw new Exception("Map already initialized");
            }
            // The flag is set before any work is done, so an exception later in this method still
            // leaves the map marked as initialized.
            m_initialized = true;

            //初始化变量
            Size = size;
            
            // The map object must exist before the grid is configured, because Grid.Transform is
            // taken from it.
            UObj = MapObject.Spawn(this);

            //初始化网格
            Grid.mode = CubicGrid.GridModes.Pyramid;
            Grid.Size = 1f;
            Grid.Transform = UObj.transform;

            //初始化地形
            Terrain.Init(Size);
            
            // Cells exist only for enabled terrain columns, and each such column gets a cell for
            // every z from 0 to Size.z - 1. For example, a size of (4, 4, 3) with 10 enabled
            // columns yields 30 cells; a disabled column has no cells, so GetCell returns nothing
            // there.
            for (int x = 0; x < Size.x; x++)
            {
                for (int y = 0; y < Size.y; y++)
                {
                    if (!Terrain.TryGetCell((x, y), out var terrainCell) || !terrainCell.Enabled)
                    {
                        continue;
                    }
                    for (int z = 0; z < Size.z; z++)
                    {
                        var coord = (x, y, z);
                        var cell = new Cell(this, coord);
                        
                        m_cellDict.Add(coord, cell);
                    }
                }
            }

            // Called last, once every cell is already in the dictionary.
            UObj.Build();
        }

        /// <summary>
        /// Used by loading: it relies on Size and Terrain having been set and loaded beforehand,
        /// and it does not call Terrain.Init. It does nothing if the map is already initialized.
        /// </summary>
        public void Init()
        {
            if (Initialized)
            {
                return;
            }
            
            m_initialized = true;

            UObj = MapObject.Spawn(this);

            //初始化网格
            Grid.mode = CubicGrid.GridModes.Pyramid;
            Grid.Size = 1f;
            Grid.Transform = UObj.transform;
            
            for (int x = 0; x < Size.x; x++)
            {
                for (int y = 0; y < Size.y; y++)
                {
                    if (!Terrain.TryGetCell((x, y), out var terrainCell) || !terrainCell.Enabled)
                    {
                        continue;
                    }
                    for (int z = 0; z < Size.z; z++)
                    {
                        var coord = (x, y, z);
                        var cell = new Cell(this, coord);
                        
                        m_cellDict.Add(coord, cell);
                    }
                }
            }

            UObj.Build();
        }
        
        /// <summary>
        /// 清空地图
        /// </summary>
        public void Clear()
        {
            // Resetting the flag lets either Init overload run again afterwards. Size is kept,
            // which the loader relies on before it overwrites it.
            m_initialized = false;
            Terrain.Clear();
            m_cellDict.Clear();
            if (UObj)
            {
                UObj.Despawn();
                UObj = null;
            }

            // Each construct is despawned before the collection is emptied. RemoveConstruct, by
            // contrast, only detaches items from cells.
            foreach (var construct in Constructs)
            {
                construct.Despawn();
            }

            Constructs.Clear();
        }

        /// <summary>
        /// 指定单元是否是道路单元（无阻塞）
        /// </summary>
        public bool IsRoadCell(CubicGridCoord coord)
        {
            // Reading GroundPassability may trigger the cell's lazy recomputation. A coordinate
            // with no cell counts as not a road.
            var cell = GetCell(coord);
            if (cell == null)
            {
                return false;
            }
            return cell.GroundPassability != PassabilityUtility.Passability.None;
        }

        /// <summary>
        /// 地图中是否存在指定的网格
        /// </summary>
        public bool ContainsCell(CubicGridCoord coord)
        {
            return m_cellDict.ContainsKey(coord);
        }

        /// <summary>
        /// 获取网格
        /// </summary>
        public Cell GetCell(CubicGridCoord coord)
        {
            // Every caller treats a null result as a coordinate with no cell, either outside the
            // map or in a disabled column.
            return m_cellDict.TryGetValue(coord, false);
        }
        
        public void UpdateCell(CubicGridCoord coord)
        {
            var cell = GetCell(coord);
            cell?.UpdateConstructItems();
        }
        
        /// <summary>
        /// An item whose coordinate has no cell is silently skipped.
        /// </summary>
        private void PlaceConstructItem(ConstructItem item)
        {
            var cell = GetCell(item.WorldCoord);
            cell?.AddItem(item);
        }

        /// <summary>
        /// Removal goes through the cell the item was attached to, not through its current
        /// WorldCoord, so the lookup does not depend on where the item now points.
        /// </summary>
        private void RemoveConstructItem(ConstructItem item)
        {
            item.Cell?.RemoveItem(item);
        }

        /// <summary>
        /// Returns the building if one exists, otherwise the most recently added floor.
        /// </summary>
        public ConstructItem GetConstructItem(CubicGridCoord coord)
        {
            var cell = GetCell(coord);
            return cell?.GetTopItem();
        }

        public ConstructItem GetFloorItem(CubicGridCoord coord)
        {
            var cell = GetCell(coord);
            return cell?.GetTopFloorItem();
        }

        /// <summary>
        /// 指定网格的建筑信息
        /// </summary>
        public ConstructItem GetBuildingItem(CubicGridCoord coord)
        {
            var cell = GetCell(coord);
            return cell?.Building;
        }

        /// <summary>
        /// For Rail and RailPlatform this is always false. Any other position type not listed
        /// throws.
        /// </summary>
        public bool Contains(ConstructItemSetting setting, CubicGridCoord coord)
        {
            return setting.PositionType switch
            {
                PositionTypes.Floor => GetFloorItem(coord)?.Setting == setting,
                PositionTypes.Building => GetBuildingItem(coord)?.Setting == setting,
                PositionTypes.Rail => false,
                PositionTypes.RailPlatform => false,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        /// <summary>
        /// 指定网格的建筑
        /// </summary>
        public Construct GetConstruct(CubicGridCoord coord)
        {
            // Because it follows the top item, a cell holding both a building and floors yields
            // the building's construct.
            return GetConstructItem(coord)?.Construct;
        }
        
        /// <summary>
        /// 指定网格的下层地表建筑
        /// </summary>
        public Construct GetBuilding(CubicGridCoord coord)
        {
            return GetBuildingItem(coord)?.Construct;
        }

        /// <summary>
        /// 指定网格的地板
        /// </summary>
        public Construct GetFloor(CubicGridCoord coord)
        {
            return GetFloorItem(coord)?.Construct;
        }

        /// <summary>
        /// 获取指定位置的炮塔
        /// </summary>
        public TurretSystem.Turret GetTurret(CubicGridCoord coord)
        {
            // Null when the cell is missing or has no top item, or when the top item's construct
            // has no turret.
            return GetConstruct(coord)?.Turret;
        }

        /// <summary>
        /// 放置测试的结果
        /// </summary>
        public enum BuildTestResults
        {
            /// <summary>
            /// 可建造
            /// </summary>
            CanBuild = 0,
            
            /// <summary>
            /// 在地图外
            /// </summary>
            OutOfMap = 1 << 1,
            
            /// <summary>
            /// 被阻挡
            /// </summary>
            Blocked = 1 << 2,
            
            /// <summary>
            /// 无效的基础
            /// </summary>
            InvalidFoundation = 1 << 3,
            
            /// <summary>
            /// 超出地图高度限制
            /// </summary>
            ExceedMapHeightLimit = 1 << 4,
            
            /// <summary>
            /// 放置类型被禁用
            /// </summary>
            DisableBySetting = 1 << 5,
            
            /// <summary>
            /// 相同的实体完全重叠
            /// </summary>
            FloorFullyOverlapped = 1 << 6,
            
            /// <summary>
            /// 相同的实体部分重叠
            /// </summary>
            FloorPartialOverlapped = 1 << 7,
            
            /// <summary>
            /// 未知
            /// </summary>
            Unknown = 1 << -1,
        }
        
        /// <summary>
        /// 测试能否创建指定坐标的构造
        /// </summary>
        public BuildTestResults BuildableTest(ConstructItem item)
        {
            // Checks a single item. The height check comes before the cell lookup, because cells
            // exist only below Size.z. A z at or above the limit therefore reports
            // ExceedMapHeightLimit instead of OutOfMap.
            var coord = item.WorldCoord;
            //限制高度
            if (Size.z <= coord.z)
            {
                return BuildTestResults.ExceedMapHeightLimit;
            }
            var cell = GetCell(coord);
            if (cell == null)
            {
                return BuildTestResults.OutOfMap;
            }
            
            // A cell's FloorOverlapped maps to FloorFullyOverlapped here, because a single item
            // overlapping is the whole item overlapping.
            var r = cell.BuildableTest(item);
            switch (r)
            {
                case Cell.BuildTestResults.FloorOverlapped:
                    return BuildTestResults.FloorFullyOverlapped;
                case Cell.BuildTestResults.Blocked:
                    return BuildTestResults.Blocked;
                case Cell.BuildTestResults.InvalidFoundation:
                    return BuildTestResults.InvalidFoundation;
                case Cell.BuildTestResults.Unknown:
                    return BuildTestResults.Unknown;
            }
            // Reached for the cell's CanBuild result.
            return BuildTestResults.CanBuild;
        }

        /// <summary>
        /// Tests every item of one construct, without its sub constructs. The first hard failure
        /// returns at once, and floor overlaps are only counted.
        /// </summary>
        private BuildTestResults BuildableTestSingleConstruct(Construct construct)
        {
            if (construct.Items.IsEmpty())
            {
                return BuildTestResults.CanBuild;
            }

            // Counting decides the outcome: with 4 items, 4 overlaps give FloorFullyOverlapped, 1
            // overlap gives FloorPartialOverlapped, and 0 give CanBuild.
            int overlappedCount = 0;
            foreach (var item in construct.Items)
            {
                var coord = item.WorldCoord;
                //限制高度
                if (Size.z <= coord.z)
                {
                    return BuildTestResults.ExceedMapHeightLimit;
                }
                var cell = GetCell(coord);
                if (cell == null)
                {
                    return BuildTestResults.OutOfMap;
                }
                var testResult = cell.BuildableTest(item);
                switch (testResult)
                {
                    case Cell.BuildTestResults.FloorOverlapped:
                        overlappedCount++;
                        continue;
                    case Cell.BuildTestResults.Blocked:
                        return BuildTestResults.Blocked;
                    case Cell.BuildTestResults.InvalidFoundation:
                        return BuildTestResults.InvalidFoundation;
                    case Cell.BuildTestResults.Unknown:
                        return BuildTestResults.Unknown;
                }
            }
            
            // Reached only when no item failed outright. A construct with no items already
            // returned CanBuild above.
            if (overlappedCount == construct.Items.Count)
            {
                return BuildTestResults.FloorFullyOverlapped;
            }
            else if (overlappedCount > 0)
            {
                return BuildTestResults.FloorPartialOverlapped;
            }
            return BuildTestResults.CanBuild;
        }
        /// <summary>
        /// ORs together the results of each direct sub construct and of the construct itself; a sub
        /// construct's own sub constructs are not visited. CanBuild is 0, so it is the neutral
        /// start value. Mixed results combine: a fully overlapped sub construct plus a partially
        /// overlapped main gives 64 | 128 = 192. Note that Unknown is declared as 1 &lt;&lt; -1;
        /// the shift count is masked to 31, so it sets the sign bit.
        /// </summary>
        public BuildTestResults BuildableTest(Construct construct)
        {
            var result = BuildTestResults.CanBuild;
            foreach (var subConstruct in construct.SubConstructs)
            {
                result |= BuildableTestSingleConstruct(subConstruct);
            }
            result |= BuildableTestSingleConstruct(construct);
            return result;
        }

        /// <summary>
        /// Recurses depth-first through sub constructs and stops at the first blocked one.
        /// </summary>
        public bool IsBlocked(Construct construct)
        {
            if (IsBlocked_Internal(construct))
            {
                return true;
            }
            foreach (var subConstruct in construct.SubConstructs)
            {
                if (IsBlocked(subConstruct))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Stricter than BuildableTest: any existing floor blocks a floor item, whatever its
        /// setting. Items outside the map are not blocked, and position types other than Floor and
        /// Building are ignored.
        /// </summary>
        private bool IsBlocked_Internal(Construct construct)
        {
            foreach (var item in construct.Items)
            {
                var coord = item.WorldCoord;
                switch (item.Setting.PositionType)
                {
                    case PositionTypes.Floor:
                        if (GetFloorItem(coord) != null)
                        {
                            return true;
                        }
                        break;
                    case PositionTypes.Building:
                        if (GetBuildingItem(coord) != null)
                        {
                            return true;
                        }
                        break;
                }
            }
            return false;
        }

        public bool CanPlaceConstruct(Construct construct)
        {
            var result = BuildableTest(construct);
            return CanPlaceConstruct(result);
        }

        /// <summary>
        /// Matches exact values only, so a combined flag such as 192 from the example above is
        /// rejected even though it contains FloorPartialOverlapped.
        /// </summary>
        public bool CanPlaceConstruct(BuildTestResults result)
        {
            return result is BuildTestResults.CanBuild or BuildTestResults.FloorPartialOverlapped;
        }
        
        /// <summary>
        /// 放置改建筑
        /// </summary>
        public void PlaceConstruct(Construct construct)
        {
            // Does not run BuildableTest itself; callers test with CanPlaceConstruct first.
            foreach (var item in construct.Items)
            {
                PlaceConstructItem(item);
            }

            // Added to the collection only after its items are in cells; Add then refreshes the
            // construct's object.
            Constructs.Add(construct);
            
            //通知网格更新
            foreach (var item in construct.Items)
            {
                // The cell above is dirtied too, because its foundation and passability are read
                // from this cell as its BottomCell.
                if (item.Cell != null)
                {
                    item.Cell.SetDirty();
                    item.Cell.TopCell?.SetDirty();
                }

                // Looks the cell up again by coordinate and re-applies floor and building
                // visibility.
                UpdateCell(item.WorldCoord);
            }
            Debug.Log($"放置建筑: {construct.Setting.ShowName}, {construct.Coord}");
        }

        /// <summary>
        /// 移除该建筑
        /// </summary>
        public void RemoveConstruct(Construct construct)
        {
            // Constructs that are not on the map are ignored, so removing one twice does nothing.
            if (!Constructs.Contains(construct))
            {
                return;
            }
            // Cells are marked dirty before the item is detached; dirty is only a flag, so the new
            // contents are read on the next access.
            foreach (var item in construct.Items)
            {
                if (item.Cell != null)
                {
                    item.Cell.SetDirty();
                    item.Cell.TopCell?.SetDirty();
                    RemoveConstructItem(item);
                }
            }
            // The construct is not despawned here; only its cell links and its collection entry
            // are removed.
            Constructs.Remove(construct);

            Debug.Log($"移除建筑: {construct.Setting.ShowName}");
        }

        /// <summary>
        /// 移除指定坐标上的建筑
        /// </summary>
        public void RemoveConstruct(CubicGridCoord coord)
        {
            // Removes whichever construct owns the top item, so the building's construct is
            // removed in preference to the floor's.
            var construct = GetConstruct(coord);
            if (construct != null)
            {
                RemoveConstruct(construct);
            }
        }

        /// <summary>
        /// 设置放置的最低坐标
        /// </summary>
        public void SetLowestPlaceableCoord(Construct construct)
        {
            // Moves construct.Coord as it searches. For a start z of 0 and Size.z of 3, it tries z
            // = 0, 1 and 2 and keeps the first placeable height.
            var coord = construct.Coord;
            for (int z = coord.z; z < Size.z; z++)
            {
                construct.Coord = (coord.x, coord.y, z);
                if (CanPlaceConstruct(construct))
                {
                    return; //最低可放置坐标
                }
            }
            // No height passed, so the start coordinate is restored and the search falls back to
            // the lowest unblocked height.
            construct.Coord = coord;
            SetLowestNoBlockCoord(construct);
        }
        
        /// <summary>
        /// 设置放置的最低无阻挡坐标
        /// </summary>
        public void SetLowestNoBlockCoord(Construct construct)
        {
            // Like the search above, but it only requires IsBlocked to be false rather than a full
            // build test.
            var coord = construct.Coord;
            for (int z = coord.z; z < Size.z; z++)
            {
                construct.Coord = (coord.x, coord.y, z);
                if (!IsBlocked(construct))
                {
                    return; //最低无阻挡坐标
                }
            }
            // When every height is blocked, z becomes Size.z, one layer above the grid, which
            // BuildableTest reports as ExceedMapHeightLimit.
            construct.Coord = (coord.x, coord.y, Size.z);
        }

        /// <summary>
        /// Produces the key of the path node for a coordinate. Most cells have a single node with
        /// index 0.
        /// </summary>
        public GamePathNodeKey GetPathNodeKey(CubicGridCoord coord, PassabilityUtility.Passability op = default)
        {
            var cell = GetCell(coord);
            if (cell != null)
            {
                // A crossroad building splits its cell into two nodes: movement entering or
                // exiting through Front or Back uses index 1, and any other movement uses index 0.
                // With the default op, index 0 is used.
                if (cell.IsSpecialType(ConstructItemTypes.Crossroad))
                {
                    if (op.Enter.ContainsAny(DirectionCode.Front | DirectionCode.Back) || 
                        op.Exit.ContainsAny(DirectionCode.Front | DirectionCode.Back) )
                    {
                        return new GamePathNodeKey(coord, 1);
                    }
                }
            }
            return new GamePathNodeKey(coord, 0);
        }
        
        /// <summary>
        /// Limits x and z to the map area plus half a cell on each side; y passes through
        /// unchanged.
        /// </summary>
        public Vector3 Clamp(Vector3 position)
        {
            // The x range uses Size.x and the world-z range uses Size.y. With a cell size of 1 and
            // Size.x of 10, x is bounded to the range -0.5 to 10.5.
            var x = position.x.Clamp(-Grid.CellSize / 2, Size.x + Grid.CellSize / 2, ClampTypes.Keep);
            var z = position.z.Clamp(-Grid.CellSize / 2, Size.y + Grid.CellSize / 2, ClampTypes.Keep);
            return new Vector3(x, position.y, z);
        }
        
        public CubicGridCoord PosToCoord(Vector3 position)
        {
            return Grid.PosToCoord(position);
        }
        
        public Vector3 CoordToPos(CubicGridCoord coord)
        {
            return Grid.CoordToPos(coord);
        }
        
        #region ISavable

        Type ISavable.SaveDataType => typeof(SaveData);

        #endregion

        public class SaveData : BaseSaveData<Map>
        {
            public Vector3Int size;
            public MapTerrain.SaveData terrain;
            public List<Construct.ConstructSaveData> constructs = new();

            /// <summary>
            /// Uses &amp;= instead of stopping early, so IsValid runs on the terrain and on every
            /// construct even after one of them fails.
            /// </summary>
            public override bool IsValid()
            {
                bool valid = true;
                valid &= terrain.IsValid();
                foreach (var construct in constructs)
                {
                    valid &= construct.IsValid();
                }

                return valid;
            }

            protected override void OnSaveData(SaveContext context)
            {
                // Size is saved separately because loading needs it before Init rebuilds the
                // cells.
                size = Obj.Size;

                // 保存地块暂时不需要, 是在战斗外的编辑器设定的
                context.SaveData(Obj.Terrain, out terrain);
                
                // 保存建造数据
                constructs.Clear();
                foreach (var construct in Obj.Constructs)
                {
                    // Terrain-type constructs are left out of the construct list.
                    if (construct.Setting.ConstructType == ConstructTypes.Terrain)
                    {
                        continue;
                    }
                    var data = (Construct.ConstructSaveData)context.SaveData(construct);
                    constructs.Add(data);
                }
            }
            
            /// <summary>
            /// The order matters. Clear despawns the existing constructs and resets the initialized
            /// flag, so the following Init is not skipped. Size and terrain must be in place before
            /// Init, because Init reads both when it creates the cells.
            /// </summary>
            protected override void OnLoadObj(LoadContext context)
            {
                Obj.Clear();
                Obj.Size = size;

                // 加载地形
                context.LoadObj(terrain, Obj.Terrain);
                
                
                // The parameterless overload is used so the terrain that was just loaded is not
                // re-initialized.
                Obj.Init();
                
                // Runs after Init, once the cells and the map object exist.
                Main.Battle.ConstructLogic.UpdateTerrain();
                
                // The battle's root object is created on demand, so loading also works before
                // anything else has made it.
                if (Main.Battle.RootObject is null)
                {
                    Main.Battle.RootObject = new GameObject("GameRoot");
                }
                Obj.UObj.transform.SetParent(Main.Battle.RootObject.transform);
                
                // Each saved construct is spawned through Construct.Spawn. After loading, turret
                // constructs are also registered with the battle.
                context.LoadObjs(constructs,
                    (data) => Construct.Spawn(),
                    onLoad: construct =>
                    {
                        if (construct.Setting.IsTurret)
                        {
                            Main.Battle.Turret_OnAddToBattle(construct.Turret);
                        }
                    });
            }
        }

        /// <summary>
        /// Tracks every placed construct, with groupings by setting and by construct type. Both
        /// groupings are created once in the constructor over this collection.
        /// </summary>
        public class ConstructCollection : BaseSmartCollection<Construct>
        {
            public Grouped<ConstructSetting> GroupBySetting { get; }
            public Grouped<ConstructTypes> GroupByType { get; }

            public ConstructCollection()
            {
                GroupBySetting = this.GroupBy(c => c.Setting);
                GroupByType = this.GroupBy(c => c.Setting.ConstructType);
            }

            /// <summary>
            /// After the base add, the construct's object is refreshed; Remove and Clear only
            /// forward to the base collection.
            /// </summary>
            public void Add(Construct construct)
            {
                base.Add(construct);
                construct.UObj_Update();
            }

            public void Remove(Construct construct)
            {
                base.Remove(construct);
            }
            
            public void Clear()
            {
                base.Clear();
            }
            
            
            /// <summary>
            /// 核心建筑
            /// </summary>
            public Grouped<ConstructTypes>.Group Cores => GroupByType[ConstructTypes.Core];

            /// <summary>
            /// 生成器 
            /// </summary>
            public Grouped<ConstructTypes>.Group Spawners => GroupByType[ConstructTypes.Spawner];
            
            /// <summary>
            /// 默认生成器
            /// </summary>
            public Grouped<ConstructSetting>.Group DefaultSpawners => GroupBySetting[SettingCenter.GetSetting<ConstructSetting>("spawner", false)];

            /// <summary>
            /// 炮塔
            /// </summary>
            public Grouped<ConstructTypes>.Group Turrets => GroupByType[ConstructTypes.Turret];
        }

        /// <summary>
        /// 单个网格的数据
        /// </summary>
        public class Cell
        {
            /// <summary>
            /// Every read of GroundPassability, AirPassability or FoundationType goes through here,
            /// so a dirty cell is recomputed lazily on its first access.
            /// </summary>
            private CellInfo Info => TryUpdateInfo().m_info;
            
            private class CellInfo
            {
                public PassabilityUtility.Passability groundPassability;
                public PassabilityUtility.Passability airPassability;
                public ConstructItemSetting.FoundationTypes foundationType;
                /// <summary>
                /// Starts out true, so a new cell computes its info on first use.
                /// </summary>
                public bool dirty = true;
            }

            /// <summary>
            /// A single instance per cell, updated in place and never replaced.
            /// </summary>
            private readonly CellInfo m_info = new CellInfo();
            
            /// <summary>
            /// 所属地图
            /// </summary>
            public Map Map { get; }

            /// <summary>
            /// 位置
            /// </summary>
            public CubicGridCoord Coord { get; }

            /// <summary>
            /// Used as a stack: the last floor added is the top floor, and Floors is a read-only
            /// view of this list created in the constructor.
            /// </summary>
            private readonly List<ConstructItem> m_floors = new();
            public ReadOnlyCollection<ConstructItem> Floors { get; private set; }

            /// <summary>
            /// 建筑逻辑
            /// </summary>
            public ConstructItem Building { get; private set; }

            /// <summary>
            /// 该单元地块的可通行属性
            /// 最终计算后的结果
            /// </summary>
            public PassabilityUtility.Passability GroundPassability => Info.groundPassability;

            /// <summary>
            /// 该单元地块的空中可通行属性
            /// 最终计算后的结果
            /// </summary>
            public PassabilityUtility.Passability AirPassability => Info.airPassability;
            
            /// <summary>
            /// 地面基础类型
            /// 最终计算后的结果
            /// </summary>
            public ConstructItemSetting.FoundationTypes FoundationType => Info.foundationType;


            /// <summary>
            /// 相邻上层网格
            /// </summary>
            public Cell TopCell => Map.GetCell(Coord + CubicGridCoord.PosZ);

            /// <summary>
            /// 相邻下层网格
            /// </summary>
            public Cell BottomCell => Map.GetCell(Coord + CubicGridCoord.NegZ);
            
            /// <summary>
            /// Only raises the flag; the cost of recomputing is paid on the next read of the info.
            /// </summary>
            public void SetDirty()
            {
                m_info.dirty = true;
            }

            public Cell(Map map, CubicGridCoord coord)
            {
                Map = map;
                Coord = coord;

                Floors = m_floors.ToReadOnly();
            }
            
            /// <summary>
            /// Null when the cell has no floors.
            /// </summary>
            public ConstructItem GetTopFloorItem()
            {
                return Floors.TryGetLast();
            }

            public bool TryGetFloorItem(out ConstructItem floor)
            {
                floor = GetTopFloorItem();
                return floor != null;
            }

            /// <summary>
            /// 获取最上层的建筑, 地板在建筑下层, 
            /// </summary>
            public ConstructItem GetTopItem()
            {
                // A building always ranks above floors, whatever order they were added in.
                if (Building != null)
                {
                    return Building;
                }
                return Floors.TryGetLast();
            }

            /// <summary>
            /// 是否存在地板
            /// </summary>
            public bool HasFloor => Floors.Count > 0;

            /// <summary>
            /// 如果脏了就更新数据
            /// </summary>
            private Cell TryUpdateInfo()
            {
                // Returns this so the Info property can chain straight to m_info.
                if (!m_info.dirty)
                {
                    return this;
                }

                // The flag is cleared before the calculation, and nothing below sets it again.
                m_info.dirty = false;
                
                // Read once here; it is null at the bottom layer or in a missing column.
                var bottomCell = BottomCell;

                // The cell's own top floor decides the foundation. Without one, the building
                // directly below supplies its TopFoundationType, and otherwise the foundation is
                // None. The cell's own building never affects it.
                ConstructItemSetting.FoundationTypes CalcFoundation()
                {
                    if (TryGetFloorItem(out var floor))
                    {
                        if (floor?.Setting != null)
                        {
                            return floor.Setting.FoundationType;
                        }
                    }

                    var bottomBuilding = bottomCell?.Building;
                    if (bottomBuilding?.Setting != null)
                    {
                        return bottomBuilding.Setting.TopFoundationType;
                    }
                    
                    return ConstructItemSetting.FoundationTypes.None;
                }

                m_info.foundationType = CalcFoundation();
                
                // Each layer's result is what is provided minus what is blocked. Ground starts
                // with nothing provided, so it needs some item to be passable; air starts fully
                // open and can only be narrowed by blocks.
                var pGroundProvide = PassabilityUtility.Passability.None;
                var pGroundBlock = PassabilityUtility.Passability.None;
                var pAirProvide = PassabilityUtility.Passability.All;
                var pAirBlock = PassabilityUtility.Passability.None;
                // Each property is rotated by the item's world rotation before it is merged, so a
                // rotated item opens and blocks the matching directions.
                void AddCellProperty(CellProperty property, Rotation4 rotate)
                {
                    pGroundProvide.Add(PassabilityUtility.Rotate(property.groundPassabilityProp.provide, rotate));
                    pGroundBlock.Add(PassabilityUtility.Rotate(property.groundPassabilityProp.block, rotate));
                
                    pAirProvide.Add(PassabilityUtility.Rotate(property.flyingPassabilityProp.provide, rotate));
                    pAirBlock.Add(PassabilityUtility.Rotate(property.flyingPassabilityProp.block, rotate));
                }
                
                
                //首先计算最上层的实体属性
                if (Building?.Setting != null)
                {
                    // Only one of this cell's own items counts: the building if it exists,
                    // otherwise the top floor.
                    AddCellProperty(Building.Setting.CellProperty, Building.WorldRotate);
                }
                else
                {
                    if (TryGetFloorItem(out var floor))
                    {
                        if (floor?.Setting != null)
                        {
                            AddCellProperty(floor.Setting.CellProperty, floor.WorldRotate);
                        }
                    }
                }
                
                //计算下层的其余属性
                if (bottomCell != null)
                {
                    // The cell below adds its TopCellProperty only where its setting has AffectTop
                    // set. Its top floor and its building are each considered.
                    if (bottomCell.TryGetFloorItem(out var floor))
                    {
                        if (floor?.Setting != null)
                        {
                            if (floor.Setting.AffectTop)
                            {
                                AddCellProperty(floor.Setting.TopCellProperty, floor.WorldRotate);
                            }
                        }
                    }

                    var bBuilding = bottomCell.Building;
                    if (bBuilding?.Setting != null)
                    {
                        if (bBuilding.Setting.AffectTop)
                        {
                            AddCellProperty(bBuilding.Setting.TopCellProperty, bBuilding.WorldRotate);
                        }
                    }
                }
                
                // Blocks are subtracted after every contribution has been merged. A block from the
                // cell below therefore removes a direction even if this cell's own item provides
                // it.
                pGroundProvide.Remove(pGroundBlock);
                m_info.groundPassability = pGroundProvide;

                pAirProvide.Remove(pAirBlock);
                m_info.airPassability = pAirProvide;

                return this;
            }

            /// <summary>
            /// Links the item to this cell first, then files it by position type. Rail types throw
            /// after that link has already been made.
            /// </summary>
            private void InternalAdd(ConstructItem item)
            {
                item.OnAddToCell(this);
                switch (item.Setting.PositionType)
                {
                    case PositionTypes.Floor:
                        // Appended last, so the new floor becomes the top floor.
                        m_floors.Add(item);
                        break;
                    case PositionTypes.Building:
                        // Overwrites any existing building reference; BuildableTest normally
                        // prevents a second building.
                        Building = item;
                        break;
                    case PositionTypes.Rail:
                    case PositionTypes.RailPlatform:
                        throw new NotImplementedException();
                }
            }

            private void InternalRemove(ConstructItem item)
            {
                // Ignores items attached to a different cell or to no cell, so removal never
                // detaches another cell's item.
                if (item.Cell != this)
                {
                    return;
                }
                item.OnRemovedFromCell();
                switch (item.Setting.PositionType)
                {
                    case PositionTypes.Floor:
                        m_floors.Remove(item);
                        break;
                    case PositionTypes.Building:
                        Building = null;
                        break;
                    case PositionTypes.Rail:
                    case PositionTypes.RailPlatform:
                        throw new NotImplementedException();
                }
            }

            private bool InternalCanAdd(BuildTestResults testResult)
            {
                return testResult is BuildTestResults.CanBuild or BuildTestResults.FloorOverlapped;
            }
            
            /// <summary>
            /// Returns one of the cell-level codes for a single item in this cell. Reading
            /// FoundationType here may trigger the lazy recomputation.
            /// </summary>
            public BuildTestResults BuildableTest(ConstructItem item)
            {
                BuildTestResults CanAddFloor()
                {
                    // The foundation is checked first, so a floor on an unsupported foundation
                    // reports InvalidFoundation even when it would also overlap.
                    if (!CanBuildOnFoundation(item.Setting.BuildableFoundation))
                    {
                        return BuildTestResults.InvalidFoundation;
                    }

                    //建筑优先级高于地板，且不允许存在两层建筑.
                    if (Building != null)
                    {
                        // An existing building makes the floor an overlap rather than a failure,
                        // and the map-level test counts it as such.
                        return BuildTestResults.FloorOverlapped;
                    }

                    //存在重复建筑.
                    if (Floors.Count > 0 && GetTopFloorItem().Setting == item.Setting)
                    {
                        //不能覆盖同类型的地板
                        return BuildTestResults.FloorOverlapped;
                    }

                    return BuildTestResults.CanBuild; //正常覆盖

                }
                
                BuildTestResults CanAddBuilding()
                {
                    // This looks one layer below within the item's own construct, not on the map.
                    // If the construct has its own building there and this cell already holds
                    // floors, the building is blocked.
                    var bBuilding = item.Construct?.Items.GetBuilding(item.LocalCoord + CubicGridCoord.NegZ);
                    //构造对底部的地板冲突
                    var floor = item.Construct?.Items.GetFloor(item.LocalCoord);
                    if (bBuilding != null && Floors.Count > 0)
                    {
                        return BuildTestResults.Blocked;
                    }
                    
                    //不允许在两个建筑类型的旁边(底端不能覆盖建筑)
                    if (Building != null)
                    {
                        // A cell keeps at most one building, so any existing building blocks.
                        return BuildTestResults.Blocked;
                    }

                    //地形检查
                    if (!CanBuildOnFoundation(item.Setting.BuildableFoundation))
                    {
                        return BuildTestResults.InvalidFoundation;
                    }

                    return BuildTestResults.CanBuild;
                }

                BuildTestResults CanAddRail()
                {
                    throw new NotImplementedException();
                }

                BuildTestResults CanAddRailPlatform()
                {
                    throw new NotImplementedException();
                }

                bool CanBuildOnFoundation(ConstructItemSetting.FoundationTypes requirement)
                {
                    // Bitwise test: the item's allowed foundations must share at least one flag
                    // with this cell's foundation.
                    return (requirement & FoundationType) > 0;
                }

                // Any position type not listed here maps to Unknown instead of throwing.
                return item.Setting.PositionType switch
                {
                    PositionTypes.Floor => CanAddFloor(),
                    PositionTypes.Building => CanAddBuilding(),
                    PositionTypes.Rail => CanAddRail(),
                    PositionTypes.RailPlatform => CanAddRailPlatform(),
                    _ => BuildTestResults.Unknown
                };
            }
            
            public void AddItem(ConstructItem item)
            {
                InternalAdd(item);
                UpdateConstructItems();
            }

            public void RemoveItem(ConstructItem item)
            {
                InternalRemove(item);
                UpdateConstructItems();
            }

            /// <summary>
            /// 更新该格内的所有建筑 
            /// </summary>
            public void UpdateConstructItems()
            {
                // Visibility rule: the building is always shown, and only the topmost floor can be
                // visible. That floor is hidden when the building's HideFloor is set, and all
                // lower floors are hidden.
                bool hideAllFloor = false;
                if (Building != null)
                {
                    Building.SetUObjActive(true);
                    hideAllFloor = Building?.Setting?.HideFloor ?? false;
                }

                for (int i = 0; i < Floors.Count; i++)
                {
                    var floor = Floors[i];
                    if (i == Floors.Count - 1)
                    {
                        floor.SetUObjActive(!hideAllFloor);
                    }
                    else
                    {
                        floor.SetUObjActive(false);
                    }
                }
            }

            /// <summary>
            /// 顶层实体是不是指定的类型
            /// </summary>
            public bool IsSpecialType(ConstructItemTypes type)
            {
                // Only the building is checked; floors never match.
                return Building != null && Building.Setting != null && Building.Setting.ConstructItemType == type;
            }

            /// <summary>
            /// 单个网格的放置测试结果
            /// </summary>
            public enum BuildTestResults
            {
                /// <summary>
                /// Plain sequential codes, not flags; Map.BuildableTest translates each one into
                /// the map-level flag values.
                /// </summary>
                CanBuild = 0,
                FloorOverlapped = 1,
                Blocked = 2,
                InvalidFoundation = 3,
                Unknown = 4,
            }
        }
    }
}
