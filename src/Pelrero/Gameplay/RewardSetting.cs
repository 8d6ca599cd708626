/*
 * Pairs a serialized reward entry (type, count and two construct references) with a runtime
 * wrapper whose properties read that entry. The two setting properties resolve their referenced
 * objects through GetSetting on every access.
 */
using System;
using Utility.SettingSystem;
using Utility.Random;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    [Serializable]
    public class RewardSettingObject : SettingObject<RewardSetting>
    {
        public RewardTypes type;
        public int number;
        public ConstructSettingObject constructSettingObject;
        public RewardConstructSettingObject rewardConstructSettingObject;
    }
    public class RewardSetting : Setting<RewardSettingObject>
    {
        public RewardTypes Type => SettingObject.type;

        public int Number => SettingObject.number;

        public ConstructSetting ConstructSetting => SettingObject.constructSettingObject.GetSetting();
        
        public RewardConstructSetting RewardConstructSetting => SettingObject.rewardConstructSettingObject.GetSetting();
    }
}
