// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility.Random;

namespace Utility
{
    // A multiple of a quarter turn on the map's XY plane. One step turns (x, y) into (y, -x): clockwise seen from above,
    // which is +90 degrees of Unity yaw since grid y runs along world z. default is the identity.
    public struct Rotation4
    {
        public Rotation4(int dirCode)
        {
            DirCode = (dirCode % 4 + 4) % 4;
        }

        public int DirCode { get; }

        public float Angle => DirCode * 90f;

        public static Rotation4 Identity => default;

        public static Rotation4 Random(IRandomSource rnd) => new Rotation4(rnd.GetInt(0, 3));

        public static Rotation4 operator +(Rotation4 a, Rotation4 b) => new Rotation4(a.DirCode + b.DirCode);
        public static Rotation4 operator -(Rotation4 a, Rotation4 b) => new Rotation4(a.DirCode - b.DirCode);
        public static Rotation4 operator -(Rotation4 a) => new Rotation4(-a.DirCode);
        public static Rotation4 operator ++(Rotation4 a) => new Rotation4(a.DirCode + 1);

        // Applies the rotation to an offset (x, y).
        internal (int x, int y) Apply(int x, int y)
        {
            switch (DirCode)
            {
                case 1: return (y, -x);
                case 2: return (-x, -y);
                case 3: return (-y, x);
                default: return (x, y);
            }
        }
    }
}

namespace Utility.GridSystem
{
    // A tile (x, y) of the map's square ground grid.
    public struct SquareGridCoord : IEquatable<SquareGridCoord>
    {
        public int x;
        public int y;

