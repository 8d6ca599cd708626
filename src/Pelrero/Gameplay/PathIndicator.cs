/*
 * Draws the paths found on the battle map. Each added path is stored by path type and drawn at
 * once as pooled line renderers. For the single visible type, it is also laid on the floor as
 * pooled adjacency tiles chosen from each cell's atlas. AddPath stores edges and spawns lines,
 * while SetVisiblePathType switches which lines are enabled and rebuilds the floor tiles from that
 * type's stored edges. Every spawned object is parented under RootObject and returned to the pools
 * by Clear, which Reset also calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.GameSystem.TilingSystem;
using Utility.GraphSystem;
using Utility.GridSystem;
using Utility.PoolSystem;
using Random = UnityEngine.Random;

namespace Pelrero.Gameplay
{
    public class PathIndicator : IReset
    {
        /// <summary>
        /// The path type whose lines are enabled and whose floor tiles are built; lines spawned
        /// later also read it to decide whether they start enabled.
        /// </summary>
        private PathTypes m_visiblePathType;

        public GameObject RootObject { get; private set; }

        private Battle Battle => Main.Battle;

        private BattleModelSingletonSetting ModelSetting => Utility.SettingSystem.SettingCenter.GetSetting<BattleModelSingletonSetting>();

        #region PathData

        /// <summary>
        /// Edges per path type. AddPath appends, so repeated calls for one type accumulate until
        /// Clear.
        /// </summary>
        private readonly Dictionary<PathTypes, List<GraphPath<GamePathNodeKey>.PathEdge>> m_pathDict = new();
        /// <summary>
        /// Bitmask per cell of the same-level neighbours the visible path links it to, rebuilt from
        /// scratch by every UpdatePathSurface.
        /// </summary>
        private readonly Dictionary<CubicGridCoord, SquareAdjacencyPattern> m_coordPatterns = new();

        #endregion

        #region LineRenderer

        /// <summary>
        /// Every spawned line paired with the type it draws, so visibility can be switched per type
        /// and all lines can be despawned together.
        /// </summary>
        private readonly List<ValueTuple<PathTypes, LineRenderer>> m_lineRenderers = new();

        /// <summary>
        /// Active state applied to every line, including lines spawned after it was set.
        /// </summary>
        private bool m_lineActive = true;
    
        #endregion

        #region PathSurface

        private readonly List<GameObject> m_pathObjs = new();

        #endregion
    
        public PathIndicator(Transform parent)
        {
            RootObject = new GameObject("PathIndicator");
            RootObject.transform.parent = parent;
        }

        public void SetVisiblePathType(PathTypes type)
        {
            m_visiblePathType = type;
            foreach (var valueTuple in m_lineRenderers)
                valueTuple.Item2.enabled = valueTuple.Item1 == type;
            // Floor tiles only exist for the visible type, so they are rebuilt on every switch.
            UpdatePathSurface();
        }

        public void Clear()
        {
            m_pathDict.Clear();
            m_coordPatterns.Clear();
            ClearLineRenderers();
            ClearPathSurface();
        }

        public void AddPath(PathTypes type, IEnumerable<GraphPath<GamePathNodeKey>.PathEdge> edges)
        {
            if (edges == null)
                return;

            if (!m_pathDict.ContainsKey(type))
                m_pathDict[type] = new List<GraphPath<GamePathNodeKey>.PathEdge>();
            // Appends rather than replaces; the same edges are then enumerated a second time to
            // build the lines.
            m_pathDict[type].AddRange(edges);

            AddLineRenderer(type, edges);
        }

        private void AddLineRenderer(PathTypes type, IEnumerable<GraphPath<GamePathNodeKey>.PathEdge> pathEdges)
        {
            // Jump paths get no line setting and therefore no line renderers, though their edges
            // are still kept for floor tiles. Any type not listed throws.
            var setting = type switch
            {
                PathTypes.Standard => ModelSetting.PathIndicatorGroundSetting,
                PathTypes.Fly => ModelSetting.PathIndicatorFlyingSetting,
                PathTypes.Jump => null,
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null),
            };

            if (setting == null)
                return;

            LineRenderer Spawn(GameObject prefab, float width, IList<GraphPath<GamePathNodeKey>.PathEdge> edges)
            {
                // Empty runs spawn nothing, such as when a teleporter edge comes first or two come
                // in a row.
                if (edges.Count == 0)
                    return null;

                var lineRenderer = UnityPools.Spawn(prefab).GetComponent<LineRenderer>();
                lineRenderer.transform.parent = RootObject.transform;
                lineRenderer.startWidth = width;
                lineRenderer.endWidth = width;
                // Spawned disabled unless this path's type is the one visible now.
                lineRenderer.enabled = m_visiblePathType == type;
                lineRenderer.gameObject.SetActive(m_lineActive);
                m_lineRenderers.Add(new(type, lineRenderer));

                SetLineRendererEdges(lineRenderer, edges);
                return lineRenderer;
            }

            // Splits the edges into runs between teleporter edges and drops the teleporter edges
            // themselves, so no line is drawn across a teleport. The same buffer is yielded and
            // then cleared, so each run must be used before the next is requested, which the loop
            // below does.
            IEnumerable<IList<GraphPath<GamePathNodeKey>.PathEdge>> SplitTeleporter()
            {
                using var tempList = Buffers.SpawnList<GraphPath<GamePathNodeKey>.PathEdge>();
                foreach (var edge in pathEdges)
                {
                    if (((GamePathEdge)edge.Edge).EdgeType == GamePathEdge.EdgeTypes.Teleporte)
                    {
                        yield return tempList;
                        tempList.Clear();
                    }
                    else
                        tempList.Add(edge);
                }

                yield return tempList;
            }

            foreach (var list in SplitTeleporter())
            {
                // Each run gets two lines, one from the static prefab and one from the dynamic
                // prefab, each with its own width.
                Spawn(setting.StaticPrefab, setting.StaticWidth, list);
                Spawn(setting.DynamicPrefab, setting.DynamicWidth, list);
            }
        }

        /// <summary>
        /// Turns edges into line points and merges straight stretches: when an edge steps the same
        /// way as the previous one, the last point is moved instead of adding a new one. For edges
        /// (0,0,0)-&gt;(1,0,0)-&gt;(2,0,0)-&gt;(2,1,0) the points become (0,0,0),(2,0,0),(2,1,0).
        /// </summary>
        private void SetLineRendererEdges(LineRenderer lineRenderer, IEnumerable<GraphPath<GamePathNodeKey>.PathEdge> edges)
        {
            using var coordList = Buffers.SpawnList<CubicGridCoord>();
            var prevDelta = CubicGridCoord.Zero;
            foreach (var edge in edges)
            {
                if (coordList.Count == 0)
                    coordList.Add(edge.From.coord);

                var delta = edge.To.coord - edge.From.coord;
                if (prevDelta == delta)
                    coordList[^1] = edge.To.coord;
                else
                    coordList.Add(edge.To.coord);
                prevDelta = delta;
            }
            // Reversed, so the line runs from the path's end back to its start.
            coordList.Reverse();

            // Lifts every point 0.43 up and shifts it 0.03 along x and z.
            var height = Vector3.up * 0.4f + Vector3.one * 0.03f;
            lineRenderer.positionCount = coordList.Count;
            for (var i = 0; i < coordList.Count; i++)
            {
                var pos = Battle.ConstructLogic.Map.CoordToPos(coordList[i]) + height;
                lineRenderer.SetPosition(i, pos);
            }
        }

        public void ClearLineRenderers()
        {
            foreach (var valueTuple in m_lineRenderers)
                UnityPools.Despawn(valueTuple.Item2);
            m_lineRenderers.Clear();
        }

        public void SetLineRenderersActive(bool active)
        {
            m_lineActive = active;
            foreach (var valueTuple in m_lineRenderers)
                valueTuple.Item2.gameObject.SetActive(m_lineActive);
        }

        /// <summary>
        /// Rebuilds the floor tiles for the visible type in two passes: first a neighbour bitmask
        /// per cell from the edges, then one tile per cell looked up by that mask.
        /// </summary>
        public void UpdatePathSurface()
        {
            ClearPathSurface();
            m_coordPatterns.Clear();

            if (!m_pathDict.TryGetValue(m_visiblePathType, out var edges))
                return;

            var neighbors = SquareGridCoord.Neighbors4;
            foreach (var edge in edges)
            {
                var v0 = edge.From.coord;
                var v1 = edge.To.coord;
                // Only edges on one level between orthogonal neighbours mark the pattern; other
                // edges add no tile link.
                if (v0.z != v1.z)
                    continue;
                for (var i = 0; i < neighbors.Count; i++)
                {
                    var neighbor = neighbors[i];
                    if (v0.XY + neighbor != v1.XY)
                        continue;

                    var pattern0 = m_coordPatterns.TryGetValue(v0);
                    var pattern1 = m_coordPatterns.TryGetValue(v1);

                    // Direction index i sets bit i*2 on the start cell. The end cell receives the
                    // same bit passed through Rotate(2) and is ORed with its existing links.
                    var pattern = new SquareAdjacencyPattern(1 << (i * 2));
                    pattern0 |= pattern;
                    pattern1 |= pattern.Rotate(new(2));

                    m_coordPatterns[v0] = pattern0;
                    m_coordPatterns[v1] = pattern1;
                    // Only one neighbour offset can match, so the search stops here.
                    break;
                }
            }

            var defaultAtlasList = ModelSetting.PathAtlas.AtlasList;
            foreach (var pair in m_coordPatterns)
            {
                var cell = Battle.ConstructLogic.Map.GetCell(pair.Key);
                var item = cell.Building;
                
                // Cells whose building hides the floor, or whose ground is impassable, get no
                // tile.
                if (item != null && item.Setting.HideFloor)
                    continue;
                
                if (cell.GroundPassability == PassabilityUtility.Passability.None)
                    continue;
                
                var height = cell.Coord.z;
                // Atlas lookup order: the building's atlas, then the first floor's atlas, then the
                // default atlas for heights at or below 0, and otherwise the atlas of the building
                // in the cell below. Each is indexed by the cell's height using
                // ListEX.ClampOption.NonNegative.
                var atlasList = item?.Setting.GetAtlasSetting()?.AtlasList.TryGetItem(height, ListEX.ClampOption.NonNegative);
                atlasList ??= cell.HasFloor ? cell.Floors.First().Setting.GetAtlasSetting()?.AtlasList.TryGetItem(height, ListEX.ClampOption.NonNegative) :
                    height <= 0 ? defaultAtlasList[height] : Battle.ConstructLogic.Map.GetCell(new(pair.Key.x, pair.Key.y, pair.Key.z - 1)).Building?.Setting.GetAtlasSetting()?.AtlasList.TryGetItem(height, ListEX.ClampOption.NonNegative);
                
                // Only square adjacency atlases can map the pattern to a tile, so any other atlas
                // type leaves the cell bare.
                if(atlasList is not SquareAdjacencyTilingAtlasSetting<GameObject> asset)
                    continue;
                
                var tileObj = asset.GetTileObj(pair.Value);

                // Patterns with no tile object are skipped.
                if (!tileObj.obj)
                    continue;

                var obj = UnityPools.Spawn(tileObj.obj).gameObject;
                obj.transform.SetParent(RootObject.transform);
                // Raised 0.01 above the cell and turned about Y by the tile's rotation.
                obj.transform.position = Battle.ConstructLogic.Map.CoordToPos(pair.Key) + Vector3.up * 0.01f;
                obj.transform.rotation = Quaternion.Euler(0, tileObj.rotation.Angle, 0);
                m_pathObjs.Add(obj);
            }
        }

        public void ClearPathSurface()
        {
            foreach (var pathObj in m_pathObjs)
                UnityPools.Despawn(pathObj);
            m_pathObjs.Clear();
        }

        public void Reset()
        {
            Clear();
        }
    }
}
