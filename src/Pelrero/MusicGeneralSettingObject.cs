// The data of MusicGeneralSetting (missing from the sources), written from this game's callers.
using System.Collections.Generic;
using Utility.GameSystem.AudioSystem;
using Utility.SettingSystem;

namespace Pelrero
{
    /// <summary>
    /// Data of the single MusicGeneralSetting: two switch times and the music lists, keyed by
    /// string.
    /// </summary>
    public class MusicGeneralSettingObject : SingletonSettingObject<MusicGeneralSetting>
    {
        public float variantSwitchTime;
        public float musicSwitchTime;
        /// <summary>
        /// Each list holds an ordered set of groups, and each group maps a variant key to one music
        /// entry, so a piece is found by list key, then group index, then variant key.
        /// </summary>
        public Dictionary<string, MusicListSettingObject> musicLists = new Dictionary<string, MusicListSettingObject>();

        [System.Serializable]
        public class MusicListSettingObject : SettingObject<MusicGeneralSetting.MusicListSetting>
        {
            public List<MusicGroupSettingObject> list = new List<MusicGroupSettingObject>();
        }

        [System.Serializable]
        public class MusicGroupSettingObject : SettingObject<MusicGeneralSetting.MusicGroupSetting>
        {
            public Dictionary<string, MusicSettingObject> variants = new Dictionary<string, MusicSettingObject>();
        }
    }
}
