/*
 * Value key for a path node: a grid cell plus an integer tag, compared field by field.
 */
using Utility.GridSystem;

namespace Pelrero.Gameplay
{
    public struct GamePathNodeKey
    {
        public CubicGridCoord coord;
        public int tag;
        public GamePathNodeKey(CubicGridCoord _coord, int _tag)
        {
            coord = _coord;
            tag = _tag;
        }
    }
}
