/*
 * Keeps two path graphs, one for ground and one for flying, and keeps them up to date as tiles
 * change. It also answers queries about the paths that default spawners hold. UpdatePath rebuilds
 * both graphs and the path indicator surface, while the existence and length checks read each
 * spawner's PathDict.
 */
using System;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.SaveSystem;
using Utility.GraphSystem;
using Utility.GridSystem;
using Utility.PoolSystem;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    partial class Battle
    {
        public class C_PathLogic : LogicGeneralObject<Battle>.BaseComponent
        {
            private Battle Battle => Obj;

            /// <summary>
            /// Both graphs carry [Reset]. Their path types are set again in OnSpawn after the base
            /// spawn logic runs.
            /// </summary>
            [Reset] private GamePathGraph m_groundGraph = new();
            [Reset] private GamePathGraph m_flyingGraph = new();

            protected override void OnSpawn(PoolEventContext context)
            {
                base.OnSpawn(context);

                m_groundGraph.SetPathType(PathTypes.Standard);
                m_flyingGraph.SetPathType(PathTypes.Fly);
            }

            /// <summary>
            /// Returns true only when at least one default spawner exists and every spawner has a
            /// path of the given type.
            /// </summary>
            public bool IsExistPath(PathTypes type)
            {
                var constructs = Battle.ConstructLogic.Constructs.DefaultSpawners;

                if (constructs.Count == 0)
                    return false;

                foreach (var spawner in constructs)
                {
                    if (spawner.PathDict.ContainsKey(type) == false)
                        return false;
                }

                return true;
            }

            /// <summary>
            /// Returns the longest rounded path length across the spawners. If any spawner lacks
            /// the type it returns 0, and with no spawners it also returns 0.
            /// </summary>
            public int GetPathLength(PathTypes type)
            {
                int max = 0;

                foreach (var spawner in Battle.ConstructLogic.Constructs.DefaultSpawners)
                {
                    if (spawner.PathDict.TryGetValue(type, out var pathData) == false)
                        return 0;

                    max = Math.Max(max, pathData.length.RoundToInt());
                }

                return max;
            }

            public void UpdatePath(System.Collections.Generic.HashSet<SquareGridCoord> updatedTileSet)
            {
                // An empty tile set leaves the graphs and the indicator untouched.
                if (updatedTileSet.Count == 0)
                    return;

                // The indicator is cleared before both graphs update and is rebuilt only
                // afterwards, so it never shows a half-updated path.
                Battle.PathIndicator.Clear();

                m_groundGraph.UpdateTiles(updatedTileSet);
                m_flyingGraph.UpdateTiles(updatedTileSet);

                Battle.PathIndicator.UpdatePathSurface();
            }

            /// <summary>
            /// Looks up the ground node at layer 0 and returns its outgoing edge count, or 0 when
            /// the coordinate has no node.
            /// </summary>
            public int GroundConnectCount2D(CubicGridCoord coord)
            {
                var node = m_groundGraph.GetNode(new GamePathNodeKey(coord, 0));

                if (node == null)
                {
                    return 0;
                }

                return node.EdgesOut.Count;
            }

            public void Debug_DrawGroundPath()
            {
                foreach (KeyedGraphEdge<GamePathNodeKey> edgeContent in m_groundGraph.Edges)
                {
                    var from = Battle.ConstructLogic.Map.CoordToPos(edgeContent.From.Key.coord);
                    var to = Battle.ConstructLogic.Map.CoordToPos(edgeContent.To.Key.coord);
                    // Each edge is drawn only from its source to the midpoint, in red for 10
                    // seconds. A two-way link therefore shows as a full line, while a one-way edge
                    // shows as half a line.
                    UnityEngine.Debug.DrawLine(from, (to + from) / 2, UnityEngine.Color.red, 10);
                }
            }
        }
    }
}
