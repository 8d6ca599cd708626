/*
 * Replays the turret performer's Idle state on a fixed interval, exiting and re-entering it each
 * time accumulated frame time reaches repeatTime.
 */
using UnityEngine;

namespace Pelrero.PerformSystem {
    /// <summary>
    /// 三角塔泡泡动画
    /// </summary>
    public class DeltaTurretPerformerHelper : TurretPerformHelper {
        public float repeatTime = 1;

        private float m_currentTime;

        private void Update() {
            m_currentTime += Time.deltaTime;
            if (m_currentTime >= repeatTime) {
                m_currentTime = 0;
                TurretPerformer.ExitState("Idle");
                TurretPerformer.EnterState("Idle");
            }
        }
    }
}
