/*
 * Describes one turret attack range on a cubic grid. A table of coordinates is placed at origin
 * and turned by rotate on the XY plane, and the floors list restricts which z levels count.
 * UpdateFloors rebuilds floors from attack floor flags, and it must run before Contains, which
 * rejects every coordinate whose z is not listed. Enumeration yields the table's coordinates in
 * world position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.GridSystem;

namespace Pelrero.TurretSystem
{
    public class Range : IEnumerable<CubicGridCoord>
    {
        public CubicGridCoord origin;
        public List<int> floors = new List<int>();
        public Vector3Int size;
        public Rotation4 rotate;
        public RangeTable rangeTable;

        /// <summary>
        /// 范围覆盖指定层内的网格，不超过当前垂直范围
        /// </summary>
        /// <param name="floorType"></param>
        public void UpdateFloors(Turret.AttackFloorTypes floorType)
        {
            floors.Clear();
            if ((floorType & Turret.AttackFloorTypes.Below) != 0)
            {
                // Below covers every level under the origin. For example, origin.z = 2 adds 0 and
                // 1.
                for (int z = 0; z < origin.z; z++)
                {
                    floors.AddUnique(z);
                }
            }
            if ((floorType & Turret.AttackFloorTypes.Current) != 0)
            {
                for (int z = origin.z; z < origin.z + size.z; z++)
                {
                    floors.AddUnique(z);
                }
            }
            if ((floorType & Turret.AttackFloorTypes.Above) != 0)
            {
                // Above runs from just over the range's own height up to level 2 inclusive. For
                // example, origin.z = 0 with size.z = 1 adds 1 and 2.
                for (int z = origin.z + size.z; z <= 2; z++)
                {
                    floors.AddUnique(z);
                }
            }
        }

        public bool Contains(CubicGridCoord coord)
        {
            if (!floors.Contains(coord.z))
                return false;

            var rt = coord - origin;
            // Undoes the range rotation so the offset can be matched against the table's unrotated
            // entries.
            var rc = rt.RotateAroundOnXY(-rotate);
            // z is zeroed, so the table is matched as a flat footprint; which level counts is
            // decided only by floors.
            rc.z = 0;
            return rangeTable.Contains(rc);
        }

        public IEnumerator<CubicGridCoord> GetEnumerator()
        {
            // Unlike Contains, enumeration ignores floors: each table entry yields exactly one
            // rotated, shifted coordinate.
            foreach (var coord in rangeTable)
                yield return coord.RotateAroundOnXY(rotate) + origin;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
