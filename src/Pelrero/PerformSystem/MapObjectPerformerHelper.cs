/*
 * Base for helpers beside a MapObjectPerformer; the reference is fetched on pool spawn and cleared
 * on despawn, so it is null outside a spawned lifetime.
 */
using UnityEngine;
using Utility.PoolSystem;

namespace Pelrero.PerformSystem {
    [RequireComponent(typeof(MapObjectPerformer))]
    public abstract class MapObjectPerformerHelper : MonoBehaviour, IPoolItem {
        public MapObjectPerformer MapObjectPerformer { get; protected set; }

        public virtual void OnDespawn(PoolEventContext context) {
            MapObjectPerformer = null;
        }

        public virtual void OnSpawn(PoolEventContext context) {
            MapObjectPerformer = GetComponent<MapObjectPerformer>();
        }
    }
}
