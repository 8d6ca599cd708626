/*
 * Defines a pooled logic object, registered under the "LevelEffect" definition, whose behaviour
 * comes entirely from a LevelEffectSetting. Spawn takes an instance from the simple pool and
 * assigns the setting through the setting component. SaveData stores only that setting reference
 * and reapplies it on load.
 */
using System;
using Utility;
using Utility.GameSystem.LocalizationSystem;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Utility.PoolSystem;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
    [LogicDefinition("LevelEffect", "关卡效果")]
    public class LevelEffect
        : LogicGeneralObject<LevelEffect>
            ,ISavable
    {
        public const string CategoryKey = "LevelEffect";

        #region Logic
        /// <summary>
        /// Empty enum holders: the object declares no relations, properties, events or actions of
        /// its own.
        /// </summary>
        [RelationEnum] public class Relations { }
        [PropertyEnum] public class Properties { }
        [EventEnum] public class Events { }
        [ActionEnum] public class Actions { }
        #endregion

        #region GeneralObject Component
        #region Setting
        [Component] private C_LogicSettingLogic<LevelEffectSetting> SettingLogic { get; } = new();
        public LevelEffectSetting Setting => SettingLogic.Setting;
        public static LevelEffect Spawn(LevelEffectSetting setting)
        {
            var result = SimplePools.Spawn<LevelEffect>();
            result.SettingLogic.SetSetting(setting);
            return result;
        }
        #endregion
        #endregion

        public System.Type SaveDataType => typeof(SaveData);
        public class SaveData : BaseSaveData<LevelEffect>
        {
            public LevelEffectSetting setting;
            /// <summary>
            /// A save without a setting counts as invalid, since loading would have nothing to
            /// assign.
            /// </summary>
            public override bool IsValid() => setting != null;

            protected override void OnLoadObj(LoadContext context)
                => Obj.SettingLogic.SetSetting(setting);

            protected override void OnSaveData(SaveContext context)
                => setting = Obj.Setting;
        }
    }
}
