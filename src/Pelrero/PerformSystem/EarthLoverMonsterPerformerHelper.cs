/*
 * Switches the monster's walk pose when its floor changes: Update compares the current floor with
 * a cached one and enters Walk_01 on floor 2 or Walk otherwise.
 */
using Utility.PoolSystem;
using Pelrero.MonsterSystem;

namespace Pelrero.PerformSystem {
    public class EarthLoverMonsterPerformerHelper : MonsterPerformerHelper {
        private int m_cachedFloor;

        private void Update() {
            if (Monster != null) {
                int floor = Monster.CurrentFloor;
                // Acts only on a change, so the pose is entered once per transition; because the
                // cache resets to 0, a monster on floor 0 gets no pose here until it moves.
                if (floor != m_cachedFloor) {
                    m_cachedFloor = floor;
                    if (m_cachedFloor != 2) {
                        Performer.EnterPose("Walk");
                    } else {
                        Performer.EnterPose("Walk_01");
                    }
                }
            }
        }

        public override void OnSpawn(PoolEventContext context) {
            base.OnSpawn(context);
            m_cachedFloor = 0;
        }

        public override void OnDespawn(PoolEventContext context) {
            base.OnDespawn(context);
            m_cachedFloor = 0;
        }
    }
}
