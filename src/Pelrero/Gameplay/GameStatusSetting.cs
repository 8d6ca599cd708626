/*
 * Pairs the game status with its setting. The category key ties these settings to GameStatus
 * definitions, and GetLocalName provides a localized display name.
 */
using System;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LocalizationSystem;
using Utility.GameSystem.StatusSystem;

namespace Pelrero.Gameplay
{
    //===================================================
    /// <summary>
    /// 游戏状态设置
    /// </summary>
    [Serializable]
    public class GameStatusSettingObject : BaseStatusSettingObject<GameStatusSetting>
    {
    }

    /// <summary>
    /// 游戏状态设置
    /// </summary>
    public class GameStatusSetting : BaseStatusSetting<GameStatusSettingObject>
    {
        #region 公共参数

        protected override string CategoryKey => GameStatus.CategoryKey;

        #endregion

        public string GetLocalName()
        {
            // The name is looked up in the Misc text category under this setting's Key with the
            // "Name" field.
            return LocalizationCenter.GetText(nameof(LocalizationTextCategoryKey.Misc), Key, "Name");
        }
    }
}
