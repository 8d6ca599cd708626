/*
 * Map-object performer that enters the Active state on pool spawn and leaves it on despawn. It
 * follows the global main time scale on every update and turns Unity mouse enter and exit messages
 * into named performer events; the string constants are the event and state names.
 */
using Utility;
using Utility.GameSystem.PerformerSystem;
using Utility.PoolSystem;
using Utility.UpdaterSystem;

namespace Pelrero.PerformSystem {
    public class MapObjectPerformer : Performer {
        public const float ReviveTime = 0.7f;
        public const string EventOnHit = "OnHit";
        public const string EventOnRevive = "OnRevive";
        public const string EventOnDestroy = "OnDestroy";
        public const string EventOnPlace = "OnPlace";
        public const string EventOnRemove = "OnRemove";
        public const string EventMouseEnter = "OnMouseEnter";
        public const string EventMouseExit = "OnMouseExit";
        public const string EventOnUpgrade = "OnUpgrade";
        public const string EventOnSpawn = "OnSpawn";

        public const string StateActive = "Active";

        protected override void OnSpawn(PoolEventContext context) {
            base.OnSpawn(context);
            EnterState(StateActive);
        }

        protected override void OnDespawn(PoolEventContext context) {
            base.OnDespawn(context);
            ExitState(StateActive);
        }

        protected override void OnUpdate(UpdateContext context) {
            base.OnUpdate(context);
            // Copied on every update, so a change to Main.MainTimeScale reaches this performer's
            // playback within one update.
            TimeScale = Main.MainTimeScale;
        }

        /// <summary>
        /// Unity sends OnMouseEnter and OnMouseExit to an object with a collider; these forward
        /// them as the EventMouseEnter and EventMouseExit events.
        /// </summary>
        public void OnMouseEnter() {
            InvokeEvent(EventMouseEnter);
        }

        public void OnMouseExit() {
            InvokeEvent(EventMouseExit);
        }
    }
}
