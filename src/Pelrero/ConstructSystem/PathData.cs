/*
 * A path through a construct, bundled as a value: its edges between coordinates plus a total
 * length.
 */
using System.Collections.Generic;
using Utility.GridSystem;

namespace Pelrero.ConstructSystem
{
    /// <param name="edges">建筑本地坐标下的路径点</param>
    /// <param name="length">路径长度</param>
    public struct PathData
    {
        /// <summary>
        /// The list is a reference, so copies of this struct share one edge list.
        /// </summary>
        public List<(CubicGridCoord start, CubicGridCoord end)> edges;
        public float length;

        public PathData(List<(CubicGridCoord start, CubicGridCoord end)> _edges, float _length)
        {
            edges = _edges;
            length = _length;
        }
    }
}
