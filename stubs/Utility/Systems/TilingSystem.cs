// Replacement of the in-house Utility framework (not available), written from this game's callers: tiles chosen by their neighbours.
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Random;
using Utility.SettingSystem;

namespace Utility.GameSystem.TilingSystem
{
    // Which of the 8 neighbours of a square tile are present: bit i for SquareGridCoord.Neighbors8[i]
    // (N, NE, E, SE, S, SW, W, NW: clockwise from +y, so the 4 edge neighbours are the even bits).
    public readonly struct SquareAdjacencyPattern : IEquatable<SquareAdjacencyPattern>
    {
        public int Mask { get; }

        public SquareAdjacencyPattern(int mask)
        {
            Mask = mask & 0xFF;
        }

        public SquareAdjacencyPattern(IEnumerable<bool> neighbors8)
        {
            Mask = neighbors8.Take(8).Select((present, i) => present ? 1 << i : 0).Sum();
        }

        public static SquareAdjacencyPattern Full => new SquareAdjacencyPattern(0xFF);

        // The pattern seen after turning the tile by the rotation (one step moves each neighbour one edge clockwise).
        public SquareAdjacencyPattern Rotate(Rotation4 rotation)
        {
            var shift = rotation.DirCode * 2;
            return new SquareAdjacencyPattern((Mask << shift) | (Mask >> (8 - shift)));
        }

        // A corner neighbour only counts when both edges beside it are present.
        internal SquareAdjacencyPattern Reduced()
        {
            var mask = Mask;
            for (var corner = 1; corner < 8; corner += 2)
            {
                if ((Mask & (1 << (corner - 1))) == 0 || (Mask & (1 << ((corner + 1) % 8))) == 0)
                    mask &= ~(1 << corner);
            }
            return new SquareAdjacencyPattern(mask);
        }

        public static SquareAdjacencyPattern operator |(SquareAdjacencyPattern a, SquareAdjacencyPattern b) => new SquareAdjacencyPattern(a.Mask | b.Mask);
        public static bool operator ==(SquareAdjacencyPattern a, SquareAdjacencyPattern b) => a.Mask == b.Mask;
        public static bool operator !=(SquareAdjacencyPattern a, SquareAdjacencyPattern b) => a.Mask != b.Mask;

        public bool Equals(SquareAdjacencyPattern other) => Mask == other.Mask;
        public override bool Equals(object obj) => obj is SquareAdjacencyPattern p && Equals(p);
        public override int GetHashCode() => Mask;
    }

    // A tile object and the rotation to place it with.
    public struct SquareTileRotationPair<T>
    {
        public T obj;
        public Rotation4 rotation;

        public SquareTileRotationPair(T obj, Rotation4 rotation)
        {
            this.obj = obj;
            this.rotation = rotation;
        }

        public static implicit operator SquareTileRotationPair<T>((T obj, Rotation4 rotation) pair) => new SquareTileRotationPair<T>(pair.obj, pair.rotation);
    }

    // Tiles drawn for one neighbour pattern each (mask as in SquareAdjacencyPattern); the others are found by rotating them.
    [Serializable]
    public class SquareAdjacencyTilingAtlasSettingObject<T> : SettingObject<SquareAdjacencyTilingAtlasSetting<T>>
    {
        [Serializable]
        public class Tile
        {
            public int pattern;
            public T obj;
        }

        public List<Tile> tiles = new List<Tile>();
    }

    public class SquareAdjacencyTilingAtlasSetting<T> : Setting<SquareAdjacencyTilingAtlasSettingObject<T>>
    {
        // The tile whose pattern, turned by the returned rotation, is the given one; (default, Identity) if none.
        public SquareTileRotationPair<T> GetTileObj(SquareAdjacencyPattern pattern)
        {
            var wanted = pattern.Reduced();
            for (var r = 0; r < 4; r++)
            {
                var rotation = new Rotation4(r);
                foreach (var tile in SettingObject.tiles)
                {
                    if (new SquareAdjacencyPattern(tile.pattern).Reduced().Rotate(rotation) == wanted)
                        return (tile.obj, rotation);
                }
            }
            return default;
        }
    }

    // Interchangeable tiles: one is picked at random, turned at random if randomRotation.
    [Serializable]
    public class SquareSimpleTilingAtlasSettingObject<T> : SettingObject<SquareSimpleTilingAtlasSetting<T>>
    {
        public List<T> objs = new List<T>();
        public bool randomRotation;
    }

    public class SquareSimpleTilingAtlasSetting<T> : Setting<SquareSimpleTilingAtlasSettingObject<T>>
    {
        public SquareTileRotationPair<T> GetTileObj()
        {
            var rnd = SystemRandom.Inst;
            var objs = SettingObject.objs;
            return (objs.Count == 0 ? default : rnd.GetItem(objs), SettingObject.randomRotation ? Rotation4.Random(rnd) : Rotation4.Identity);
        }
    }
}
