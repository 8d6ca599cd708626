/*
 * Drives a monster's visible movement along a path made of grid-coordinate edges. Init stores the
 * path, sums its world length and places the transform at the start of the first edge. Each
 * MoveAlongPath call advances by a distance: it raises OnMove and OnMoveOneGrid, moves through
 * RawMoveAlongPath, drags chained children for one boss setting, and fires construct leave, enter
 * and update events for the monster's cell and for its NegZ-offset cell. RawMoveAlongPath advances
 * the edge cursor and writes position and m_forward, which UpdateRotate and RotateToPathForward
 * turn into facing.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using PelreroBattleUI;

namespace Pelrero.MonsterSystem
{
    using Utility.GridSystem;

    public class MonsterBehaviour : MonoBehaviour
    {
        public Monster Monster;

        /// <summary>
        /// Distance actually travelled, built up in MoveAlongPath from RawMoveAlongPath's return
        /// value; the boss chain measures children against it.
        /// </summary>
        private float m_moveDistance;

        /// <summary>
        /// Distance from the path start, advanced inside RawMoveAlongPath. On Spiral paths it grows
        /// by the full requested length on each call.
        /// </summary>
        private float m_distanceToOrigin;

        private float m_liveTime;

        //路线
        private IReadOnlyList<(CubicGridCoord, CubicGridCoord)> m_path;

        //当前路线编号
        private int m_pathIndex;

        /// <summary>
        /// Setting the index recaches the current edge's world endpoints and length, and resets
        /// progress on the edge to zero. Past the last edge the endpoints keep their old values,
        /// but progress is still reset.
        /// </summary>
        private int PathIndex
        {
            get => m_pathIndex;
            set
            {
                m_pathIndex = value;

                if (m_pathIndex < m_path.Count)
                {
                    var edge = m_path[m_pathIndex];
                    m_from = Battle.ConstructLogic.Map.CoordToPos(edge.Item1);
                    m_to = Battle.ConstructLogic.Map.CoordToPos(edge.Item2);
                    m_dis = Vector3.Distance(m_from, m_to);
                }
                m_currentDistance = 0;
            }
        }

        //移动距离
        public float PathLength => m_pathLength;
        public float MoveDistance => m_moveDistance;
        public float DistanceToOrigin => m_distanceToOrigin;
        /// <summary>
        /// Clamped at zero, so overshooting the end reads as 0. On Spiral paths PathLength is
        /// infinite, so this stays infinite.
        /// </summary>
        public float DistanceToCore => System.Math.Max(0, PathLength - DistanceToOrigin);

        public float EdgeDistanceToFrom => m_currentDistance;

        /// <summary>
        /// Remaining distance on the current edge. For example, edge length 1 with progress 0.3
        /// gives 0.7.
        /// </summary>
        public float EdgeDistanceToTo => m_dis - m_currentDistance;

        private Vector3 m_from;
        private Vector3 m_to;
        private float m_dis;
        private float m_currentDistance;

        private float m_pathLength;

        private Pelrero.Gameplay.Battle Battle => Main.Battle;

        public (CubicGridCoord, CubicGridCoord) CurrentEdge => m_path[PathIndex];

        public bool HasPrevEdge => m_path.ValidIndex(PathIndex - 1);

        public bool HasNextEdge => m_path.ValidIndex(PathIndex + 1);

        /// <summary>
        /// Last movement direction written by RawMoveAlongPath; GetHorizontalPathForward prefers it
        /// over PathForward.
        /// </summary>
        private Vector3 m_forward;

        /// <summary>
        /// Direction from the current position to the current edge's end point. At that point the
        /// vector is zero, and Unity's normalized returns zero.
        /// </summary>
        public Vector3 PathForward => (m_to - this.transform.position).normalized;

        /// <summary>
        /// Must run before any movement, because the PathIndex setter reads m_path. Path length is
        /// the sum of each edge's world distance, so two edges of world length 1 give 2. Spiral
        /// monsters get an infinite length.
        /// </summary>
        public void Init(Monster monster, IReadOnlyList<(CubicGridCoord, CubicGridCoord)> path)
        {
            this.Monster = monster;
            this.m_path = path;

            this.PathIndex = 0;

            m_pathLength = 0;
            foreach (var (from, to) in path)
            {
                var a = Battle.ConstructLogic.Map.CoordToPos(from);
                var b = Battle.ConstructLogic.Map.CoordToPos(to);
                m_pathLength += Vector3.Distance(a, b);
            }
            if (this.Monster.Setting.SpecialPathTypes == MonsterSpecialPathTypes.Spiral)
            {
                m_pathLength = float.PositiveInfinity;
            }

            this.transform.position = Battle.ConstructLogic.Map.CoordToPos(CurrentEdge.Item1);
        }

        /// <summary>
        /// Creates the HP hud if it is missing and then shows it, unless the setting disables the
        /// hud.
        /// </summary>
        public void ShowMonster()
        {
            this.gameObject.SetActive(true);
            if (!this.Monster.Setting.DisableHPHud)
            {
                var C_MonsterHudManager = UICenter.View_Battle_Main.m_C_MonsterHudManager;
                C_MonsterHudManager.GetOrAddMonsterHPHud(this.Monster);
                C_MonsterHudManager.ShowMonsterHP(this.Monster);
            }
        }

        /// <summary>
        /// The null check allows hiding before Init has assigned a Monster.
        /// </summary>
        public void HideMonster()
        {
            if (this.Monster != null)
            {
                UICenter.View_Battle_Main.m_C_MonsterHudManager.HideMonsterHP(this.Monster);
            }

            this.gameObject.SetActive(false);
        }

        //沿着路径表现接口
        public void MoveAlongPath(float length)
        {
            if (Monster.State != Monster.MonsterStates.Alive)
            {
                return;
            }

            length = System.Math.Max(0, length);

            this.Monster.LocalEvent("OnMove")
                .SetParams(length)
                .Execute();

            // Detects crossing a whole-unit mark within the current edge. Progress 0.8 plus 0.4
            // floors to 0 and 1, so OnMoveOneGrid fires; 0.2 plus 0.3 stays at 0, so it does not.
            if (System.Math.Abs(Mathf.Floor(m_currentDistance) -
                Mathf.Floor(m_currentDistance + length)) > 1e-4f)
            {
                //穿过了格子，检测是否转向
                bool isTurning = false;

                // A turn means the current and next edges have different vectors; on the last edge
                // it never counts as a turn.
                if (PathIndex + 1 < m_path.Count)
                {
                    isTurning =
                        GetEdgeVector(m_path[PathIndex]) != GetEdgeVector(m_path[PathIndex + 1]);
                }

                // The event receives the floored origin distance after the step; for example, 2.8
                // plus 0.4 gives 3.
                this.Monster.LocalEvent("OnMoveOneGrid")
                    .SetParams(Mathf.Floor(m_distanceToOrigin + length), isTurning)
                    .Execute();
            }

            var left = RawMoveAlongPath(length);

            // Adds only the distance actually covered, which can be less than requested when the
            // path ends or the monster stops being alive partway through.
            this.m_moveDistance += left;

            //处理子怪物

            var children = this.Monster.Children;
            // Children trail the parent one unit apart: child i aims at the parent's distance
            // minus i+1. With the parent at 5, child 0 goes to 4 and child 1 to 3. Each child
            // receives the gap to its own travelled distance, and the child's MoveAlongPath clamps
            // a negative gap to zero, so children never move backwards.
            if (0 < children.Count && this.Monster.Setting == Pelrero.Gameplay.GameConfigSingletonSetting.Inst.MonsterSetting_Boss_17)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    var dis = m_moveDistance - i - 1;

                    Monster child = children[i];
                    var childBehaviour = child.Graphic;

                    childBehaviour.MoveAlongPath(dis - childBehaviour.m_moveDistance);
                }
            }

            // PrevFrameCoord must still hold the coordinate from the previous call at this point;
            // it is overwritten only after both checks.
            var nowCoord = this.Monster.GetCoord();
            // The monster's own cell: constructs get leave, enter or update events, with no
            // pass-one-cell callback.
            CheckConstructChange(
                this.Monster.PrevFrameCoord,
                nowCoord,
                onLeave: (Construct c) => c.Event_OnMonsterLeave(this.Monster),
                onEnter: (Construct c) => c.Event_OnMonsterEnter(this.Monster),
                onUpdate: (Construct c) => c.Event_OnMonsterUpdate(this.Monster),
                onPassOneCell: null
                );

            // The same comparison shifted by NegZ, for the AboveCell events. These also get a
            // pass-one-cell call when the coordinate changed.
            CheckConstructChange(
                this.Monster.PrevFrameCoord + CubicGridCoord.NegZ,
                nowCoord + CubicGridCoord.NegZ,
                onLeave: (Construct c) => c.Event_AboveCell_OnMonsterLeave(this.Monster),
                onEnter: (Construct c) => c.Event_AboveCell_OnMonsterEnter(this.Monster),
                onUpdate: (Construct c) => c.Event_AboveCell_OnMonsterUpdate(this.Monster),
                onPassOneCell: (Construct c) => c.Event_AboveCell_OnMonsterPassOneCell(this.Monster)
                );

            // Compares the construct sets at the two coordinates. Constructs only in the old set
            // get onLeave. Those in both sets get onUpdate, plus onPassOneCell when the
            // coordinates differ. Those only in the new set get onEnter. All leaves and updates
            // run before any enter, and the using blocks dispose both pooled sets.
            void CheckConstructChange(CubicGridCoord coordPrev, CubicGridCoord coordAfter,
                System.Action<Construct> onLeave, System.Action<Construct> onEnter, System.Action<Construct> onUpdate, System.Action<Construct> onPassOneCell)
            {
                using (var oldConstructs = Buffers.SpawnSet<Construct>(null))
                {
                    using (var newConstructs = Buffers.SpawnSet<Construct>(null))
                    {
                        Battle.ConstructLogic.CollectConstructAtCoord(coordPrev, oldConstructs);
                        Battle.ConstructLogic.CollectConstructAtCoord(coordAfter, newConstructs);

                        //对于那些之前存在，现在不存在的建筑，Leave
                        foreach (var it in oldConstructs)
                        {
                            if (!newConstructs.Contains(it))
                            {
                                onLeave?.Invoke(it);
                                continue;
                            }

                            //之前和之后都存在，
                            onUpdate?.Invoke(it);

                            if (coordPrev != coordAfter)
                            {
                                onPassOneCell?.Invoke(it);
                            }
                        }
                        //对于那些之前不存在，但现在存在的建筑，Enter
                        foreach (var it in newConstructs)
                        {
                            if (!oldConstructs.Contains(it))
                            {
                                onEnter?.Invoke(it);
                            }
                        }
                    }
                }
            }

            this.Monster.PrevFrameCoord = nowCoord;
        }

        /// <summary>
        /// Returns the distance actually moved. A monster that is not alive moves nothing and
        /// returns 0, and an unrecognised path type logs a warning and returns 0.
        /// </summary>
        public float RawMoveAlongPath(float length)
        {
            if (Monster.State != Monster.MonsterStates.Alive)
            {
                return 0;
            }

            var type = this.Monster.Setting.SpecialPathTypes;
            switch (type)
            {
                case MonsterSpecialPathTypes.Default:
                    {
                        // Spends the requested length edge by edge. For edge length 1, progress
                        // 0.6 and length 0.9, it uses 0.4 to finish the edge, advances PathIndex
                        // (which resets progress), then spends 0.5 on the next edge. Stepping past
                        // the last edge calls OnPathEnd. The loop stops once the length is used up
                        // or the monster is no longer alive.
                        var left = length;

                        while (this.Monster.State == Monster.MonsterStates.Alive && 0 < left)
                        {
                            var dis = m_dis - m_currentDistance;
                            if (left < dis)
                            {
                                m_currentDistance += left;
                                left = 0;
                            }
                            else
                            {
                                left -= dis;
                                ++PathIndex;

                                if (PathIndex >= m_path.Count)
                                {
                                    this.Monster.OnPathEnd();
                                }
                            }
                        }

                        // Position and forward are written only while the monster is still alive.
                        if (this.Monster.State == Monster.MonsterStates.Alive && this.gameObject != null)
                        {
                            bool moveInBevel = Monster.Setting.MoveInBevel;
                            // With MoveInBevel, the half unit on each side of a corner is drawn as
                            // a straight cut between the two edges' centres instead of following
                            // the grid corner.
                            if (moveInBevel && IsInCornerToPrev())
                            {
                                var prev = GetEdgeCenter(m_path[m_pathIndex - 1]);
                                var cur = GetEdgeCenter(m_path[m_pathIndex]);
                                // Within 0.5 after a corner, t runs from 0.5 to 1 between the
                                // previous and current edge centres; progress 0.2 gives t 0.7.
                                this.transform.position = Vector3.Lerp(prev, cur, 0.5f + this.EdgeDistanceToFrom);

                                m_forward = cur - prev;
                            }
                            else if (moveInBevel && IsInCornerToNext())
                            {
                                var cur = GetEdgeCenter(m_path[m_pathIndex]);
                                var next = GetEdgeCenter(m_path[m_pathIndex + 1]);
                                // Within 0.5 before a corner, t runs from 0 to 0.5 toward the next
                                // edge's centre; 0.2 left on the edge gives t 0.3.
                                this.transform.position = Vector3.Lerp(cur, next, 0.5f - this.EdgeDistanceToTo);

                                m_forward = next - cur;
                            }
                            else
                            {
                                // Straight interpolation by the fraction of the edge covered; 0.25
                                // on an edge of length 1 places the monster a quarter of the way
                                // along.
                                this.transform.position = Vector3.Lerp(m_from, m_to, m_currentDistance / m_dis);
                                m_forward = m_to - m_from;
                            }
                        }

                        var ret = length - left;
                        m_distanceToOrigin += ret;
                        return ret;
                    }
                // Ignores the path edges and PathIndex. The origin distance d sets both angle and
                // radius a = 4d around m_from, so the monster spirals outward from the first
                // edge's start; d 0.5 gives a 2 and offset (2cos2, 0, 2sin2). The full length
                // always counts as moved.
                case MonsterSpecialPathTypes.Spiral:
                    {
                        m_distanceToOrigin += length;
                        var totalLength = m_distanceToOrigin;
                        var a = totalLength * 4;

                        var posOffset = new Vector3(a * Mathf.Cos(a), 0, a * Mathf.Sin(a));
                        this.transform.position = m_from + posOffset;
                        m_forward = posOffset.RotateAround(Vector3.up, -90);

                        return length;
                    }
                default:
                    Debug.LogWarning("路径类型错误");
                    return 0;
            }
        }

        /// <summary>
        /// Turns the transform toward the horizontal path direction by at most maxRadiansDelta per
        /// call. It is skipped when the direction to the edge end has almost no horizontal part,
        /// including when the monster sits on that end point.
        /// </summary>
        public void UpdateRotate(float maxRadiansDelta)
        {
            if (ForwardIsVertical() == false)
            {
                var forward = GetHorizontalPathForward();
                this.transform.forward =
                    Vector3.RotateTowards(this.transform.forward, forward, maxRadiansDelta, 0);
            }
        }

        //立刻朝向路线前方
        public void RotateToPathForward()
        {
            if (ForwardIsVertical() == false)
            {
                this.transform.forward = GetHorizontalPathForward();
            }
        }

        public float GetRestDistance()
        {
            // For Spiral paths this is infinite, because m_pathLength is.
            return m_pathLength - m_moveDistance;
        }

        /// <summary>
        /// Classifies the current edge vector. A nonzero x picks Right or Left by its sign;
        /// otherwise y picks Up when positive and Down when zero or negative, so x 0 and y 0 yields
        /// Down.
        /// </summary>
        public int GetForawrdDirCode()
        {
            var edge = GetEdgeVector(CurrentEdge);
            if (0 != edge.x)
            {
                if (0 < edge.x)
                {
                    return (int)Pelrero.Gameplay.RegionDirectionTypes.Right;
                }
                else
                {
                    return (int)Pelrero.Gameplay.RegionDirectionTypes.Left;
                }
            }
            else
            {
                if (0 < edge.y)
                {
                    return (int)Pelrero.Gameplay.RegionDirectionTypes.Up;
                }
                else
                {
                    return (int)Pelrero.Gameplay.RegionDirectionTypes.Down;
                }
            }
        }

        public CubicGridCoord GetEdgeVector((CubicGridCoord, CubicGridCoord) edge)
        {
            return edge.Item2 - edge.Item1;
        }

        //获取编号为index的edge
        public (CubicGridCoord, CubicGridCoord) GetEdge(int index)
        {
            return m_path[index];
        }

        /// <summary>
        /// True when edge index ends where edge index+1 starts and the angle between their vectors,
        /// both converted with CoordToPos, exceeds Mathf.Epsilon. An index with no following edge
        /// is never a corner.
        /// </summary>
        private bool IsCorner(int index)
        {
            if (m_path.ValidIndex(index) == false || m_path.ValidIndex(index + 1) == false)
            {
                return false;
            }

            var prev = m_path[index];
            var cur = m_path[index + 1];

            float angle = Vector3.Angle(
                Battle.ConstructLogic.Map.CoordToPos(GetEdgeVector(prev)),
                Battle.ConstructLogic.Map.CoordToPos(GetEdgeVector(cur))
                );

            return prev.Item2 == cur.Item1 && Mathf.Epsilon < angle;
        }

        private bool IsInCornerToPrev()
        {
            return m_currentDistance < 0.5f && IsCorner(m_pathIndex - 1);
        }

        private bool IsInCornerToNext()
        {
            return (m_dis - m_currentDistance < 0.5f) && IsCorner(m_pathIndex);
        }

        private Vector3 GetEdgeCenter((CubicGridCoord, CubicGridCoord) edge)
        {
            var from = Battle.ConstructLogic.Map.CoordToPos(edge.Item1);
            var to = Battle.ConstructLogic.Map.CoordToPos(edge.Item2);

            return (from + to) / 2;
        }

        private bool ForwardIsVertical()
        {
            var frd = PathForward;
            frd.y = 0;
            return frd.sqrMagnitude < 1e-5f;
        }

        /// <summary>
        /// Flattens the last movement direction. When that comes out zero, for example for purely
        /// vertical movement, it falls back to PathForward, which keeps its vertical part.
        /// </summary>
        private Vector3 GetHorizontalPathForward()
        {
            var frd = m_forward;
            frd.y = 0;
            frd = frd.normalized;

            if (frd == Vector3.zero)
            {
                frd = PathForward;
            }

            return frd;
        }
    }
}
