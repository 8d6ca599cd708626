/*
 * Builds and caches the grid cells a turret's attack reaches, given a shape, a range pair and the
 * turret's footprint size. GetRangeSet looks up a static cache keyed on all three and, on a miss,
 * has CreateSet list cells in footprint-local coordinates, where the footprint covers x in [0,
 * size.x-1] and y in [0, size.y-1]. Most shapes treat range.x as an exclusive inner distance and
 * range.y as the outer one. GetRangeDistance runs the Circle rule in reverse for one offset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility.GridSystem;

namespace Pelrero.TurretSystem
{
    public static class RangeTableData
    {
        /// <summary>
        /// Filled only by GetRangeSet and never evicted, so one RangeTable per distinct (type,
        /// range, size) stays for the rest of the run.
        /// </summary>
        private static readonly Dictionary<(Turret.AttackRangeTypes, Vector2Int, Vector2Int), RangeTable> cacheTableSet = new Dictionary<(Turret.AttackRangeTypes, Vector2Int, Vector2Int), RangeTable>();

        private static (Turret.AttackRangeTypes, Vector2Int, Vector2Int) GetTableSetKey(Turret.AttackRangeTypes type, Vector2Int range, Vector2Int size)
        {
            return (type, range, size);
        }

        /// <summary>
        /// Every caller passing an equal triple gets the same RangeTable instance, so RemoveRange
        /// or Clear on it changes what later lookups return.
        /// </summary>
        public static RangeTable GetRangeSet(Turret.AttackRangeTypes type, Vector2Int range, Vector2Int size)
        {
            var id = GetTableSetKey(type, range, size);

            if (cacheTableSet.TryGetValue(id, out var result))
            {
                return result;
            }

            result = new RangeTable(CreateSet(type, range, size));
            cacheTableSet.Add(id, result);

            return result;
        }

        /// <summary>
        /// A type with no case here yields an empty set, which is cached like any other.
        /// </summary>
        private static HashSet<CubicGridCoord> CreateSet(Turret.AttackRangeTypes type, Vector2Int range, Vector2Int size)
        {
            var result = new HashSet<CubicGridCoord>();

            switch (type)
            {
                case Turret.AttackRangeTypes.Circle:    // 曼哈顿圆型
                    {
                        // Loop bounds cap each axis offset at range.y while maxD allows a larger
                        // sum, giving a rounded diamond: for range (0,3) and size (1,1) maxD is 4,
                        // so (3,1) at distance 4 is kept and (3,2) at 5 is not.
                        var maxD = GetMaxD(range.y);
                        var yMin = -range.y;
                        var yMax = range.y + size.y;
                        var xMin = -range.y;
                        var xMax = range.y + size.x;
                        for (var y = yMin; y < yMax; y++)
                        {
                            for (var x = xMin; x < xMax; x++)
                            {
                                var distance = GetManhattanDistance(size, new Vector2Int(x, y));
                                // Footprint cells have distance 0, so with range.x of 0 or more
                                // they are left out.
                                if ((range.x < distance) && (distance <= maxD))
                                {
                                    result.Add((CubicGridCoord)(x, y, 0));
                                }
                            }
                        }
                    }
                    break;

                case Turret.AttackRangeTypes.SemiCircle:    // 曼哈顿拱型
                    {
                        var maxD = GetMaxD(range.y);
                        // Same test as Circle, but rows start at size.x / 2 (integer division)
                        // rather than -range.y; for size (1,1) only rows 0 and up are kept.
                        var yMin = size.x / 2;
                        var yMax = range.y + size.y;

                        var xMin = -range.y;
                        var xMax = range.y + size.x;
                        for (var y = yMin; y < yMax; y++)
                        {
                            for (var x = xMin; x < xMax; x++)
                            {
                                var distance = GetManhattanDistance(size, new Vector2Int(x, y));
                                if ((range.x < distance) && (distance <= maxD))
                                {
                                    result.Add((CubicGridCoord)(x, y, 0));
                                }
                            }
                        }
                    }
                    break;

                case Turret.AttackRangeTypes.Ray:   // 射线
                    {
                        // Only the footprint's own columns, in rows past its top edge, with
                        // range.x rows skipped first: size (1,1) and range (1,3) give rows 2 and 3
                        // of column 0.
                        var yMin = size.y + range.x;
                        var yMax = size.y + range.y;
                        for (var y = yMin; y < yMax; y++)
                        {
                            for (var x = 0; x < size.x; x++)
                            {
                                result.Add((CubicGridCoord)(x, y, 0));
                            }
                        }
                    }
                    break;

                case Turret.AttackRangeTypes.Cross: // 十字型
                    {
                        // Vertical arm over the footprint's columns; the horizontal loop below
                        // mirrors it on x over the footprint's rows.
                        var yMin = -range.y;
                        var yMax = size.y + range.y;
                        for (var y = yMin; y < yMax; y++)
                        {
                            for (var x = 0; x < size.x; x++)
                            {
                                var distance = DistanceToInterval(y, new Vector2Int(0, size.y - 1));
                                if ((range.x < distance) && (distance <= range.y))
                                {
                                    result.Add((CubicGridCoord)(x, y, 0));
                                }
                            }
                        }

                        for (var y = 0; y < size.y; y++)
                        {
                            var xMin = -range.y;
                            var xMax = size.x + range.y;
                            for (var x = xMin; x < xMax; x++)
                            {
                                var distance = DistanceToInterval(x, new Vector2Int(0, size.x - 1));
                                if ((range.x < distance) && (distance <= range.y))
                                {
                                    result.Add((CubicGridCoord)(x, y, 0));
                                }
                            }
                        }
                    }
                    break;

                case Turret.AttackRangeTypes.SolidRect: // 实心矩形
                    {
                        // Every cell within range.y of the footprint on each axis, footprint
                        // included, ignoring range.x; size (1,1) and range.y 1 give a 3x3 block of
                        // 9 cells.
                        var x = range.y;
                        var minX = -x;
                        var maxX = size.x + x;
                        var minY = -x;
                        var maxY = size.y + x;

                        for (var y = minY; y < maxY; y++)
                        {
                            for (var i = minX; i < maxX; i++)
                            {
                                result.Add((CubicGridCoord)(i, y, 0));
                            }
                        }
                    }
                    break;

                case Turret.AttackRangeTypes.Rect:  // 矩形
                    {
                        var r = range.y;
                        var minX = -r;
                        var maxX = size.x + r;
                        var minY = -r;
                        var maxY = size.y + r;

                        for (var y = minY; y < maxY; y++)
                        {
                            for (var x = minX; x < maxX; x++)
                            {
                                // Same square as SolidRect minus the footprint, so size (1,1) and
                                // range.y 1 give the 8 surrounding cells.
                                if ((x < 0) || (size.x <= x) || (y < 0) || (size.y <= y))
                                {
                                    result.Add((CubicGridCoord)(x, y, 0));
                                }
                            }
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sum of per-axis gaps to the footprint rectangle: 0 inside it, 2 for a diagonal neighbour
        /// of a corner.
        /// </summary>
        private static int GetManhattanDistance(Vector2Int size, Vector2Int coord)
        {
            return DistanceToInterval(coord.x, new Vector2Int(0, size.x - 1)) + DistanceToInterval(coord.y, new Vector2Int(0, size.y - 1));
        }

        /// <summary>
        /// 0 inside the inclusive interval, else the gap to its nearest end: with (0,1), -2 gives 2
        /// and 4 gives 3.
        /// </summary>
        private static int DistanceToInterval(int val, Vector2Int interval)
        {
            if (val < interval.x)
            {
                return interval.x - val;
            }

            if (interval.y < val)
            {
                return val - interval.y;
            }

            return 0;
        }

        /// <summary>
        /// Largest summed offset allowed for radius r: 1 gives 2, 2 gives 3, 3 gives 4, 4 gives 5,
        /// 5 gives 7.
        /// </summary>
        private static int GetMaxD(int r)
        {
            if (r <= 0) return 0;
            if (r <= 2) return r + 1;
            return r + Mathf.CeilToInt((r - 2) / 2f);
        }

        /// <summary>
        /// Smallest radius whose single-cell Circle reaches this offset: start at the larger axis
        /// offset and raise it until GetMaxD covers the sum. For (3,2), sum 5 exceeds GetMaxD(3)=4,
        /// so it returns 4.
        /// </summary>
        public static int GetRangeDistance(Vector2Int coord)
        {
            var d1 = Math.Abs(coord.x);
            var d2 = Math.Abs(coord.y);
            var sum = d1 + d2;
            var temp = Math.Max(d1, d2);
            while (sum > GetMaxD(temp)) temp++;
            return temp;
        }
    }

    /// <summary>
    /// Stores the given set itself rather than a copy.
    /// </summary>
    public class RangeTable : IEnumerable<CubicGridCoord>
    {
        private readonly HashSet<CubicGridCoord> m_set;

        public int TileCount => m_set.Count;

        public RangeTable(HashSet<CubicGridCoord> set)
        {
            m_set = set;
        }

        public bool Contains(CubicGridCoord coord)
        {
            return m_set.Contains(coord);
        }

        /// <summary>
        /// Returns the HashSet's struct enumerator so foreach on a RangeTable binds to it directly
        /// instead of going through the interface versions below.
        /// </summary>
        public HashSet<CubicGridCoord>.Enumerator GetEnumerator()
        {
            return m_set.GetEnumerator();
        }

        IEnumerator<CubicGridCoord> IEnumerable<CubicGridCoord>.GetEnumerator()
        {
            return GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A null argument is ignored; coords not in the set are skipped by HashSet.Remove.
        /// </summary>
        public void RemoveRange(IEnumerable<CubicGridCoord> setToRemove)
        {
            if (setToRemove == null) return;
            foreach (var coord in setToRemove)
            {
                m_set.Remove(coord);
            }
        }

        public void Clear()
        {
            m_set.Clear();
        }
    }
}
