/*
 * Implements a game status with a use counter. The group creates pooled instances and binds each
 * to a setting key. The status answers a query for its current count and handles a consume action
 * that lowers the count and removes the status from its group at zero or below. Its save data
 * round-trips the setting key, the base status data and the counter. The nested Properties and
 * Actions classes supply the key strings matched in the query and action switches.
 */
using System;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.StatusSystem;
using Utility.PoolSystem;

namespace Pelrero.Gameplay
{
    public class C_GameStatusGroup : C_BaseStatusGroup<GameStatus>
    {
        protected override BaseStatus SpawnStatus(string key)
        {
            // Instances come from SimplePools and are bound to the requested setting key before
            // being returned to the group.
            var status = SimplePools.Spawn<GameStatus>();
            status.SettingLogic.SetSetting(key);
            return status;
        }
    }

    //===================================================
    /// <summary>
    /// 游戏状态
    /// </summary>
    [LogicDefinition(CategoryKey, "游戏状态")]
    public class GameStatus : BaseStatus<GameStatusSetting>, ISavable
    {
        /// <summary>
        /// 定义列表key
        /// </summary>
        public const string CategoryKey = "GameStatus";

        /// <summary>
        /// 当前使用次数
        /// </summary>
        public int useTime_current;


        #region 属性查询

        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                //当前次数
                case Properties.UseTime_Current:
                {
                    // Only the current-count key is answered here, reported as a base value; all
                    // other keys go to the base query.
                    return context.TryAdd_Base(useTime_current);
                }
            }

            return base.OnQuery(context);
        }

        #endregion


        #region 行为

        protected override bool OnAction(OnActionContext context)
        {
            //使用次数
            switch (context.LocalKey)
            {
                //消耗
                case Actions.UseTime_Consume:
                {
                    // The action expects at least one parameter, read as an int. For example, a
                    // count of 3 consuming 2 leaves 1, while consuming 5 leaves -2. The count is
                    // not clamped at zero, and a negative parameter raises it.
                    var num = context.Parameters[0].AsInt();
                    useTime_current -= num;

                    //当使用次数小于等于0时删除该状态
                    if (useTime_current <= 0)
                    {
                        // Removal happens through the owning group by Id, once the count has
                        // reached zero or below.
                        StatusGroup.RemoveById(Id);
                    }

                    // Returns true even when the status has just removed itself, so the caller
                    // sees the action as handled.
                    return true;
                }
            }

            return base.OnAction(context);
        }

        #endregion

        #region 存档

        /// <summary>
        /// Tells the save system to use the nested StatusSaveData class for this status.
        /// </summary>
        public Type SaveDataType => typeof(StatusSaveData);

        [Serializable]
        public class StatusSaveData : BaseSaveData<GameStatus>
        {
            public string settingKey;
            public Status_Data data;
            public int useTimeCurrent;

            public override bool IsValid()
            {
                // A record counts as valid only if the key is not the empty string and the base
                // data is present and itself valid.
                return settingKey != string.Empty && data != null && data.IsValid();
            }

            protected override void OnLoadObj(LoadContext context)
            {
                Obj.useTime_current = useTimeCurrent;
                // Data is assigned after SetSetting, so the saved data replaces anything the
                // binding step leaves on the object.
                Obj.SettingLogic.SetSetting(settingKey);
                Obj.Data = data;
            }

            protected override void OnSaveData(SaveContext context)
            {
                // These assignments mirror OnLoadObj field for field, so a field added to one
                // method needs adding to the other.
                useTimeCurrent = Obj.useTime_current;
                settingKey = Obj.SettingLogic.Key;
                data = Obj.Data;
            }
        }

        #endregion

        #region 属性/行为 枚举常量类

        /// <summary>
        /// 属性枚举
        /// </summary>
        [PropertyEnum]
        public static class Properties
        {
            /// <summary>
            /// 使用次数/当前值
            /// </summary>
            [Number("使用次数/当前值", isShow: true, isRuntime: true)]
            [IsLocal(true)]
            public const string UseTime_Current = nameof(UseTime_Current);

            /// <summary>
            /// 使用次数/最大值
            /// </summary>
            [Number("使用次数/最大值", isShow: true, isRuntime: true)]
            [Configurable]
            public const string UseTime_Max = nameof(UseTime_Max);
        }


        /// <summary>
        /// 行为枚举
        /// </summary>
        [ActionEnum]
        public static class Actions
        {
            /// <summary>
            /// 消耗
            /// </summary>
            [Action("使用次数/消耗")]
            [Param_Number(0, "消耗使用次数")]
            public const string UseTime_Consume = nameof(UseTime_Consume);
        }

        #endregion
    }
}
