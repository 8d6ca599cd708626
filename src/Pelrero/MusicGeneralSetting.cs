/*
 * Turns the serialized music setting object into read-only runtime settings, which MusicFsm walks
 * to build its states. MusicLists maps each list key to its list setting, each list holds its
 * groups in order, and each group maps variant keys to a MusicSetting. Each group also gets a
 * Length that is used to time group changes.
 */
using System.Collections.ObjectModel;
using Utility;
using Utility.GameSystem.AudioSystem;
using Utility.SettingSystem;

namespace Pelrero
{
    public class MusicGeneralSetting : SingletonSetting<MusicGeneralSettingObject>
    {
        public float VariantSwitchTime => SettingObject.variantSwitchTime;

        public float MusicSwitchTime => SettingObject.musicSwitchTime;

        public ReadOnlyDictionary<string, MusicListSetting> MusicLists { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();
            // A null entry value in the setting object maps to a null list setting.
            MusicLists = SettingObject.musicLists.ToReadOnlyDictionary(p => p.Key, p => p.Value?.GetSetting());
        }

        public class MusicListSetting : Setting<MusicGeneralSettingObject.MusicListSettingObject>
        {
            public ReadOnlyCollection<MusicGroupSetting> List { get; private set; }

            protected override void OnInit()
            {
                base.OnInit();
                // Order matters: a group's position in List is its index and its child state name
                // in MusicFsm.
                List = SettingObject.list.TakeSettings().ToReadOnly();
            }
        }

        public class MusicGroupSetting : Setting<MusicGeneralSettingObject.MusicGroupSettingObject>
        {
            public float Length { get; private set; }
            public ReadOnlyDictionary<string, MusicSetting> Variants { get; private set; }

            protected override void OnInit()
            {
                base.OnInit();
                Variants = SettingObject.variants.ToReadOnlyDictionary(p => p.Key, p => p.Value?.GetSetting());
                // Length is the longest non-null variant clip, or 0 when there is none; e.g. clips
                // of 95 and 120 seconds give 120.
                Length = 0f;
                foreach (MusicSetting music in Variants.Values)
                {
                    if (music != null && music.Clip.length > Length) Length = music.Clip.length;
                }
            }
        }
    }
}
