/*
 * Base for turret helpers: caches the TurretPerformer on pool spawn, clears it on despawn, and
 * exposes the turret, animation speed and reload progress read through it.
 */
using UnityEngine;
using Utility.PoolSystem;
using Pelrero.TurretSystem;

namespace Pelrero.PerformSystem {
    [RequireComponent(typeof(TurretPerformer))]
    public abstract class TurretPerformHelper : MonoBehaviour, IPoolItem {
        public TurretPerformer TurretPerformer { get; protected set; }
        public Turret Turret => TurretPerformer.Turret;

        public float TimeScale => TurretPerformer.ActualAnimSpeed;
        /// <summary>
        /// Fraction of the reload elapsed; for example, 0.3 of a 1.2 reload time gives 0.25. With
        /// no turret the lifted division is null and the result is 1.
        /// </summary>
        public float ReloadProgress => (Turret?.TimeOfReloading / Turret?.ReloadTime) ?? 1;

        public virtual void OnSpawn(PoolEventContext context) {
            TurretPerformer = GetComponent<TurretPerformer>();
        }

        public virtual void OnDespawn(PoolEventContext context) {
            TurretPerformer = null;
        }
    }
}
