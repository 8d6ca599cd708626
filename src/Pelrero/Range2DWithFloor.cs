// A flat attack-type range repeated on the floors it reaches (missing from the sources), written from this game's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.GridSystem;
using Utility.PoolSystem;
using Pelrero.TurretSystem;

namespace Pelrero
{
    /// <summary>
    /// A flat range table placed at an origin and turned by a rotation, repeated on every floor in
    /// m_floors. Contains turns a coordinate back into the table's frame, while the enumerator
    /// turns table cells forward into the grid.
    /// </summary>
    public class Range2DWithFloor : IRange3D, IDisposable
    {
        private CubicGridCoord m_origin;
        private CubicGridCoord m_size;
        private Rotation4 m_rotate;
        private Turret.AttackFloorTypes m_floorType;
        private RangeTable m_rangeTable;
        private readonly List<int> m_floors = new List<int>();

        /// <summary>
        /// The three floor groups never overlap, so each floor counts once. Example: a 5-tile table
        /// with origin z 0, size z 1 and floors Current plus Above gives floors 0, 1 and 2, so 15
        /// cells.
        /// </summary>
        public int CellCount => m_rangeTable.TileCount * m_floors.Count;

        /// <summary>
        /// Leaves the range empty; it has no table until Set runs.
        /// </summary>
        private Range2DWithFloor()
        {
        }

        public Range2DWithFloor(CubicGridCoord origin, CubicGridCoord size, Rotation4 rotate, Turret.AttackRangeTypes rangeType, int min, int max, Turret.AttackFloorTypes floorType)
        {
            Set(origin, size, rotate, rangeType, min, max, floorType);
        }

        // A pooled range; disposing it returns it to the pool.
        public static Range2DWithFloor Spawn(CubicGridCoord origin, CubicGridCoord size, Rotation4 rotate, Turret.AttackRangeTypes rangeType, int min, int max, Turret.AttackFloorTypes floorType)
        {
            var range = SimplePools.Spawn<Range2DWithFloor>();
            range.Set(origin, size, rotate, rangeType, min, max, floorType);
            return range;
        }

        private void Set(CubicGridCoord origin, CubicGridCoord size, Rotation4 rotate, Turret.AttackRangeTypes rangeType, int min, int max, Turret.AttackFloorTypes floorType)
        {
            m_size = size;
            m_rotate = rotate;
            m_floorType = floorType;
            // The table is chosen by range type, the min/max pair and the XY size; size.z plays no
            // part here and only decides which floors are current.
            m_rangeTable = RangeTableData.GetRangeSet(rangeType, new Vector2Int(min, max), new Vector2Int(size.x, size.y));
            SetOrigin(origin);
        }

        // Floors as in Range.UpdateFloors: below the origin, those the size covers, above up to the top floor 2.
        public void SetOrigin(CubicGridCoord origin)
        {
            m_origin = origin;
            m_floors.Clear();
            // The list is rebuilt on each call, so moving the origin also moves the floors. If
            // origin.z plus size.z is above 2, no floor is added for Above.
            if ((m_floorType & Turret.AttackFloorTypes.Below) != 0)
                for (int z = 0; z < origin.z; z++) m_floors.Add(z);
            if ((m_floorType & Turret.AttackFloorTypes.Current) != 0)
                for (int z = origin.z; z < origin.z + m_size.z; z++) m_floors.Add(z);
            if ((m_floorType & Turret.AttackFloorTypes.Above) != 0)
                for (int z = origin.z + m_size.z; z <= 2; z++) m_floors.Add(z);
        }

        public bool Contains(CubicGridCoord coord)
        {
            // The floor test comes first. The offset from the origin is then turned by -m_rotate
            // and flattened to z 0, because the table holds XY cells only.
            if (!m_floors.Contains(coord.z))
                return false;
            var rc = (coord - m_origin).RotateAroundOnXY(-m_rotate);
            rc.z = 0;
            return m_rangeTable.Contains(rc);
        }

        public IEnumerator<CubicGridCoord> GetEnumerator()
        {
            foreach (var z in m_floors)
            {
                foreach (var coord in m_rangeTable)
                {
                    // Each table cell is turned by m_rotate, moved to the origin and given the
                    // floor's z, the reverse of the steps in Contains.
                    var c = coord.RotateAroundOnXY(m_rotate) + m_origin;
                    c.z = z;
                    yield return c;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Returns this instance to the pool. Don't keep using it afterwards, because Spawn can
        /// hand it out again with other settings.
        /// </summary>
        public void Dispose() => SimplePools.Despawn(this);
    }
}
