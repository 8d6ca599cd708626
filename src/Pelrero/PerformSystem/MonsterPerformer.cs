/*
 * Drives a monster's performer through its pooled life: spawning enters the Active state and
 * despawning exits it. Each update copies the game's main time scale and watches the bound
 * Monster's stun flag, raising OnStunStart or OnStunEnd once for each change. OnShow and OnHide
 * let callers restart or drop the Active state while the object stays spawned.
 */
namespace Pelrero.PerformSystem
{
    using System.Linq.Expressions;
    using FairyGUI;
    using Pelrero;
    using Pelrero.MonsterSystem;
    using Pelrero.PerformSystem;
    using Pelrero.TurretSystem;
    using global::Utility;
    using global::Utility.GameSystem.PerformerSystem;
    using global::Utility.PoolSystem;
    using global::Utility.UpdaterSystem;

    using ET;

    public class MonsterPerformer : Performer
    {
        public const string StateActive = "Active";
        public const string PoseDie = "Die";

        public const string EventOnStunStart = "OnStunStart";
        public const string EventOnStunEnd = "OnStunEnd";

        public Monster Monster { get; set; }

        public override bool EnableVFX => true;

        
        /// <summary>
        /// Last stun value seen, so events fire on a transition rather than on every frame the
        /// monster is stunned.
        /// </summary>
        private bool m_cacheStun = false;

        
        protected override void OnSpawn(PoolEventContext context)
        {
            base.OnSpawn(context);

            EnterState(StateActive);
        }

        protected override void OnDespawn(PoolEventContext context)
        {
            base.OnDespawn(context);

            ExitState(StateActive);
        }

        
        protected override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);

            // TimeScale
            TimeScale = Main.MainTimeScale;

            if (Monster != null)
            {
                // Flipping the cache is the same as copying it, because this branch runs only when
                // the two values differ.
                if (m_cacheStun != Monster.Stun)
                {
                    m_cacheStun = !m_cacheStun;
                    InvokeEvent(m_cacheStun ? EventOnStunStart : EventOnStunEnd);
                }
            }
        }

        public void OnShow()
        {
            // When Active is already entered, all states are exited and Active is entered again,
            // which restarts it instead of leaving it untouched.
            if (!IsInState(StateActive))
            {
                EnterState(StateActive);
            }
            else
            {
                ExitAllState();
                EnterState(StateActive);
            }
        }

        public void OnHide()
        {
            if (!IsInState(StateActive))
            {
                EnterState(StateActive);
                ExitAllState();
            }
            else
            {
                ExitState(StateActive);
            }
        }
    }
}
