/*
 * Places four line anchors at the corners of a square around the turret, sized by its attack
 * range, and turns and stretches the VFX under each anchor toward a matching target. On spawn it
 * subscribes to the performer's VFX spawn event, and every eighth spawned VFX whose name contains
 * "sray" triggers a realignment. Each LateUpdate, while the turret is on the grid, it moves the
 * stored corners to follow the turret and realigns when the range differs from the cached one.
 * Despawn unsubscribes and resets the cached range and the corners.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.GameSystem.PerformerSystem;
using Utility.PoolSystem;

namespace Pelrero.PerformSystem {
    public class VTurretPerformHelper : TurretPerformHelper {
        public Transform from1;
        public Transform to1;
        public Transform from2;
        public Transform to2;
        public Transform from3;
        public Transform to3;
        public Transform from4;
        public Transform to4;
        public List<GameObject> models;
        /// <summary>
        /// A zero component leaves that axis of each VFX's scale unchanged. A nonzero component is
        /// multiplied by the distance from anchor to target.
        /// </summary>
        public Vector3 scale;

        private List<GameObject> line1 = new List<GameObject>();
        private List<GameObject> line2 = new List<GameObject>();
        private List<GameObject> line3 = new List<GameObject>();
        private List<GameObject> line4 = new List<GameObject>();
        /// <summary>
        /// This is the range last applied. It is zeroed on spawn and despawn, so LateUpdate
        /// realigns once the turret reports any nonzero range.
        /// </summary>
        private int m_cachedRange;
        private int m_vfxCount;

        /// <summary>
        /// These are the world-space corners. FollowTurret averages them as the square's centre;
        /// while they are all still zero, that centre is the origin.
        /// </summary>
        private Vector3 m_posFrom1 = Vector3.zero;
        private Vector3 m_posFrom2 = Vector3.zero;
        private Vector3 m_posFrom3 = Vector3.zero;
        private Vector3 m_posFrom4 = Vector3.zero;

        public override void OnSpawn(PoolEventContext context) {
            base.OnSpawn(context);
            TurretPerformer.OnSpawnVFX += OnSpawnVFX;
            m_cachedRange = 0;
        }

        public override void OnDespawn(PoolEventContext context) {
            if (TurretPerformer) {
                TurretPerformer.OnSpawnVFX -= OnSpawnVFX;
            }

            base.OnDespawn(context);

            m_cachedRange = 0;
            m_posFrom1 = Vector3.zero;
            m_posFrom2 = Vector3.zero;
            m_posFrom3 = Vector3.zero;
            m_posFrom4 = Vector3.zero;
        }

        private void LateUpdate() {
            if (Turret != null && Turret.construct.IsOnGrid) {
                FollowTurret();
                if (m_cachedRange != Turret?.CanAttackRange) {
                    AlignTheLine();
                }
            }
        }

        private void OnSpawnVFX(GameObject vfx) {
            if (vfx.name.ToLower().Contains("sray")) {
                m_vfxCount++;
                if (m_vfxCount == 8) {
                    AlignTheLine();
                    m_vfxCount = 0;
                }
            }
        }

        private void AlignTheLine() {
            // LookRotation points each VFX's local z along dir. Example: scale (0,0,0.5) and a
            // target 6 units away give z scale 3, with x and y kept.
            void Align(List<GameObject> lines, Vector3 dir) {
                foreach (var l in lines) {
                    l.transform.rotation = Quaternion.LookRotation(dir, Vector3.up);
                    l.transform.localScale = new Vector3(
                        scale.x != 0 ? scale.x * dir.magnitude : l.transform.localScale.x,
                        scale.y != 0 ? scale.y * dir.magnitude : l.transform.localScale.y,
                        scale.z != 0 ? scale.z * dir.magnitude : l.transform.localScale.z);
                }
            }

            line1.Clear();
            foreach (var vfx in from1.GetComponentsInChildren<VFXPerformObject>()) {
                line1.Add(vfx.gameObject);
            }

            line2.Clear();
            foreach (var vfx in from2.GetComponentsInChildren<VFXPerformObject>()) {
                line2.Add(vfx.gameObject);
            }

            line3.Clear();
            foreach (var vfx in from3.GetComponentsInChildren<VFXPerformObject>()) {
                line3.Add(vfx.gameObject);
            }

            line4.Clear();
            foreach (var vfx in from4.GetComponentsInChildren<VFXPerformObject>()) {
                line4.Add(vfx.gameObject);
            }

            // With the cache at -1, the test below returns early only when the turret is missing.
            // A request from the VFX event therefore recomputes even when the range is unchanged.
            m_cachedRange = -1;
            // 解决可能的Bug
            if (Turret == null || m_cachedRange == Turret.CanAttackRange) {
                return;
            }

            m_cachedRange = Turret.CanAttackRange;

            // A range of 0 hides all anchors and models and skips placement.
            from1.gameObject.SetActive(m_cachedRange != 0);
            from2.gameObject.SetActive(m_cachedRange != 0);
            from3.gameObject.SetActive(m_cachedRange != 0);
            from4.gameObject.SetActive(m_cachedRange != 0);
            foreach (var m in models) {
                m.SetActive(m_cachedRange != 0);
            }

            if (m_cachedRange == 0) {
                return;
            }

            // Example: a centre at x=5, z=3 with range 2 puts from1 at (3,5), from2 at (7,5),
            // from3 at (3,1) and from4 at (7,1) in x and z. Each anchor keeps its current height.
            var center = transform.position.SetY(0);
            m_posFrom1 = new Vector3(center.x - m_cachedRange, from1.position.y, center.z + m_cachedRange);
            m_posFrom2 = new Vector3(center.x + m_cachedRange, from2.position.y, center.z + m_cachedRange);
            m_posFrom3 = new Vector3(center.x - m_cachedRange, from3.position.y, center.z - m_cachedRange);
            m_posFrom4 = new Vector3(center.x + m_cachedRange, from4.position.y, center.z - m_cachedRange);
            SetPos(from1, m_posFrom1);
            SetPos(from2, m_posFrom2);
            SetPos(from3, m_posFrom3);
            SetPos(from4, m_posFrom4);

            // The directions are measured after SetPos, so they start from the final anchor
            // positions.
            var dir1 = to1.position - from1.position;
            var dir2 = to2.position - from2.position;
            var dir3 = to3.position - from3.position;
            var dir4 = to4.position - from4.position;
            Align(line1, dir1);
            Align(line2, dir2);
            Align(line3, dir3);
            Align(line4, dir4);
        }

        /// <summary>
        /// The corners are corrected only when the square's horizontal centre is at least 1 unit
        /// from the turret. Example: a centre at x=0 and a turret at x=1.5 shift every corner +1.5
        /// in x. Smaller offsets leave the corners as they are.
        /// </summary>
        private void FollowTurret() {
            // 中心点
            var center = (m_posFrom1 + m_posFrom2 + m_posFrom3 + m_posFrom4) / 4;
            var center2D = center.SetY(0);
            var turretPos = transform.position;
            var turretPos2D = turretPos.SetY(0);

            // 如果水平偏差不小于1，则进行校准
            if (Vector3.Distance(center2D, turretPos2D) >= 1) {
                // 校准
                var correction = turretPos - center;
                // The vertical part is dropped so the correction never changes anchor heights.
                correction = correction.SetY(0);
                m_posFrom1 += correction;
                m_posFrom2 += correction;
                m_posFrom3 += correction;
                m_posFrom4 += correction;
            }

            SetPos(from1, m_posFrom1);
            SetPos(from2, m_posFrom2);
            SetPos(from3, m_posFrom3);
            SetPos(from4, m_posFrom4);
        }

        /// <summary>
        /// The world position is applied first, then the local y is overwritten with 0.95. The
        /// height therefore always comes from the parent's space, not from pos.
        /// </summary>
        private void SetPos(Transform trans, Vector3 pos) {
            trans.position = pos;
            trans.localPosition = new Vector3(trans.localPosition.x, 0.95f, trans.localPosition.z);
        }
    }
}
