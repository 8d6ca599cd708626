/*
 * Builds and queries a movement graph over the battle map's cubic grid, then finds each spawner's
 * route through all cores. UpdateTiles rebuilds only the changed map columns. It drops their
 * nodes, recomputes which cells of each column count as map cells, and reconnects passable cells
 * to their axis neighbours and to matching teleporters. It then re-sorts the edges of touched
 * nodes and calls UpdatePath. UpdatePath tries every visiting order of the cores from each
 * spawner, caching point-to-point searches, and hands the cheapest chain to the spawner and the
 * path indicator. The coordinate sets behind ContainsNode and ContainsEdge are rebuilt lazily
 * after a structural change.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.DataStructure;
using Utility.GraphSystem;
using Utility.GridSystem;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    public class GamePathGraph :
        BasePathGraph<GamePathNodeKey, BasePathGraphNode<GamePathNodeKey>, GamePathEdge>,
        IReset
    {
        /// <summary>
        /// Coordinates of every edge endpoint, rebuilt by UpdateIfNecessary; nodes that share a
        /// cell but differ in key collapse into one entry.
        /// </summary>
        [ResetAttribute]
        private HashSet<CubicGridCoord> m_nodes =
            new HashSet<CubicGridCoord>();
        /// <summary>
        /// Directed cell pairs of all graph edges, rebuilt together with m_nodes; several edges
        /// between differently keyed nodes at the same two cells give one pair.
        /// </summary>
        [ResetAttribute]
        private HashSet<(CubicGridCoord from, CubicGridCoord to)> m_edges =
            new HashSet<(CubicGridCoord, CubicGridCoord)>();
        [ResetAttribute]
        private HashSet<CubicGridCoord> m_nodesInPath =
            new HashSet<CubicGridCoord>();
        [ResetAttribute]
        private HashSet<(CubicGridCoord from, CubicGridCoord to)> m_edgesInPath =
            new HashSet<(CubicGridCoord, CubicGridCoord)>();
        /// <summary>
        /// Best chain of paths for each spawner from the last UpdatePath, emptied at the start of
        /// that method.
        /// </summary>
        [ResetAttribute]
        private Dictionary<Construct, List<GraphPath<GamePathNodeKey>>> m_pathDict =
            new Dictionary<Construct, List<GraphPath<GamePathNodeKey>>>();
        [ResetAttribute]
        private HashSet<ConstructItem> m_floorInPath =
            new HashSet<ConstructItem>();
        /// <summary>
        /// Nodes whose edge lists changed during UpdateTiles; their outgoing edges are re-sorted
        /// and the set is emptied at the end of that call.
        /// </summary>
        [ResetAttribute]
        private HashSet<GamePathNode> m_updatedNodeSet =
            new HashSet<GamePathNode>();
        /// <summary>
        /// Index from a column (x, y) to every node created in it, so Tile_Clear can remove a
        /// column's nodes without scanning the whole graph.
        /// </summary>
        [ResetAttribute]
        private Dictionary<SquareGridCoord, List<GamePathNode>> m_tileNodesDict =
            new Dictionary<SquareGridCoord, List<GamePathNode>>();
        /// <summary>
        /// Cells allowed to take part in edges: for each rebuilt column, from its lowest cell with
        /// Standard passability up to the top of the map.
        /// </summary>
        [ResetAttribute]
        private HashSet<CubicGridCoord> m_mapCoordSet =
            new HashSet<CubicGridCoord>();
        /// <summary>
        /// Set by structural changes; tells UpdateIfNecessary to rebuild m_nodes and m_edges before
        /// the next query.
        /// </summary>
        [ResetAttribute]
        private bool m_dirty;
        [ResetAttribute]
        public PathTypes PathType { get; private set; }
        private Battle Battle => Main.Battle;
        private Map Map => Battle.ConstructLogic.Map;
        /// <summary>
        /// Empties the graph first, then passes the instance to ResetUtility, which handles the
        /// fields marked with ResetAttribute.
        /// </summary>
        public void Reset()
        {
            Clear();
            ResetUtility.Reset(this);
        }
        /// <summary>
        /// Only marks the coordinate caches stale, so a burst of changes costs a single rebuild at
        /// the next query.
        /// </summary>
        protected override void OnStructureChanged()
        {
            base.OnStructureChanged();
            m_dirty = true;
        }
        /// <summary>
        /// The path type selects which passability the edge checks read; it takes effect at the
        /// next UpdateTiles or UpdatePath.
        /// </summary>
        public void SetPathType(PathTypes type)
        {
            PathType = type;
        }
        public bool ContainsEdge(CubicGridCoord from, CubicGridCoord to)
        {
            UpdateIfNecessary();
            return m_edges.Contains((from, to));
        }
        public bool ContainsPathEdge(CubicGridCoord from, CubicGridCoord to)
        {
            return m_edgesInPath.Contains((from, to));
        }
        public bool ContainsNode(CubicGridCoord coord)
        {
            UpdateIfNecessary();
            return m_nodes.Contains(coord);
        }
        /// <summary>
        /// Face of the source cell that a unit step leaves through; for example, a PosX step leaves
        /// via Right.
        /// </summary>
        private static readonly Dictionary<CubicGridCoord, DirectionCode> dirExitDict =
            new Dictionary<CubicGridCoord, DirectionCode>
            {
                {CubicGridCoord.PosY, DirectionCode.Front},
                {CubicGridCoord.PosX, DirectionCode.Right},
                {CubicGridCoord.NegY, DirectionCode.Back},
                {CubicGridCoord.NegX, DirectionCode.Left},
                {CubicGridCoord.PosZ, DirectionCode.Up},
                {CubicGridCoord.NegZ, DirectionCode.Down},
            };
        /// <summary>
        /// Face of the target cell that the same step enters through, the opposite of dirExitDict;
        /// for example, a PosX step enters via Left.
        /// </summary>
        private static readonly Dictionary<CubicGridCoord, DirectionCode> dirEnterDict =
            new Dictionary<CubicGridCoord, DirectionCode>
            {
                {CubicGridCoord.PosY, DirectionCode.Back},
                {CubicGridCoord.PosX, DirectionCode.Left},
                {CubicGridCoord.NegY, DirectionCode.Front},
                {CubicGridCoord.NegX, DirectionCode.Right},
                {CubicGridCoord.PosZ, DirectionCode.Down},
                {CubicGridCoord.NegZ, DirectionCode.Up},
            };

        /// <summary>
        /// All tiles are cleared before any is re-added, so clearing a later tile cannot delete
        /// nodes and edges just built for an earlier one. Every changed column's map cells also
        /// exist before edges between two changed columns are checked.
        /// </summary>
        public void UpdateTiles(ICollection<SquareGridCoord> updatedTiles)
        {
            // Clear
            foreach (var tile in updatedTiles) Tile_Clear(tile);
            // Update
            foreach (var tile in updatedTiles) Tile_Add(tile);
            // One visited set spans all tiles of this call, so an edge between two neighbouring
            // changed columns is built once rather than twice.
            using (var visitedEdgeSet = Buffers.SpawnSet<(CubicGridCoord from, CubicGridCoord to)>(null))
            {
                foreach (var tile in updatedTiles) Tile_UpdateGraph(visitedEdgeSet, tile);
            }
            // Fix
            foreach (var node in m_updatedNodeSet) node.SortEdgesOut();
            // Emptied after the sort, so each touched node was sorted once with its final edge
            // list and the next call starts clean.
            m_updatedNodeSet.Clear();
            // Routes are recomputed after every tile change, because any column can open or close
            // a route.
            UpdatePath();
        }

        /// <summary>
        /// Each spawner first gets an empty path. A spawner keeps that empty path when there are no
        /// cores or no spawners, or when it cannot reach every core.
        /// </summary>
        public void UpdatePath()
        {
            m_pathDict.Clear();
            var floorGroup = Battle.ConstructLogic.Constructs.Spawners;
            var coreGroup = Battle.ConstructLogic.Constructs.Cores;

            foreach (var floor in floorGroup)
            {
                floor.SetPath(
                    type: PathType,
                    edges: null,
                    pathLength: 0f);
            }

            if (coreGroup.Count == 0 || floorGroup.Count == 0) return;

            // Core targets use the default passability argument, as do the spawner start keys and
            // teleporter nodes.
            var coreNodeKeyList = new List<GamePathNodeKey>();
            foreach (var core in coreGroup)
            {
                coreNodeKeyList.Add(Map.GetPathNodeKey(
                    coord: core.Coord,
                    op: default));
            }
            // One finder is reused for every search of this update.
            var finder = new GraphPathfinder<GamePathNodeKey>();
            foreach (var floor in floorGroup)
            {
                // ans starts at float.MaxValue, so the first complete ordering always wins; if
                // none completes, ansPaths stays empty and ansCost stays 0.
                float ans = float.MaxValue;
                var ansPaths = new List<GraphPath<GamePathNodeKey>>();
                // A fresh memo per spawner caches the search between each ordered pair of stops.
                DFS(
                    finder,
                    new Dictionary<KeyValuePair<GamePathNodeKey, GamePathNodeKey>, KeyValuePair<GraphPath<GamePathNodeKey>, float>>(),
                    new List<GraphPath<GamePathNodeKey>>(),
                    0,
                    Map.GetPathNodeKey(floor.Coord, default),
                    coreNodeKeyList,
                    ref ans,
                    ref ansPaths
                    );
                var tmpPath = new List<(CubicGridCoord, CubicGridCoord)>();
                float ansCost = 0;
                foreach (var path in ansPaths)
                {
                    Battle.PathIndicator.AddPath(PathType, path.Edges);
                    foreach (var edge in path.Edges)
                    {
                        // Teleport hops are drawn by the indicator but left out of the spawner's
                        // edge list; their cost still counts in ansCost, because PathCost sums
                        // every edge.
                        if (((GamePathEdge)edge.Edge).EdgeType != GamePathEdge.EdgeTypes.Teleporte)
                        {
                            tmpPath.Add((edge.From.coord, edge.To.coord));
                        }
                    }
                    ansCost += PathCost(path);
                }
                // A spawner whose best chain holds only teleport edges, or none, keeps the empty
                // path set above.
                if (0 < tmpPath.Count)
                {
                    floor.SetPath(
                        type: PathType,
                        edges: tmpPath,
                        pathLength: ansCost
                        );
                }
                Debug.Log($"{PathType}路径长度: {ansCost}");
                m_pathDict.Add(floor, ansPaths);
                // The statistic keeps the largest cost seen across spawners.
                Battle.Statistic_TakeMax(
                    "Battle_Max_PathLength", ansCost);
            }
        }
        /// <summary>
        /// Exhaustive search over the visiting order of the cores: from the current stop it tries
        /// each remaining core next and recurses until none remain, so n cores give up to n!
        /// complete orderings. Example: costs S→A 3, A→B 4, S→B 5 and B→A 4 give 7 for S,A,B and 9
        /// for S,B,A, so the A-first chain is kept.
        /// </summary>
        private void DFS(
            GraphPathfinder<GamePathNodeKey> finder,
            Dictionary<KeyValuePair<GamePathNodeKey, GamePathNodeKey>, KeyValuePair<GraphPath<GamePathNodeKey>, float>> pathDict,
            List<GraphPath<GamePathNodeKey>> currentPaths,
            float currentLength,
            GamePathNodeKey from,
            List<GamePathNodeKey> candidate,
            ref float ans,
            ref List<GraphPath<GamePathNodeKey>> ansPaths)
        {
            if (candidate.Count == 0)
            {
                // The strict comparison keeps the first ordering found among equal totals.
                if (currentLength < ans)
                {
                    ans = currentLength;
                    // currentPaths was copied for this branch alone, so later branches do not
                    // alter the stored list.
                    ansPaths = currentPaths;
                }
                return;
            }
            for (int i = 0; i < candidate.Count; ++i)
            {
                // remaining is a fresh copy, so sibling iterations keep their own candidate lists.
                var remaining = new List<GamePathNodeKey>(candidate);
                remaining.RemoveAt(i);
                var index = new KeyValuePair<GamePathNodeKey, GamePathNodeKey>(from, candidate[i]);
                // Cached by the ordered (from, to) pair; a missing node or a failed search is not
                // cached, so it is retried whenever that pair comes up again.
                if (!pathDict.TryGetValue(index, out var tmpPath))
                {
                    var start = GetNode<GamePathNode>(from);
                    var to = GetNode<GamePathNode>(candidate[i]);
                    // Skipping drops this ordering, so orderings that cannot reach every core
                    // never get to the empty-candidate case.
                    if (start == null || to == null) continue;
                    GraphPath<GamePathNodeKey> path =
                        finder.BFSPathfind(this, start, to);
                    if (path == null) continue;
                    tmpPath = new KeyValuePair<GraphPath<GamePathNodeKey>, float>(
                        path, PathCost(path));
                    pathDict.Add(index, tmpPath);
                }
                var currentPathsCopy = new List<GraphPath<GamePathNodeKey>>(currentPaths);
                currentPathsCopy.Add(tmpPath.Key);
                DFS(
                    finder,
                    pathDict,
                    currentPathsCopy,
                    currentLength + tmpPath.Value,
                    candidate[i],
                    remaining,
                    ref ans,
                    ref ansPaths);
            }
        }
        /// <summary>
        /// Sums edge costs; every edge built here costs 1, so a chain of 5 edges costs 5, teleport
        /// hops included.
        /// </summary>
        private float PathCost(GraphPath<GamePathNodeKey> p)
        {
            float ans = 0;
            foreach (var edge in p.Edges) ans += edge.Edge.Cost;
            return ans;
        }

        /// <summary>
        /// Rebuilds the projections from Edges only, so ContainsNode does not report a node that
        /// has no edges.
        /// </summary>
        private void UpdateIfNecessary()
        {
            if (!m_dirty) return;
            m_dirty = false;
            m_edges.Clear();
            m_nodes.Clear();
            foreach (var edge in Edges)
            {
                var from = edge.From.Key.coord;
                var to = edge.To.Key.coord;
                m_nodes.Add(from);
                m_nodes.Add(to);
                m_edges.Add((from, to));
            }
        }

        /// <summary>
        /// New nodes are filed under their column and marked as updated, so Tile_Clear can find
        /// them later and UpdateTiles sorts their edges.
        /// </summary>
        private GamePathNode GetOrAddNode(GamePathNodeKey key)
        {
            var ans = GetNode<GamePathNode>(key);
            if (ans == null)
            {
                ans = AddNewNode<GamePathNode>(key);
                CubicGridCoord c = key.coord;
                SquareGridCoord tile = new SquareGridCoord(c.x, c.y);
                if (!m_tileNodesDict.ContainsKey(tile))
                {
                    m_tileNodesDict.Add(
                        tile, new List<GamePathNode>());
                }
                m_tileNodesDict[tile].Add(ans);
                m_updatedNodeSet.Add(ans);
            }
            return ans;
        }

        /// <summary>
        /// Removes every node of the column. Each neighbour across an in or out edge is marked as
        /// updated because its edge lists change, and the removed node leaves that set so no sort
        /// runs on it.
        /// </summary>
        private void Tile_Clear(SquareGridCoord tile)
        {
            // Node
            if (m_tileNodesDict.TryGetValue(tile, out var nodes))
            {
                foreach (var node in nodes)
                {
                    foreach (var edge in node.EdgesOut) m_updatedNodeSet.Add((GamePathNode)edge.To);
                    foreach (var edge in node.EdgesIn) m_updatedNodeSet.Add((GamePathNode)edge.From);
                    m_updatedNodeSet.Remove(node);
                    RemoveNode(node);
                }
                m_tileNodesDict.Remove(tile);
            }

            // Map
            for (int z = 0; z < Map.Size.z; ++z)
            {
                var coord = new CubicGridCoord(tile.x, tile.y, z);
                // Every height of the column leaves the map set; Tile_Add decides which heights
                // return.
                m_mapCoordSet.Remove(coord);
            }
        }

        /// <summary>
        /// Marks the lowest cell in the column whose Standard passability is not None, and every
        /// cell above it, as map cells. With map height 5 and the first such cell at z=2, it adds
        /// z=2, 3 and 4. If no cell qualifies, z reaches size.z and nothing is added.
        /// </summary>
        private void Tile_Add(SquareGridCoord tile)
        {
            var size = Map.Size;
            // Map
            int z = 0;
            for (; z < size.z; ++z)
            {
                var coord = new CubicGridCoord(tile.x, tile.y, z);
                // Reads Standard passability regardless of PathType, so the column range does not
                // depend on the graph's path type.
                if (Battle.GetPassability(PathTypes.Standard, coord) != PassabilityUtility.Passability.None)
                {
                    break;
                }
            }
            for (; z < size.z; ++z)
            {
                var coord = new CubicGridCoord(tile.x, tile.y, z);
                m_mapCoordSet.Add(coord);
            }
        }

        private void Tile_UpdateGraph(
            ISet<(CubicGridCoord from, CubicGridCoord to)> visitedEdgeSet,
            SquareGridCoord tile)
        {
            var size = Map.Size;
            // Visits every height of the column, including cells outside the map set;
            // Tile_VisiteEdge filters those out.
            for (int z = 0; z < size.z; ++z)
            {
                var from = new CubicGridCoord(tile.x, tile.y, z);
                Tile_VisiteNode(visitedEdgeSet, from);
            }
        }

        /// <summary>
        /// Teleporter links are requested before the passability check, so a teleporter in an
        /// impassable cell still gets links both ways to every other building with the same
        /// setting.
        /// </summary>
        private void Tile_VisiteNode(
            ISet<(CubicGridCoord from, CubicGridCoord to)> visitedEdgeSet,
            CubicGridCoord from)
        {
            var battle = Battle;
            // Teleport
            var map = battle.ConstructLogic.Map;
            var building = map.GetBuilding(from);

            if (building != null &&
                building.Setting.ConstructType == ConstructTypes.Teleporter)
            {
                var group = map.Constructs.GroupBySetting[building.Setting];
                foreach (var building2 in group)
                {
                    if (building2 == building) continue;
                    Tile_VisiteEdge(
                        visitedEdgeSet, from, building2.Coord, edgeType: GamePathEdge.EdgeTypes.Teleporte);
                    Tile_VisiteEdge(
                        visitedEdgeSet, building2.Coord, from, edgeType: GamePathEdge.EdgeTypes.Teleporte);
                }
            }

            // Impassable cells start no step edges from here.
            if (battle.GetPassability(PathType, from) == PassabilityUtility.Passability.None) return;

            // Standard
            foreach (var direction in CubicGridCoord.Axis)
            {
                var to = from + direction;
                Tile_VisiteEdge(visitedEdgeSet, from, to);
                // The reverse edge is requested too, because the neighbour may lie in an unchanged
                // column that this call does not visit.
                Tile_VisiteEdge(visitedEdgeSet, to, from);
            }
        }

        /// <summary>
        /// Returns the new edge, or null when the pair was already visited in this call, either end
        /// lies outside m_mapCoordSet, or passability forbids the step.
        /// </summary>
        private GamePathEdge Tile_VisiteEdge(
            ISet<(CubicGridCoord from, CubicGridCoord to)> visitedEdgeSet,
            CubicGridCoord from,
            CubicGridCoord to,
            GamePathEdge.EdgeTypes edgeType = GamePathEdge.EdgeTypes.Standard
            )
        {
            var battle = Battle;
            if (visitedEdgeSet.Contains((from, to)))
            {
                return null;
            }
            // The pair is marked before the other checks, so a rejected pair is not tested again
            // during the same update.
            visitedEdgeSet.Add((from, to));
            if (!m_mapCoordSet.Contains(from) || !m_mapCoordSet.Contains(to))
            {
                return null;
            }
            // Teleport edges skip the face checks and join the default-keyed nodes of both cells
            // at cost 1.
            if (edgeType == GamePathEdge.EdgeTypes.Teleporte)
            {
                var fromNode =
                    GetOrAddNode(Map.GetPathNodeKey(from, default));
                var toNode =
                    GetOrAddNode(Map.GetPathNodeKey(to, default));
                var edge = AddNewEdge(fromNode, toNode, 1f);
                edge.EdgeType = GamePathEdge.EdgeTypes.Teleporte;
                return edge;
            }
            var dir = to - from;
            var manhattanLength = dir.ManhattanLength;
            if (manhattanLength != 1)
            {
                Debug.LogWarning(
                    $"特殊Edge的ManhattanLength: {manhattanLength}");
            }

            // Both ends are read with the graph's PathType, unlike the column range in Tile_Add.
            var from_passability = battle.GetPassability(PathType, from);
            var to_passability = battle.GetPassability(PathType, to);
            if (from_passability == PassabilityUtility.Passability.None ||
                to_passability == PassabilityUtility.Passability.None)
            {
                return null;
            }
            var enterThisFace =
                dirEnterDict.TryGetValue(dir, false);
            var exitThisFace =
                dirExitDict.TryGetValue(dir, false);
            // The step is allowed only if the source exits through the leaving face and the target
            // accepts entry through the opposite face; a PosX step needs Right in the source's
            // Exit and Left in the target's Enter.
            if (!DirectionCodeUtility.ContainsAll(from_passability.Exit, exitThisFace) ||
                !DirectionCodeUtility.ContainsAll(to_passability.Enter, enterThisFace))
            {
                return null;
            }

            // Endpoint keys are built from the face involved: the exit face for the source, the
            // entry face for the target.
            var fromNode2 =
                GetOrAddNode(Map.GetPathNodeKey(from, new PassabilityUtility.Passability { Exit = exitThisFace }));
            var toNode2 =
                GetOrAddNode(Map.GetPathNodeKey(to, new PassabilityUtility.Passability { Enter = enterThisFace }));
            var edge2 = AddNewEdge(fromNode2, toNode2, 1f);
            edge2.EdgeType = edgeType;
            return edge2;
        }
    }
}