        public SquareGridCoord(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        // Clockwise from +y; Neighbors4 are the even entries of Neighbors8.
        public static IReadOnlyList<SquareGridCoord> Neighbors8 { get; } = new SquareGridCoord[]
        {
            new(0, 1), new(1, 1), new(1, 0), new(1, -1), new(0, -1), new(-1, -1), new(-1, 0), new(-1, 1),
        };

        public static IReadOnlyList<SquareGridCoord> Neighbors4 { get; } = new SquareGridCoord[]
        {
            new(0, 1), new(1, 0), new(0, -1), new(-1, 0),
        };

        // Offsets filling the square of half-width radius around the origin.
        public static IEnumerable<SquareGridCoord> GetSquare(int radius)
        {
            for (int dx = -radius; dx <= radius; dx++)
                for (int dy = -radius; dy <= radius; dy++)
                    yield return new SquareGridCoord(dx, dy);
        }

        public static int GetManhattanDistance(SquareGridCoord a, SquareGridCoord b) => Math.Abs(a.x - b.x) + Math.Abs(a.y - b.y);

        public SquareGridCoord RotateAround(Rotation4 rotation, SquareGridCoord center)
        {
            var (rx, ry) = rotation.Apply(x - center.x, y - center.y);
            return new SquareGridCoord(center.x + rx, center.y + ry);
        }

        public static implicit operator SquareGridCoord((int x, int y) v) => new SquareGridCoord(v.x, v.y);
        public static SquareGridCoord operator +(SquareGridCoord a, SquareGridCoord b) => new SquareGridCoord(a.x + b.x, a.y + b.y);
        public static bool operator ==(SquareGridCoord a, SquareGridCoord b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(SquareGridCoord a, SquareGridCoord b) => !(a == b);

        public bool Equals(SquareGridCoord other) => this == other;
        public override bool Equals(object obj) => obj is SquareGridCoord other && this == other;
        public override int GetHashCode() => HashCode.Combine(x, y);
        public override string ToString() => $"({x}, {y})";
    }

    // A cell (x, y, z) of the map's cube grid: x, y across the ground, z the height level.
    public struct CubicGridCoord : IEquatable<CubicGridCoord>
    {
        public int x;
        public int y;
        public int z;

        public CubicGridCoord(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public CubicGridCoord(Vector3Int v) : this(v.x, v.y, v.z)
        {
        }

        public static CubicGridCoord Zero => default;
        public static CubicGridCoord One => new CubicGridCoord(1, 1, 1);
        public static CubicGridCoord PosX => new CubicGridCoord(1, 0, 0);
        public static CubicGridCoord NegX => new CubicGridCoord(-1, 0, 0);
        public static CubicGridCoord PosY => new CubicGridCoord(0, 1, 0);
        public static CubicGridCoord NegY => new CubicGridCoord(0, -1, 0);
        public static CubicGridCoord PosZ => new CubicGridCoord(0, 0, 1);
        public static CubicGridCoord NegZ => new CubicGridCoord(0, 0, -1);

        // The six face neighbours' offsets.
        public static IReadOnlyList<CubicGridCoord> Axis { get; } = new[] { PosX, NegX, PosY, NegY, PosZ, NegZ };

        // Same order as SquareGridCoord.Neighbors4 / Neighbors8, on this level (z = 0).
        public static IReadOnlyList<CubicGridCoord> Neighbors4XY { get; } = SquareGridCoord.Neighbors4.Select(c => new CubicGridCoord(c.x, c.y, 0)).ToArray();
        public static IReadOnlyList<CubicGridCoord> Neighbors8XY { get; } = SquareGridCoord.Neighbors8.Select(c => new CubicGridCoord(c.x, c.y, 0)).ToArray();

        public int ManhattanLength => Math.Abs(x) + Math.Abs(y) + Math.Abs(z);

        public float Length => (float)Math.Sqrt(x * x + y * y + z * z);

        public SquareGridCoord XY => new SquareGridCoord(x, y);

        public static int GetManhattanDistance(CubicGridCoord a, CubicGridCoord b) => (a - b).ManhattanLength;

        public static CubicGridCoord Min(CubicGridCoord a, CubicGridCoord b) => new CubicGridCoord(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));

        public static CubicGridCoord Max(CubicGridCoord a, CubicGridCoord b) => new CubicGridCoord(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));

        public Vector3Int ToVector3Int() => new Vector3Int(x, y, z);

        // Rotates (x, y) around the origin or a center tile; z is kept.
        public CubicGridCoord RotateAroundOnXY(Rotation4 rotation) => RotateAroundOnXY(rotation, default);

        public CubicGridCoord RotateAroundOnXY(Rotation4 rotation, SquareGridCoord center)
        {
            var xy = XY.RotateAround(rotation, center);
            return new CubicGridCoord(xy.x, xy.y, z);
        }

        public static implicit operator CubicGridCoord((int x, int y, int z) v) => new CubicGridCoord(v.x, v.y, v.z);
        public static CubicGridCoord operator +(CubicGridCoord a, CubicGridCoord b) => new CubicGridCoord(a.x + b.x, a.y + b.y, a.z + b.z);
        public static CubicGridCoord operator -(CubicGridCoord a, CubicGridCoord b) => new CubicGridCoord(a.x - b.x, a.y - b.y, a.z - b.z);
        public static CubicGridCoord operator /(CubicGridCoord a, int d) => new CubicGridCoord(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(CubicGridCoord a, CubicGridCoord b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(CubicGridCoord a, CubicGridCoord b) => !(a == b);

        public bool Equals(CubicGridCoord other) => this == other;
        public override bool Equals(object obj) => obj is CubicGridCoord other && this == other;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    // Places the cube grid in the world: grid x -> world x, grid y -> world z, height z -> world y, cells of Size units.
    public class CubicGrid
    {
        // Where a coordinate sits in its cell: Cube = the cell's centre, Pyramid = the centre of its base.
        public enum GridModes
        {
            Cube,
            Pyramid,
        }

        public GridModes mode;

        public float Size { get; set; } = 1f;

        public float CellSize => Size;

        // The map object; world positions are relative to its position.
        public Transform Transform { get; set; }

        private float HeightOffset => mode == GridModes.Pyramid ? 0f : 0.5f;

        private Vector3 Origin => Transform != null ? Transform.position : Vector3.zero;

        // Position in the grid's own space (relative to the map object).
        public Vector3 CoordToGridPos(CubicGridCoord coord) => new Vector3(coord.x * Size, (coord.z + HeightOffset) * Size, coord.y * Size);

        public Vector3 CoordToPos(CubicGridCoord coord) => Origin + CoordToGridPos(coord);

        // The cell whose anchor point is nearest to a world position.
        public CubicGridCoord PosToCoord(Vector3 position)
        {
            var p = position - Origin;
            return new CubicGridCoord(Round(p.x / Size), Round(p.z / Size), Round(p.y / Size - HeightOffset));
        }

        private static int Round(float v) => (int)Math.Floor(v + 0.5f);
    }
}
