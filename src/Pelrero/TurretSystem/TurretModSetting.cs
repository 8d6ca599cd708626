/*
 * Defines a turret modifier's configuration: the setting object holds the edited description,
 * icon, stats table and effector. The setting builds the stats and effector settings in OnInit and
 * registers both as named components. It also looks up the localized name and description under
 * the "Mod" group, using the setting's own key.
 */
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.SettingSystem;

namespace Pelrero.TurretSystem
{
    public class TurretModSettingObject : SettingScriptableObject<TurretModSetting>
    {
        public string description;
        public Texture2D icon;
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();
        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();
    }

    public class TurretModSetting : LogicSetting<TurretModSettingObject>
    {
        public string Description => SettingObject.description;
        public Texture2D Icon => SettingObject.icon;

        public LogicPropertyDataTableSetting Stats { get; private set; }
        
        public LogicEffectorSetting Effector { get; private set; }

        protected override void OnInit()
        {
            // Stats and Effector stay null until OnInit runs, so they must not be used before
            // initialization.
            Stats = SettingObject.stats.GetSetting();
            Effector = SettingObject.effector.GetSetting();
        }
        
        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);
            
            // Both are registered under their property names as components of this setting.
            context.Add(Stats, nameof(Stats));
            context.Add(Effector, nameof(Effector));
        }

        public string GetLocalName()
        {
            // Looks up the text under the "Mod" group, with the setting key as the entry and
            // "Name" as the field.
            return LocalizationCenter.GetText("Mod", GetLocalKey(), "Name");
        }

        public string GetLocalDescription()
        {
            return LocalizationCenter.GetText("Mod", GetLocalKey(), "Description");
        }
        
        private string GetLocalKey()
        {
            // The localization key is the setting's own Key.
            return Key;
        }
    }
}
