/*
 * A plan groups slot setting objects with a score range. On init the setting caches the slot count
 * and a read-only list of slot settings, and it exposes the upper bound of the score range as the
 * plan-wide score limit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
    /// <summary>
    /// 自定义平台方案配置对象
    /// </summary>
    [Serializable]
    public class CustomPlatformPlanSettingObject : SettingObject<CustomPlatformPlanSetting>
    {
        public IntInterval planScoreInterval;
        public List<CustomPlatformSlotSettingObject> customPlatformSlotSettingList = new List<CustomPlatformSlotSettingObject>();
    }

    /// <summary>
    /// 自定义平台方案配置
    /// </summary>
    public class CustomPlatformPlanSetting : Setting<CustomPlatformPlanSettingObject>
	{
		public int PlanScoreMax => (int)this.SettingObject.planScoreInterval.max;
		public int SlotsCount { get; private set; }
		public ReadOnlyCollection<CustomPlatformSlotSetting> CustomPlatformSlotSettingList { get; private set; }
		
		protected override void OnInit()
		{
			base.OnInit();
			// SlotsCount is captured here and serves as the bound in each slot index check of
			// CustomPlatform and the general setting.
			SlotsCount = SettingObject.customPlatformSlotSettingList.Count;
			CustomPlatformSlotSettingList = SettingObject.customPlatformSlotSettingList.TakeSettings().ToReadOnly();
		}
	}
}
