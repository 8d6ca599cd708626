/*
 * Decides whether a turret may hit a monster, given one fog area and its source.
 */
using Utility.GameSystem.LogicFramework;
using Pelrero.MonsterSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    public class FogField
    {
        public Range2DWithFloor FogRange { get; }
        public LogicGeneralObject Source { get; }

        public FogField( LogicGeneralObject source, Range2DWithFloor fogRange )
        {
            this.FogRange = fogRange;
            this.Source = source;
        }

        public bool CanAttack( Turret turret, Monster monster )
        {
            // A monster inside the fog can only be hit by a turret whose construct is at least
            // partly inside the fog; every other pair may attack.
            if( this.FogRange.Contains( monster.GetCoord() ) && !turret.construct.IsPartialInsideRange( FogRange ) )
            {
                return false;
            }

            return true;
        }
    }
}
