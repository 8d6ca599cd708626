/*
 * Declares a monster status type for the logic framework: its category key, one local number
 * property for monster move distance, and actions to add to or set that value. It also declares
 * the setting classes and a pooled status group. Query results go through
 * Monster.TryProcessMoveSpeed when the invoking entity resolves to a Monster.
 */
using System;
using Utility.GameSystem.LogicFramework.Definition;
using Pelrero;
using Utility.GameSystem.StatusSystem.LogicFramework;
using Utility.GameSystem.StatusSystem;
using Utility.PoolSystem;
using Utility.GameSystem.LogicFramework;
using Utility.DataStruct;
using Utility.GeneralObject;
using static Utility.GameSystem.LogicFramework.Definition.LogicDefinitionParamUtil;


namespace Pelrero.MonsterSystem
{

    [LogicDefinition(CategoryKey, "怪物状态")]
    public class MonsterStatus : BaseStatus<MonsterStatusSetting>, ILogicEntityExtension
    {
        public const string CategoryKey = "MonsterStatus";

        #region ILogicEntityExtension

        /// <summary>
        /// Finds the invoker by its id; if the result is not a Monster, the raw data is returned
        /// unchanged.
        /// </summary>
        Data ILogicEntityExtension.ProcessQueryReturnData(OnQueryContext context, string component, Data raw)
        {
            var obj = GeneralObject.Get(context.InvokerEntity.Id) as Monster;
            var ret = raw;
            if (obj != null)
                ret = Monster.TryProcessMoveSpeed(obj, context.LocalKey, component, ret);
            return ret;
        }


        #endregion

        #region  Definition

        [PropertyEnum]
        public class Properties
        {
            [Number("怪物移动距离", true, true)]
            [IsLocal(true)]
            public const string MonsterMoveDistance = nameof(MonsterMoveDistance);
        }

        [ActionEnum]
        public class Actions
        {
            [Action("增加怪物移动距离")]
            [Param_Number(0, "delta", 0, default(ParamAttribute.ParamType))]
            public const string AddMonsterMoveDistance = nameof(AddMonsterMoveDistance);

            [Action("设置怪物移动距离")]
            [Param_Number(0, "value", 0, default(ParamAttribute.ParamType))]
            public const string SetMonsterMoveDistance = nameof(SetMonsterMoveDistance);
        }

        #endregion
    }

    public class MonsterStatusSettingObject : BaseStatusSettingObject<MonsterStatusSetting>
    {
    }

    public class MonsterStatusSetting : BaseStatusSetting<MonsterStatusSettingObject>
    {
        /// <summary>
        /// Links the setting to the same category key that the status definition uses.
        /// </summary>
        protected override string CategoryKey => MonsterStatus.CategoryKey;
    }

    public class C_MonsterStatusGroup : C_BaseStatusGroup<MonsterStatus>
    {
        /// <summary>
        /// Takes a MonsterStatus from the shared pool and binds it to the setting named by key
        /// before returning it.
        /// </summary>
        protected override BaseStatus SpawnStatus(string key)
        {
            var spawned = SimplePools.Spawn<MonsterStatus>(null);
            spawned.SettingLogic.SetSetting(key);
            return spawned;
        }
    }

}
