/*
 * Holds the list of plan setting objects and, on init, turns them into a cached plan count and a
 * read-only list of plan settings. Inst fetches the instance from SettingCenter.
 * GetCustomPlatformSlotSetting resolves a plan index and a slot index to a slot setting and
 * returns null when either index is out of range.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
    /// <summary>
    /// 自定义平台总配置
    /// </summary>
    public class CustomPlatformGeneralSettingObject : SingletonSettingObject<CustomPlatformGeneralSetting>
    {
        public List<CustomPlatformPlanSettingObject> customPlatformPlanSettingList = new List<CustomPlatformPlanSettingObject>();
    }

    public class CustomPlatformGeneralSetting : SingletonSetting<CustomPlatformGeneralSettingObject>
    {
        public static CustomPlatformGeneralSetting Inst => SettingCenter.GetSetting<CustomPlatformGeneralSetting>();
        public int PlanCount { get; private set; }
        public ReadOnlyCollection<CustomPlatformPlanSetting> CustomPlatformPlanSettingList { get; private set; }
        
        protected override void OnInit()
        {
            base.OnInit();
            // PlanCount is captured once here from the serialized list.
            PlanCount = SettingObject.customPlatformPlanSettingList.Count;
            CustomPlatformPlanSettingList = SettingObject.customPlatformPlanSettingList.TakeSettings().ToReadOnly();
        }

        /// <summary>
        /// 获取指定的<see cref="CustomPlatformSlotSetting"/>
        /// </summary>
        public CustomPlatformSlotSetting GetCustomPlatformSlotSetting(int planIndex, int slotIndex)
        {
            // The slot bound uses the plan's SlotsCount cached at that plan's init.
            if (planIndex >= 0 && planIndex < this.CustomPlatformPlanSettingList.Count &&
                slotIndex >= 0 && slotIndex < CustomPlatform.GeneralSetting.CustomPlatformPlanSettingList[planIndex].SlotsCount)
            {
                return this.CustomPlatformPlanSettingList[planIndex].CustomPlatformSlotSettingList[slotIndex];
            }
            else
            {
                return null;
            }
        }
    }
}
