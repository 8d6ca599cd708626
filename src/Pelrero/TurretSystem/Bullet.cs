/*
 * Defines a bullet as a logic object that carries a group of bullet statuses and an effect
 * intensity factor. When the bullet's numeric queries are read, ProcessQueryReturnData scales the
 * factor into additive and multiplier components. The custom definer registers the BulletStatus
 * category when the enums load, and C_BulletStatusGroup spawns pooled BulletStatus objects bound
 * to a setting key. The events let other logic react when the bullet is used and when one of its
 * damage settlements ends.
 */
using UnityEngine;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.GameSystem.StatusSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.PoolSystem;

namespace Pelrero.TurretSystem
{
    /// <summary>
    /// 子弹
    /// </summary>
    [LogicDefinition(Bullet.CategoryKey, "子弹")]
    [CustomDefiner(typeof(Bullet.CustomDefiner))]
    public class Bullet : LogicGeneralObject<Bullet>, ILogicEntityExtension
    {
        public const string CategoryKey = "Bullet";
        
        #region Entity

        /// <summary>
        /// Marked to reset to BulletStates.New; SetState is the only setter.
        /// </summary>
        [Reset(BulletStates.New)]
        public BulletStates State { get; private set; }
        
        /// <summary>
        /// 效果强度系数
        /// </summary>
        public double EffectIntensityFactor => LocalQuery(Properties.EffectIntensityFactor).ExecuteAsDouble();
        
        public void SetState(BulletStates state)
        {
            State = state;
        }
        
        public bool IsNoEffect()
        {
            // True when the status group holds no statuses.
            return StatusGroup.Count == 0;
        }

        #endregion

        #region Definition

        private class CustomDefiner : BaseCustomDefiner
        {
            public override void OnEnumsLoaded(LogicCategorySettingObject category)
            {
                base.OnEnumsLoaded(category);
                
                // Registers the BulletStatus category and its setting type with the status group
                // machinery, so bullet statuses can be defined in this category.
                C_BaseStatusGroup.SetupCategory(category, BulletStatus.CategoryKey, typeof(BulletStatusSetting));
            }
        }

        /// <summary>
        /// 属性枚举
        /// </summary>
        [PropertyEnum]
        public class Properties
        {
            [Number("效果强度系数", isPercent: true)]
            [Configurable]
            public const string EffectIntensityFactor = "EffectIntensityFactor";

            [Number("状态组/状态数量", isPercent: true, isQuery: true)]
            [IsLocal(true)]
            public const string StatusGroup_Number = "StatusGroup_Number";
        }

        /// <summary>
        /// 事件枚举
        /// </summary>
        [EventEnum]
        public class Events
        {
            [Event("使用时")]
            public const string OnUse = "OnUse";
            /// <summary>
            /// Parameter 1 tells main damage from splash. ShootContext.SettleMainDamage raises this
            /// event with true for every bullet of the shot.
            /// </summary>
            [Event("造成伤害_结束时")]
            [Param_Guid(0, "怪物Id")]
            [Param_Bool(1, "是主要伤害", false)]
            public const string OnDealDamage_End = "OnDealDamage_End";
        }
        
        #endregion

        #region Component

        [Component]
        public C_BulletStatusGroup StatusGroup { get; } = new C_BulletStatusGroup();
        
        #region ILogicEntityExtension

        public Data ProcessQueryReturnData(OnQueryContext context, string component, Data raw)
        {
            // Non-numeric data passes through unchanged.
            if (!raw.IsNumber)
                return raw;
            
            switch (context.LocalKey)
            {
                // The factor itself is returned unscaled, so it is never multiplied by itself.
                case Properties.EffectIntensityFactor:
                    return raw;
            }
            
            switch (component)
            {
                case LogicUtility.Component_Base:
                case LogicUtility.Component_ExtraAdded:
                case LogicUtility.Component_ExtraRatio:
                case LogicUtility.Component_Added:
                {
                    // Additive components scale directly with the factor. For example, raw 10 with
                    // factor 0.5 gives 5.
                    var ratio = EffectIntensityFactor;
                    return raw * ratio;
                }
                case LogicUtility.Component_BaseMultiplier:
                case LogicUtility.Component_ExtraAddedMultiplier:
                case LogicUtility.Component_ExtraMultiplier:
                case LogicUtility.Component_Multiplier:
                {
                    var ratio = EffectIntensityFactor;
                    // Multiplier components scale only their distance from 1. For example, raw 1.4
                    // with factor 0.5 gives 0.4 × 0.5 + 1 = 1.2, and factor 0 gives a neutral 1.
                    return (raw - 1) * ratio + 1;
                }
            }
            
            // Any other component passes through unscaled.
            return raw;
        }

        #endregion

        #endregion
    }
    
    [LogicDefinition(BulletStatus.CategoryKey, "子弹状态")]
    public class BulletStatus : BaseStatus<BulletStatusSetting>
        {
            public const string CategoryKey = "BulletStatus";
        }
        
        public class BulletStatusSettingObject : BaseStatusSettingObject<BulletStatusSetting>
        {
            
        }

        public class BulletStatusSetting : BaseStatusSetting<BulletStatusSettingObject>
        {
            protected override string CategoryKey => BulletStatus.CategoryKey;
        }

        public class C_BulletStatusGroup : C_BaseStatusGroup<BulletStatus>
        {
            /// <summary>
            /// Takes a BulletStatus from the pool and binds it to the setting with the given key
            /// before handing it to the group.
            /// </summary>
            protected override BaseStatus SpawnStatus(string key)
            {
                var newStatus = SimplePools.Spawn<BulletStatus>();
                newStatus.SettingLogic.SetSetting(key);
                return newStatus;
            }
        }
}
