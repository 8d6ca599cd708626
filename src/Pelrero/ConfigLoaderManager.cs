// Preview pictures/videos of the game settings in the config page; missing from the sources, written from this game's callers.
namespace Pelrero
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ConfigLoaderManager
    {
        /// <summary> 游戏设置项，名字与 SystemConfig 的字段相同 </summary>
        public enum SettingLabel
        {
            /// <summary>
            /// Each name also names its resource under ResourceFolder, such as Config/displayHUD.
            /// </summary>
            playBossCg,
            displayHotkeyTip,
            displayGameWarning,
            autoCloseMergeUI,
            displayHUD,
            displayTaskbarText,
            displayMonsterHud,
        }

        /// <summary> Resources下的预览资源目录，每项一个同名资源 </summary>
        public const string ResourceFolder = "Config/";

        private static ConfigLoaderManager m_inst;

        public static ConfigLoaderManager Inst => m_inst ??= new ConfigLoaderManager();

        private readonly Dictionary<SettingLabel, string> m_urlDict = new();

        /// <summary> 载入预览：autoCloseMergeUI为视频（Resources路径），其余为图片（GLoader的url） </summary>
        public void Init()
        {
            // Cleared first so calling Init again rebuilds the table.
            m_urlDict.Clear();
            foreach (SettingLabel label in Enum.GetValues(typeof(SettingLabel)))
            {
                var path = ResourceFolder + label;
                // autoCloseMergeUI keeps the Resources path for its video; every other label
                // stores a texture url.
                m_urlDict[label] = label == SettingLabel.autoCloseMergeUI
                    ? path
                    : ResourceManager.Inst.GetTextureUrl(Resources.Load<Texture2D>(path));
            }
        }

        public string GetLoaderTextureUrl(SettingLabel label)
        {
            // An unknown label gives null.
            m_urlDict.TryGetValue(label, out var url);
            return url;
        }
    }
}
