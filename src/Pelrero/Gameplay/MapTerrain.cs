/*
 * Stores a map's terrain as a grid of cells indexed by x and y, each with an enabled flag, a
 * height counting stacked blocks and a random lock flag. Init fills the grid with default cells;
 * setters copy a cell, change it and write it back, ignoring coordinates outside the grid. Queries
 * answer bounds, emptiness, surface and neighbor-pattern questions, the Build methods turn enabled
 * cells into Construct items, and SaveData packs each cell into one byte.
 */
using System;
using Utility;
using static Utility.Buffers;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.TilingSystem;
using Utility.GridSystem;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using UnityEngine;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 地图地形层。
    /// </summary>
    public class MapTerrain : ISavable
    {
        //======================================================================
        // 类型定义

        /// <summary>
        /// <see cref="MapTerrain"/> 的保存数据。
        /// </summary>
        public class SaveData : BaseSaveData<MapTerrain>
        {
            //======================================================================
            // 变量

            public Vector3Int size;
            /// <summary>
            /// One byte per cell, indexed like m_cells; bits 0 to 3 hold the height, bit 4 the
            /// enabled flag and bit 5 the random lock.
            /// </summary>
            public byte[,] byteCells;

            //======================================================================
            // 方法

            //  ==============================
            //  << 裁判方法：检查存储是否有效 >>

            /// <inheritdoc/>
            public override bool IsValid()
            {
                bool flag = true;

                flag &= byteCells != null;
                if (!flag) return false;
                // Only x and y are compared, since the array has no z dimension.
                flag &= byteCells.GetLength(0) == size.x;
                flag &= byteCells.GetLength(1) == size.y;

                return flag;
            }

            //  =============================
            //  << 方法 : 保存对象：MapTerrain >>

            /// <inheritdoc/>
            protected override void OnSaveData(SaveContext context)
            {
                size = Obj.Size;
                byteCells = new byte[size.x, size.y];
                // The loops follow the dimensions of m_cells while byteCells is sized from Size;
                // Init and OnLoadObj create both from the same size.
                for (int i = 0; i < Obj.m_cells.GetLength(0); ++i)
                {
                    for (int j = 0; j < Obj.m_cells.GetLength(1); ++j)
                    {
                        Cell cell = Obj.m_cells[i, j];

                        // Only the low four bits of the height are kept, so heights from 0 to 15
                        // round-trip unchanged.
                        int _height = cell.Height & 0b00001111;

                        int _enabled = cell.Enabled ? 1 : 0;
                        _enabled <<= 4;

                        int _locked = cell.RandomLocked ? 1 : 0;
                        _locked <<= 5;

                        // The parts occupy separate bits, so adding equals OR-ing them; for height
                        // 3, enabled and locked the byte is 3 + 16 + 32 = 51, and the largest
                        // possible value, 63, fits in a byte.
                        int value = _height + _enabled + _locked;
                        byteCells[i, j] = Convert.ToByte(value);
                    }
                }
            }

            //  =============================
            //  << 方法 : 读取对象：MapTerrain >>

            /// <inheritdoc/>
            protected override void OnLoadObj(LoadContext context)
            {
                Obj.Size = size;
                Obj.m_cells = new Cell[size.x, size.y];
                for (int i = 0; i < Obj.m_cells.GetLength(0); ++i)
                {
                    for (int j = 0; j < Obj.m_cells.GetLength(1); ++j)
                    {
                        int value = Convert.ToInt32(byteCells[i, j]);

                        // Unpacks in reverse: for 51, 51 >> 5 gives locked 1, 51 % 32 leaves 19,
                        // 19 >> 4 gives enabled 1 and 19 % 16 leaves height 3.
                        int _locked = value >> 5;
                        value %= 32;

                        int _enabled = value >> 4;
                        value %= 16;

                        // Array elements are variables, so these setters change the stored struct
                        // in place, unlike a Cell copied out through GetCell.
                        Obj.m_cells[i, j].Height = value;
                        Obj.m_cells[i, j].Enabled = _enabled > 0;
                        Obj.m_cells[i, j].RandomLocked = _locked > 0;
                    }
                }
            }
        }

        /// <summary>
        /// 格子。
        /// </summary>
        public struct Cell
        {
            public bool Enabled { get; set; }

            /// <summary>
            /// Number of stacked blocks in the column; blocks fill layers 0 to Height - 1, and
            /// SetHeight keeps it between 0 and Size.z.
            /// </summary>
            public int Height { get; set; }

            public bool RandomLocked { get; set; }

            /// <summary>
            /// default(Cell) has Enabled false, so a cell counts as enabled only after Init, Reset
            /// or SetEnabled gives it that value; Default is the enabled, flat, unlocked state.
            /// </summary>
            public static readonly Cell Default = new Cell
            {
                Enabled = true,
                Height = 0,
                RandomLocked = false
            };
        }

        //======================================================================
        // 变量

        /// <summary>
        /// 格子组。
        /// </summary>
        private Cell[,] m_cells;

        //======================================================================
        // 属性

        /// <summary>
        /// 大小。
        /// </summary>
        public Vector3Int Size { get; private set; }

        //======================================================================
        // 方法

        //  =============================
        //  << 方法 : 初始化 >>

        /// <summary>
        /// 初始化。
        /// </summary>
        public void Init(Vector3Int size)
        {
            Size = size;
            Clear();
            m_cells = new Cell[size.x, size.y];
            for (int i = 0; i < size.x; ++i)
            {
                for (int j = 0; j < size.y; ++j)
                {
                    m_cells[i, j] = Cell.Default;
                }
            }
        }

        //  =============================
        //  << 方法 : 清除 >>

        /// <summary>
        /// 清除。
        /// </summary>
        public void Clear()
        {
            m_cells = null;
        }

        //  =============================
        //  << 方法 : 访问 >>

        /// <summary>
        /// 检查坐标是否有效。
        /// </summary>
        public bool ContainsCell(SquareGridCoord coord)
        {
            // Bounds come from Size rather than from the array, and the z component is not
            // checked.
            if(coord.x < 0) return false;
            if (coord.x >= Size.x) return false;
            if(coord.y < 0) return false;
            if (coord.y >= Size.y) return false;
            return true;
        }

        /// <summary>
        /// 检查是否有该坐标格子，并抛出异常。
        /// </summary>
        public void AssertCell(SquareGridCoord coord)
        {
            if (!ContainsCell(coord))
            {
                throw new Exception(string.Format("Coord out of range: {0}", coord));
            }
        }

        /// <summary>
        /// 访问格子。
        /// </summary>
        public Cell GetCell(SquareGridCoord coord)
        {
            AssertCell(coord);
            // Cell is a struct, so this returns a copy; changes to it do not reach the grid until
            // written back through a setter.
            return m_cells[coord.x, coord.y];
        }

        /// <summary>
        /// 尝试获取格子。
        /// </summary>
        public bool TryGetCell(SquareGridCoord coord, out Cell cell)
        {
            if (ContainsCell(coord))
            {
                cell = m_cells[coord.x, coord.y];
                return true;
            }
            // A missing cell comes out as default(Cell), whose Enabled is false, so callers that
            // also test Enabled treat outside cells as disabled.
            cell = default(Cell);
            return false;
        }

        /// <summary>
        /// 设置当前地形是否启用。
        /// </summary>
        public void SetEnabled(SquareGridCoord coord, bool value)
        {
            if(TryGetCell(coord, out Cell cell))
            {
                // Unlike SetHeight and SetRandomLock, this also works on a disabled cell, and
                // disabling keeps the stored height and lock.
                cell.Enabled = value;
                m_cells[coord.x, coord.y] = cell;
            }
        }
        /// <summary>
        /// 设置当前地形厚度。
        /// </summary>
        public void SetHeight(SquareGridCoord coord, int value)
        {
            if (TryGetCell(coord, out Cell cell))
            {
                if (cell.Enabled)
                {
                    // Heights are bound to 0 through Size.z; with Size.z of 3, a value of 5 stores
                    // 3 and -2 stores 0. Disabled cells are left unchanged.
                    cell.Height = NumberEX.Clamp(value, 0, Size.z);
                    m_cells[coord.x, coord.y] = cell;
                }
            }
        }

        /// <summary>
        /// 设置地块随机锁定。
        /// </summary>
        public void SetRandomLock(SquareGridCoord coord, bool value)
        {
            if (TryGetCell(coord, out Cell cell))
            {
                if (cell.Enabled)
                {
                    cell.RandomLocked = value;
                    m_cells[coord.x, coord.y] = cell;
                }
            }
        }

        /// <summary>
        /// 重置地块属性。
        /// </summary>
        public void Reset(SquareGridCoord coord)
        {
            if (TryGetCell(coord, out Cell cell))
            {
                // Restores Default, which also re-enables the cell; outside coordinates are
                // ignored.
                m_cells[coord.x, coord.y] = Cell.Default;
            }
        }

        /// <summary>
        /// 检查当前地块是否启用。
        /// </summary>
        public bool IsEnabled(SquareGridCoord coord)
        {
            if(TryGetCell(coord, out Cell cell))
            {
                return cell.Enabled;
            }
            return false;
        }

        /// <summary>
        /// 获取厚度。
        /// </summary>
        public int GetHeight(SquareGridCoord coord)
        {
            // Returns -1 for both disabled and outside cells; past this check the coordinate is in
            // range, so GetCell cannot throw.
            if (!IsEnabled(coord)) return -1;
            return GetCell(coord).Height;
        }

        /// <summary>
        /// 检查当前位置是否为空。
        /// </summary>
        public bool IsEmpty(Vector3Int coord3d)
        {
            // 如果是厚度未达到，则为空
            if (TryGetCell((coord3d.x, coord3d.y), out var cell) && cell.Enabled && cell.Height <= coord3d.z)
            {
                // A column of height h fills layers 0 to h - 1, so with height 2, layers 2 and up
                // are empty and layers 0 and 1 are not. Outside or disabled columns are never
                // reported empty.
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查当前位置是否为地块表面。
        /// </summary>
        public bool IsTerrainSurface(Vector3Int coord3d)
        {
            // The surface is the first empty layer on top of the stack, so a flat cell of height 0
            // has its surface at layer 0.
            if (TryGetCell((coord3d.x, coord3d.y), out var cell) && cell.Enabled && cell.Height == coord3d.z)
            {
                return true;
            }

            return false;
        }

        //  =============================
        //  << 裁判方法：获取邻接模式 >>

        /// <summary>
        /// 查询当前地块指定高度的邻接模式。
        /// </summary>
        public SquareAdjacencyPattern GetAdjacencyPattern(SquareGridCoord coord, int h)
        {
            // Heights from 0 to Size.z inclusive are accepted; anything else throws
            // IndexOutOfRangeException.
            if (h < 0 || h > Size.z) throw new IndexOutOfRangeException();

            using var buffer = SpawnList<bool>();
            foreach (var v in SquareGridCoord.Neighbors8)
            {
                if (TryGetCell(coord + v, out var cell))
                {
                    // A neighbor is marked when its column reaches at least height h; Enabled is
                    // not checked, so a disabled neighbor counts by its stored height, and outside
                    // neighbors are false.
                    var __h = cell.Height >= h;
                    buffer.Add(__h);
                }
                else
                {
                    buffer.Add(false);
                }
            }
            // The flags follow the order of SquareGridCoord.Neighbors8; the using declaration
            // disposes the pooled list when the method returns.
            return new SquareAdjacencyPattern(buffer);
        }

        /// <summary>
        /// 检查当前地块邻接缺失情况。
        /// </summary>
        public SquareAdjacencyPattern GetBorderAdjacencyPattern(SquareGridCoord coord)
        {
            if(TryGetCell(coord, out var cell) && cell.Enabled)
            {
                // An enabled cell returns SquareAdjacencyPattern.Full without looking at its
                // neighbors.
                return SquareAdjacencyPattern.Full;
            }
            else
            {
                using var buffer = SpawnList<bool>();
                foreach (var v in SquareGridCoord.Neighbors8)
                {
                    if (TryGetCell(coord + v, out var _cell) && _cell.Enabled)
                    {
                        // The sense is inverted against GetAdjacencyPattern: true marks a neighbor
                        // that is outside or disabled, false one that is enabled.
                        buffer.Add(false);
                    }
                    else
                    {
                        buffer.Add(true);
                    }
                }
                return new SquareAdjacencyPattern(buffer);
            }
        }

        //  =============================
        //  << 方法 : 构造 >>

        /// <summary>
        /// 构造地面构件。
        /// </summary>
        public Construct BuildGround()
        {
            var setting = SettingCenter.GetSetting<BattleModelSingletonSetting>().GroundSetting;
            var construct = Construct.Spawn(setting);
            for (int i = 0; i < Size.x; ++i)
            {
                for(int j = 0; j < Size.y; ++j)
                {
                    if(TryGetCell((i, j), out var cell) && cell.Enabled)
                    {
                        // One ground item per enabled cell, always at layer 0 whatever the cell's
                        // height.
                        construct.Items.AddNew(setting.SharedItem, (i, j, 0));
                    }
                }
            }
            construct.UObj_Update();
            return construct;
        }

        /// <summary>
        /// 构造地形构件。
        /// </summary>
        public Construct BuildTerrain()
        {
            var setting = SettingCenter.GetSetting<BattleModelSingletonSetting>().TerrainSetting;
            var construct = Construct.Spawn(setting);
            for (int i = 0; i < Size.x; ++i)
            {
                for (int j = 0; j < Size.y; ++j)
                {
                    if (TryGetCell((i, j), out var cell) && cell.Enabled)
                    {
                        var height = cell.Height;
                        // One block per filled layer from 0 to height - 1, so a height 0 cell adds
                        // nothing and height 3 adds layers 0, 1 and 2; each block is moved down
                        // 0.01 on the y axis.
                        for (int k = 0; k < height; ++k)
                        {
                            construct.Items.AddNew(
                                setting.SharedItem,
                                (i, j, k)
                                ).LocalPositionOffset += new Vector3(0f, -0.01f);
                        }
                    }
                }
            }
            // Called once after every item has been added, before the construct goes to the
            // caller.
            construct.UObj_Update();
            return construct;
        }

        /// <summary>
        /// 构造表面构件。
        /// </summary>
        public Construct BuildSurface(ConstructSetting constructSetting)
        {
            var construct = Construct.Spawn(constructSetting);
            for (int i = 0; i < Size.x; ++i)
            {
                for (int j = 0; j < Size.y; ++j)
                {
                    if (TryGetCell((i, j), out var cell) && cell.Enabled)
                    {
                        int height = cell.Height;
                        // Only flat cells of height 0 get a surface item, placed at layer 0;
                        // raised cells get none.
                        if(height == 0)
                            construct.Items.AddNew(constructSetting.SharedItem, (i, j, height));
                    }
                }
            }
            construct.UObj_Update();
            return construct;
        }

        //======================================================================
        // >> ISavable

        /// <inheritdoc/>
        Type ISavable.SaveDataType => typeof(SaveData);
    }
}
