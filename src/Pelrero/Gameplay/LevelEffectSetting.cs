/*
 * Pairs an editable asset that holds a level effect's description, icon, unlock flag, stat table
 * and effector with the runtime setting that reads it. OnInit converts the nested stats and
 * effector assets into runtime settings once. OnCollectComponents then registers them under the
 * names "Stats" and "Effector". The localization getters look up text by the setting's key.
 */
using UnityEngine;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LocalizationSystem;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    public class LevelEffectSettingObject :SettingScriptableObject<LevelEffectSetting>
    {
        public string description;
        public Texture2D icon;
        public bool isDefaultUnlock;
        public LogicPropertyDataTableSettingObject stats = new();
        public LogicEffectorSettingObject effector =new();
    }
    public class LevelEffectSetting : LogicSetting<LevelEffectSettingObject>
    {
        public string Description => SettingObject.description;
        public Texture2D icon => SettingObject.icon;
        public bool IsDefaultUnlock => SettingObject.isDefaultUnlock;
        public LogicPropertyDataTableSetting Stats { get; private set; }
        public LogicEffectorSetting Effector { get; private set; }

        /// <summary>
        /// Stats and Effector stay null until this runs.
        /// </summary>
        protected override void OnInit()
        {
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);
        }

        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);
            context.Add(Stats, "Stats");
            context.Add(Effector, "Effector");
        }


        #region ILocalizable
        public string GetLocalKey() => Key;
        /// <summary>
        /// Text lookups use the category "LevelEffect", the setting's Key and a field name;
        /// GetLocalDescription instead returns the raw asset description.
        /// </summary>
        public string GetLocalName() => LocalizationCenter.GetText("LevelEffect", GetLocalKey(), "Name");
        public string GetLocalDescription() => Description;
        public string GetLocalEffect0() => LocalizationCenter.GetText("LevelEffect", GetLocalKey(), "Effect0");
        public string GetLocalEffect1() => LocalizationCenter.GetText("LevelEffect", GetLocalKey(), "Effect1");
        #endregion
    }
}
