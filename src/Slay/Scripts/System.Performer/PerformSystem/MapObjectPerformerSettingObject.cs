namespace Pelrero.PerformSystem
{
    using global::Utility.GameSystem.PerformerSystem;
    using global::Utility.SettingSystem;
    using Pelrero;
    using Pelrero.MonsterSystem;
    using Pelrero.TycoonSystem;
    using Pelrero.UI.Model;

    using UnityEngine;
    using Pelrero.TurretSystem;
    using Pelrero.WaveSystem;
    using global::Utility;
    using Pelrero.SchedulerSystem;
    using Polyglot;

    public class MapObjectPerformerSettingObject : PerformerSettingObject
    {
    }
}
