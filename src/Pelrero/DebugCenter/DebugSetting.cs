/*
 * DebugCenter.Setting resolves the debug settings once and caches them in a static field. It asks
 * SettingCenter first and otherwise builds a throwaway DebugSettingObject to get a setting from.
 * DebugSettingObject holds the inspector-editable debug toggles. Every property on DebugSetting
 * returns a constant false and does not read those fields, so a toggle set in the asset does not
 * change what the properties report.
 */
using System.Diagnostics.CodeAnalysis;

using UnityEngine;
using Utility.GameSystem.LogicFramework;
using Utility.SettingSystem;

using Debug = UnityEngine.Debug;

namespace Pelrero.DebugCenter
{
    public static class DebugCenter
    {
        /// <summary>
        /// Caches the first resolved setting for the rest of the domain's lifetime; later changes
        /// to SettingCenter are not picked up.
        /// </summary>
        private static DebugSetting setting;
        /// <summary>
        /// The first ?? reuses the cache. The second ?? runs when SettingCenter yields null: it
        /// creates a new DebugSettingObject via ScriptableObject.CreateInstance and takes its
        /// setting, so callers never see null here.
        /// </summary>
        public static DebugSetting Setting => setting ?? (setting = SettingCenter.GetSetting<DebugSetting>(false) ?? ScriptableObject.CreateInstance<DebugSettingObject>().GetSetting(false));
    }
    public class DebugSettingObject : SingletonSettingObject<DebugSetting>
    {
        public bool coreInvincible;
        public bool turretInvincible;
        public bool allowUnusedSpawner;
        public bool infinityMoney;
        public bool infinityGameMoney;
        public bool doNotGenerateTerrain;
        public bool alwaysUpgrade;
        public bool alwaysRemove;
        public bool ignoreEquipNumberLimit;

        public bool showEquipEffectRange;
        public bool showGroundPath;

        public bool saveLogicDataAsPlainText;
        public bool unlockSteamAchievementInUnityEditor;
        public bool disableSaveToFile;
    }
    public class DebugSetting : SingletonSetting<DebugSettingObject>
    {
        public bool CoreInvincible => false;
        public bool TurretInvincible => false;
        public bool AllowUnusedSpawner => false;
        public bool InfinityMoney => false;
        public bool InfinityGameMoney => false;
        public bool DoNotGenerateTerrain => false;
        public bool AlwaysUpgrade => false;
        public bool AlwaysRemove => false;
        public bool IgnoreEquipNumberLimit => false;

        public bool ShowEquipEffectRange => false;
        public bool ShowGroundPath => false;

        public bool SaveLogicDataAsPlainText => false;
        public bool UnlockSteamAchievementInUnityEditor => false;
        public bool DisableSaveToFile => false;
        [SuppressMessage("设计", "CA1065:不应从意外的位置引发异常", Justification = "<挂起>")]
        public static DebugSetting Inst => SettingCenter.GetSetting<DebugSetting>(false);
    }
}
