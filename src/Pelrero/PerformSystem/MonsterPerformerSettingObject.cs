/*
 * An empty subclass of PerformerSettingObject; it declares no members and takes all behaviour from
 * its base.
 */
namespace Pelrero.PerformSystem
{
    using global::Utility.GameSystem.PerformerSystem;
    using global::Utility.SettingSystem;
    using Pelrero;
    using Pelrero.MonsterSystem;

    using UnityEngine;
    using Pelrero.TurretSystem;
    using global::Utility;

    public class MonsterPerformerSettingObject : PerformerSettingObject
    {
    }
}
