/*
 * Joins several attack ranges, testing membership and collecting covered tiles across all of them.
 */
using System.Collections.Generic;
using Utility.GridSystem;

namespace Pelrero.TurretSystem
{
    /// <summary>
    /// 攻击范围组
    /// </summary>
    public class RangeGroup
    {
        public List<Range> ranges = new List<Range>();

        public bool Contains(CubicGridCoord coord)
        {
            foreach (var range in ranges)
            {
                if (range.Contains(coord))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Adds to the caller's set without clearing it, and the set drops tiles where ranges
        /// overlap.
        /// </summary>
        public void CollectTile(ISet<CubicGridCoord> tiles)
        {
            foreach (var range in ranges)
                foreach (var c in range)
                    tiles.Add(c);
        }
    }
}
