/*
 * A slot carries a score range, a grid size and a default construct. The setting exposes the
 * range's upper bound as the slot score limit and resolves the default construct object to its
 * setting on each access.
 */
using System;
using UnityEngine;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
    /// <summary>
    /// 自定义平台方案对象
    /// </summary>
    [Serializable]
    public class CustomPlatformSlotSettingObject : SettingObject<CustomPlatformSlotSetting>
    {
        public IntInterval slotScoreInterval;
        public Vector3Int size;
        public ConstructSettingObject defaultConstruct;
    }

    /// <summary>
    /// 自定义平台方案配置
    /// </summary>
    public class CustomPlatformSlotSetting : Setting<CustomPlatformSlotSettingObject>
    {
        public int SlotScoreMax => (int)this.SettingObject.slotScoreInterval.max;
        public Vector3Int Size => this.SettingObject.size;
        public ConstructSetting DefaultConstruct => this.SettingObject.defaultConstruct.GetSetting();
    }
}
