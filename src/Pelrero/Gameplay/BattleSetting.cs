/*
 * Holds battle-wide settings: a maximum grid size plus a stat table and an effector setting, which
 * are resolved once in OnInit and then registered as named components.
 */
using UnityEngine;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// <see cref="BattleSetting"/> 的对象。
    /// </summary>
    public class BattleSettingObject : SettingScriptableObject<BattleSetting>
    {
        public Vector3Int gridMaxSize;

        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();

        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();
    }

    /// <summary>
    /// 全局的战斗设定。
    /// </summary>
    public class BattleSetting : LogicSetting<BattleSettingObject>
    {
        public Vector3Int GridMaxSize => SettingObject.gridMaxSize;

        public LogicPropertyDataTableSetting Stats { get; private set; }

        public LogicEffectorSetting Effector { get; private set; }

        protected override void OnInit()
        {
            // Both are resolved with GetSetting(true) and cached, unlike the expression properties
            // in the other settings, which resolve on every read.
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);
        }

        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            // Reads the properties filled by OnInit, so they would be added as null if this ran
            // first.
            base.OnCollectComponents(context);

            context.Add(Stats, "Stats");
            context.Add(Effector, "Effector");
        }
    }
}
