/*
 * Graph edge between path node keys, marked as a standard step, a teleporter link or a jump.
 */
using Utility.GraphSystem;

namespace Pelrero.Gameplay
{
    public class GamePathEdge : BasePathGraphEdge<GamePathNodeKey>
    {
        public enum EdgeTypes
        {
            Standard,
            Teleporte,
            Jump,
        }
        public EdgeTypes EdgeType { get; set; }
    }
}
