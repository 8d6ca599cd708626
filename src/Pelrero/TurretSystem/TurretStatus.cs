/*
 * Defines the turret kind of status: a pooled group that spawns TurretStatus objects by setting
 * key and ages them on every update, the status with its save data and query hook, and the setting
 * types tied to it through CategoryKey.
 */
using UnityEngine;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.StatusSystem;
using System;
using Utility.UpdaterSystem;
using Utility.PoolSystem;

namespace Pelrero.TurretSystem
{
    public class C_TurretStatusGroup : C_BaseStatusGroup<TurretStatus>
    {
        protected override BaseStatus SpawnStatus(string key)
        {
            // The setting is applied right after spawning, so a reused pooled instance takes the
            // requested key.
            var status = SimplePools.Spawn<TurretStatus>();
            status.SettingLogic.SetSetting(key);
            return status;
        }

        protected override void OnUpdate(UpdateContext context)
        {
            // Base update runs first, then lifetimes advance by the frame's dt widened to double.
            base.OnUpdate(context);

            UpdateLifeTime((double)context.dt);
        }
    }
    
    [LogicDefinition("TurretStatus", "炮塔状态")]
    public class TurretStatus : BaseStatus<TurretStatusSetting>, ILogicEntityExtension, ISavable
    {
        public const string CategoryKey = "TurretStatus";

        #region Save

        public Type SaveDataType => typeof(StatusSaveData);

        public class StatusSaveData : BaseSaveData<TurretStatus>
        {
            public string settingKey;
            public Status_Data data;

            public int useTimeCurrent; // 当前使用次数

            public override bool IsValid()
            {
                // settingKey and data are checked before anything reads data, so a missing field
                // returns false instead of throwing.
                var valid = true;
                valid &= (this.settingKey != null);
                valid &= (this.data != null);
                if (!valid) return false;

                valid &= data.SourceId.Value != Guid.Empty;
                valid &= 0 <= data.LifeTime;

                return valid;
            }

            protected override void OnLoadObj(LoadContext context)
            {
                this.Obj.SettingLogic.SetSetting(settingKey);
                this.Obj.Data = this.data;
            }

            protected override void OnSaveData(SaveContext context)
            {
                settingKey = this.Obj.SettingLogic.Setting.Key;
                data = this.Obj.Data;
            }
        }

        #endregion

        Data ILogicEntityExtension.ProcessQueryReturnData(OnQueryContext context, string component, Data raw)
        {
            // Query results for this status go through Turret.ProcessTurretAttack with the
            // invoking entity's id and the local key.
            return Turret.ProcessTurretAttack(context.InvokerEntity.Id, context.LocalKey, component, raw);
        }
    }
    
    public class TurretStatusSettingObject : BaseStatusSettingObject<TurretStatusSetting>
    {

    }

    public class TurretStatusSetting : BaseStatusSetting<TurretStatusSettingObject>
    {
        /// <summary>
        /// Links the setting to the same category key the status declares.
        /// </summary>
        protected override string CategoryKey => TurretStatus.CategoryKey;
    }
}
