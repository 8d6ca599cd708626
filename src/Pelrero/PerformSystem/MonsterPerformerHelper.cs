/*
 * Base for helpers beside a MonsterPerformer: the performer is fetched on pool spawn and cleared
 * on despawn, and Monster is read through it, giving null while no performer is held.
 */
using UnityEngine;
using Utility.PoolSystem;
using Pelrero.MonsterSystem;

namespace Pelrero.PerformSystem {
    [RequireComponent(typeof(MonsterPerformer))]
    public abstract class MonsterPerformerHelper : MonoBehaviour, IPoolItem {
        public MonsterPerformer Performer { get; private set; }
        public Monster Monster => Performer?.Monster;

        public virtual void OnDespawn(PoolEventContext context) {
            Performer = null;
        }

        public virtual void OnSpawn(PoolEventContext context) {
            Performer = GetComponent<MonsterPerformer>();
        }
    }
}
