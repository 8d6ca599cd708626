/*
 * Event data that carries the turret an event concerns, fixed at construction.
 */
namespace Pelrero.TurretSystem {
    public class TurretBaseEventArgs : System.EventArgs {
        public Turret Turret { get; }

        public TurretBaseEventArgs(Turret turret) {
            Turret = turret;
        }
    }
}
