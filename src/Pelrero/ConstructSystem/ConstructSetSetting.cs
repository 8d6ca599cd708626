/*
 * Wraps two construct configurations. One is a named preset that exposes its raw item list. The
 * other is a named set of construct settings that can return its first entry or a random one.
 */
using System.Collections.Generic;
using Utility;
using Utility.Random;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
    /// <summary>
    /// 构造体预设配置
    /// </summary>
    public class ConstructGroupPresetSetting : Setting<ConstructGroupPresetSettingObject>
    {
        public IReadOnlyList<ConstructGroupPresetSettingObject.Item> Settings => SettingObject.settings;

        public string PresetName => SettingObject.presetName;
    }

    public class ConstructSetSettingObject : SettingScriptableObject<ConstructSetSetting>
    {
        public string groupName;
        public List<ConstructSettingObject> settingObjects = new List<ConstructSettingObject>();
    }

    public class ConstructSetSetting : Setting<ConstructSetSettingObject>
    {
        public string GroupName => SettingObject.groupName;

        public IReadOnlyList<ConstructSetting> Settings { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();
            // Copied into a new list once in OnInit, so Settings is null before that.
            Settings = new List<ConstructSetting>(SettingUtility.TakeSettings<ConstructSetting>(SettingObject.settingObjects));
        }

        /// <summary>
        /// 获取默认构造体配置（仅限一个构造体的集合调用）
        /// </summary>
        public ConstructSetting GetDefaultSetting()
        {
            // Returns the first entry, or null if the set is empty.
            if (Settings.Count > 0) return Settings[0];
            return null;
        }

        /// <summary>
        /// 获取随机构造体配置
        /// </summary>
        public ConstructSetting GetRandomSetting()
        {
            if (Settings.Count == 0) return null;
            // An empty set returns null before any random pick is attempted; otherwise
            // SystemRandom chooses one entry.
            return SystemRandom.Inst.GetItem(Settings);
        }
    }
}
