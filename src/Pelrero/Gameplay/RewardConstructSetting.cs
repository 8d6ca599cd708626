/*
 * Describes a construct reward and resolves which construct setting it actually grants.
 * GetConstructSetting switches on the reward type. Normal returns the fixed setting and Group
 * draws a random setting from the group. CustomPlatform draws a custom platform when the game has
 * them enabled and falls back to the group otherwise.
 */
using System;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    [Serializable]
    public class RewardConstructSettingObject : SettingObject<RewardConstructSetting>
    {
        public RewardConstructTypes constructType;
        
        public ConstructSettingObject constructSettingObject;
        
        public ConstructSetSettingObject constructGroupSettingObject;
        
        public int number = 1;
    }
    public class RewardConstructSetting : Setting<RewardConstructSettingObject>
    {
        public RewardConstructTypes ConstructType => SettingObject.constructType;
        /// <summary>
        /// The null-conditional access yields null when no object is assigned, so a Normal reward
        /// without a construct object resolves to null.
        /// </summary>
        public ConstructSetting ConstructSetting => SettingObject.constructSettingObject?.GetSetting();
        public ConstructSetSetting ConstructGroupSetting => SettingObject.constructGroupSettingObject?.GetSetting();
        public int Number => SettingObject.number;
        
        public ConstructSetting GetConstructSetting()
        {
            switch (ConstructType)
            {
                case RewardConstructTypes.Normal:
                    return ConstructSetting;
                    
                case RewardConstructTypes.Group:
                    return ConstructGroupSetting.GetRandomSetting();

                case RewardConstructTypes.CustomPlatform:
                    return Main.Game.CustomPlatformEnabled
                        ? Main.Game.RandomGetCustomPlatform()
                        : ConstructGroupSetting.GetRandomSetting();
                
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
