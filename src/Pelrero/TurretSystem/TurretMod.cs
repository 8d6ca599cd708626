/*
 * Holds a turret modifier as a logic object: Init binds it to a TurretModSetting, and it keeps a
 * reference to the turret that owns it. Its stats, effector and localized texts come from that
 * setting.
 */
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GeneralObject;
using Utility.Random;

namespace Pelrero.TurretSystem
{
    /// <summary>
    /// 炮塔词缀
    /// </summary>
    [LogicDefinition(TurretMod.CategoryKey, "炮塔词缀")]
    public class TurretMod : LogicGeneralObject<TurretMod>
    {
        public const string CategoryKey = "TurretMod";
        
        /// <summary>
        /// 所属炮塔
        /// </summary>
        [Reset(ResetTypes.RemainLast)]
        public Turret turret;

        private Pelrero.Gameplay.Battle Battle => Main.Battle;

        private IRandomSource Rnd => SystemRandom.Inst;
        
        #region Entity

        /// <summary>
        /// 设置
        /// </summary>
        public TurretModSetting Setting => SettingLogic.Setting;
        
        /// <summary>
        /// 初始化词缀
        /// </summary>
        /// <param name="setting"></param>
        public void Init(TurretModSetting setting)
        {
            // Binds this modifier to the given setting object, which must be done before Setting
            // is read.
            SettingLogic.SetSetting(setting);
        }

        #endregion

        #region Component

        /// <summary>
        /// 逻辑配置
        /// </summary>
        [Component]
        public C_LogicSettingLogic<TurretModSetting> SettingLogic { get; } =
            new C_LogicSettingLogic<TurretModSetting>();

        #endregion
    }
}
