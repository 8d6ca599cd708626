/*
 * Path graph node that can put its outgoing edges in a fixed order by step direction.
 */
using Utility;
using Utility.GraphSystem;
using Utility.GridSystem;

namespace Pelrero.Gameplay
{
    public class GamePathNode : BasePathGraphNode<GamePathNodeKey>
    {
        /// <summary>
        /// Orders outgoing edges by the z of their step first, lowest first, so downward steps
        /// lead, then by DirectionRank; at equal z a NegX step (rank 1) comes before a PosY step
        /// (rank 4).
        /// </summary>
        public void SortEdgesOut()
        {
            edgesOut.Sort((l, r) =>
            {
                var l_dir = ((GamePathNode)l.To).Key.coord - ((GamePathNode)l.From).Key.coord;
                var r_dir = ((GamePathNode)r.To).Key.coord - ((GamePathNode)r.From).Key.coord;
                if (l_dir.z != r_dir.z) return l_dir.z.CompareTo(r_dir.z);
                var l_ = DirectionRank(l_dir);
                var r_ = DirectionRank(r_dir);
                return l_.CompareTo(r_);
            });
        }
        /// <summary>
        /// Ranks -x as 1, +x as 2, -y as 3 and anything else as 4; x is checked first when a step
        /// moves along several axes.
        /// </summary>
        internal static int DirectionRank(CubicGridCoord dir)
        {
            if (dir.x < 0) return 1;
            if (0 < dir.x) return 2;
            if (dir.y < 0) return 3;
            return 4;
        }
    }
}
