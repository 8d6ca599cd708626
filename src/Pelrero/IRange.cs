/*
 * Range interfaces for square 2D and cubic 3D grids. Each one enumerates its coordinates and
 * answers single-cell membership through Contains.
 */
using System.Collections;
using System.Collections.Generic;
using Utility.GridSystem;
namespace Pelrero
{
	public interface IRange2D : IEnumerable<SquareGridCoord>, IEnumerable
	{
		bool Contains(SquareGridCoord coord);
	}

	public interface IRange3D : IEnumerable<CubicGridCoord>, IEnumerable
	{
		bool Contains(CubicGridCoord coord);
	}
}
