/*
 * Pairs a lottery bonus asset with a read-only runtime view of its fields: effect type, level
 * change, turret mod, bool shape list, size and probability.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility.SettingSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    public class LotteryBonusSettingObject : SettingScriptableObject<LotteryBonusSetting>
    {
        public LotteryBonusTypes effectType;
        public int modifyLevel;
        public TurretModSettingObject modSettingObject;
        public List<bool> shape = new List<bool>();
        public Vector2Int size;
        public float probablity;
    }

    public class LotteryBonusSetting : Setting<LotteryBonusSettingObject>
    {
        public LotteryBonusTypes EffectType => SettingObject.effectType;
        public int ModifyLevel => SettingObject.modifyLevel;
        /// <summary>
        /// Resolved through the mod asset on every access rather than cached.
        /// </summary>
        public TurretModSetting ModSetting
            => SettingObject.modSettingObject.GetSetting(false);

        public IReadOnlyList<bool> Shape => SettingObject.shape;
        public Vector2Int Size => SettingObject.size;
        public float Probablity => SettingObject.probablity;
    }
}
