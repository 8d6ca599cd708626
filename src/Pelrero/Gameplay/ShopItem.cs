/*
 * Defines a shop item logic object with its settings, save data and status types, plus a battle
 * status and its pooled status group. ShopItem holds a setting component and a status group.
 * Enable, Price and NumberPerPurchase are read through the logic framework's local query each
 * time, while the purchase count lives in a field that OnQuery answers directly. Save data stores
 * the setting, the count and every ShopItemStatus in the group, and on load restores them in that
 * order. ShopItemGoodsSetting chooses between one construct setting and a construct set depending
 * on its group flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.StatusSystem;
using Utility.GeneralObject;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Utility.UpdaterSystem;
using Pelrero.ConstructSystem;
using Pelrero.FragmentSystem;
using Pelrero.MonsterSystem;

namespace Pelrero.Gameplay
{
    // Definer、Setting、Logic、SaveData
    
    // 逻辑游戏对象 begin ================================
    [LogicDefinition("ShopItem", "商店物品")]
    [global::Utility.GameSystem.LogicFramework.Definition.CustomDefiner(typeof(ShopItem.CustomDefiner))]
    public class ShopItem : LogicGeneralObject<ShopItem>, ISavable
    {
        public const string CategoryKey = "ShopItem";

        // 组件
        [Component]
        public C_LogicSettingLogic<ShopItemSetting> SettingLogic { get; } = new();

        [Component]
        public C_ShopItemStatusGroup StatusGroup { get; } = new();

        // 属性
        public ShopItemSetting Setting => SettingLogic.Setting;
        /// <summary>
        /// Kept in a field, not the setting: OnQuery answers the PurchaseTimes key from it,
        /// OnDespawn resets it to 0 and save data restores it.
        /// </summary>
        public int PurchaseTimes { get; private set; }

        public Type SaveDataType => typeof(ShopItemSaveData);

        // === 关键属性 ===
        public bool Enable => LocalQuery(Properties.Enable).ExecuteAsBool();
        /// <summary>
        /// Each read runs a new local query rather than caching a value, so OnUpdate re-evaluates
        /// the price on every update.
        /// </summary>
        public double Price => LocalQuery(Properties.Price).ExecuteAsDouble();
        public int NumberPerPurchase => LocalQuery(Properties.NumberPerPurchase).ExecuteAsInt();

        // 重写方法
        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                // Only the PurchaseTimes key is answered here, returning whatever TryAdd_Base
                // reports for the counter; every other key goes to the base query.
                case Properties.PurchaseTimes:
                    return context.TryAdd_Base(PurchaseTimes);
            }

            return base.OnQuery(context);
        }

        /// <summary>
        /// Only assigns the setting; the purchase count is not touched here and is zeroed in
        /// OnDespawn instead.
        /// </summary>
        public void Init(ShopItemSetting setting)
        {
            SettingLogic.SetSetting(setting);
        }

        protected override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);
            
            // Setting must already be assigned, since its Key is read on every update.
            Debug.Log($"{Setting.Key} {Price}");
        }

        protected override void OnDespawn(PoolEventContext context)
        {
            base.OnDespawn(context);

            // Zeroing on despawn keeps a pooled instance from carrying one item's purchase count
            // into its next use.
            PurchaseTimes = 0;
        }

        // 方法
        public void PurchaseTimes_Add(int delta) => PurchaseTimes += delta;
        /// <summary>
        /// Neither method checks its value; a negative count makes the saved data fail IsValid,
        /// which requires purchaseTimes &gt;= 0.
        /// </summary>
        public void PurchaseTimes_Set(int val) => PurchaseTimes = val;

        // 自定义方法
        private class CustomDefiner : BaseCustomDefiner
        {
            /// <summary>
            /// Once category enums are loaded, registers the ShopItemStatus category with
            /// ShopItemStatusSetting as its setting type at runtime.
            /// </summary>
            public override void OnEnumsLoaded(LogicCategorySettingObject category)
            {
                base.OnEnumsLoaded(category);
                
                // 运行时设置
                C_BaseStatusGroup.SetupCategory(category, ShopItemStatus.CategoryKey, typeof(ShopItemStatusSetting));
            }
        }
        
        [RelationEnum]
        public class Relations
        {
            /// <summary>
            /// Declares that a shop item contains an array of entries from the ShopItemStatus
            /// category.
            /// </summary>
            [Contains("商店物品", "商店物品状态", ShopItemStatus.CategoryKey, array:true)]
            public const string ShopItemStatuses = nameof(ShopItemStatuses);
        }

        [PropertyEnum]
        public class Properties
        {
            /// <summary>
            /// Enable is configurable and defaults to true.
            /// </summary>
            [Configurable]
            [Bool("可以购买", defaultVal: true)]
            public const string Enable = nameof(Enable);
            
            [Configurable, CanOverride]
            [Number("价格", isE: true, isFixed: true)]
            public const string Price = nameof(Price);
            
            /// <summary>
            /// Marked local and not configurable; its value comes from the field via OnQuery.
            /// </summary>
            [IsLocal(true)]
            [Number("购买次数", isE: true, isFixed: true)]
            public const string PurchaseTimes = nameof(PurchaseTimes);
            
            [Configurable]
            [Number("一次购买获得的数量", isE: true, isFixed: true)]
            public const string NumberPerPurchase = nameof(NumberPerPurchase);
        }

        public class ShopItemSaveData : BaseSaveData<ShopItem>
        {
            public ShopItemSetting setting;

            public int purchaseTimes;

            public List<ShopItemStatus.StatusSaveData> statusSaveDatas = new List<ShopItemStatus.StatusSaveData>();

            /// <summary>
            /// Uses &amp;= instead of returning early, so every status entry's IsValid is still
            /// called; one failure makes the whole save invalid, and an empty status list counts as
            /// valid.
            /// </summary>
            public override bool IsValid()
            {
                bool isValid = true;

                isValid &= setting != null;
                isValid &= purchaseTimes >= 0;
                
                foreach (var save in statusSaveDatas)
                {
                    isValid &= save.IsValid();
                }

                return isValid;
            }

            protected override void OnLoadObj(LoadContext context)
            {
                // The setting is assigned first, then the count; after that, statuses are
                // re-created through StatusGroup.Add from each saved key, source id, lifetime,
                // layer and four values.
                Obj.SettingLogic.SetSetting(setting);
                Obj.PurchaseTimes_Set(purchaseTimes);
                
                foreach (var save in statusSaveDatas)
                {
                    Obj.StatusGroup.Add(save.setting.Key,
                        save.data.SourceId.Value,
                        save.data.LifeTime,
                        save.data.Layer,
                        save.data.Value_0,
                        save.data.Value_1,
                        save.data.Value_2,
                        save.data.Value_3);
                }
            }

            protected override void OnSaveData(SaveContext context)
            {
                // Cleared first so saving the same data object twice doesn't append duplicate
                // status entries.
                statusSaveDatas.Clear();
                foreach (var status in Obj.StatusGroup.statuses)
                {
                    // Only ShopItemStatus members of the group are saved; any other status type is
                    // skipped.
                    if (status is ShopItemStatus battleStatus)
                    {
                        // The cast expects context.SaveData to return the type named by
                        // ShopItemStatus.SaveDataType.
                        var save = (ShopItemStatus.StatusSaveData)context.SaveData(battleStatus);
                        statusSaveDatas.Add(save);
                    }
                }

                setting = Obj.Setting;
                purchaseTimes = Obj.PurchaseTimes;
            }
        }
    }
    // 逻辑游戏对象 end ================================


    // 设定 begin ================================
    public class ShopItemSettingObject : SettingScriptableObject<ShopItemSetting>
    {
        /// <summary>
        /// Goods granted by the item. This is resolved into ShopItemSetting.Reward but, unlike
        /// stats and effector, is not registered as a component.
        /// </summary>
        public ShopItemGoodsSettingObject reward;
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();
        
        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();
    }
    
    public class ShopItemSetting : LogicSetting<ShopItemSettingObject>
    {
        public LogicPropertyDataTableSetting Stats { get; private set; }
        public LogicEffectorSetting Effector { get; private set; }
        public ShopItemGoodsSetting Reward { get; private set; }

        protected override void OnInit()
        {
            // Stats and effector are resolved here so OnCollectComponents can register them under
            // their property names.
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);
            
            Reward = SettingObject.reward.GetSetting(false);
        }

        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);
            
            context.Add(Stats, nameof(Stats));
            context.Add(Effector, nameof(Effector));
        }
    }
    
    [Serializable]
    public class ShopItemGoodsSettingObject : SettingObject<ShopItemGoodsSetting>
    {
        /// <summary>
        /// Selects which reference is used: false uses constructSettingObject, true uses
        /// constructGroupSettingObject.
        /// </summary>
        public bool isGroup;
        public ConstructSettingObject constructSettingObject;
        public ConstructSetSettingObject constructGroupSettingObject;
    }

    public class ShopItemGoodsSetting : Setting<ShopItemGoodsSettingObject>
    {
        public bool IsGroup => SettingObject.isGroup;
        public ConstructSetting ConstructSetting { get; private set; }
        public ConstructSetSetting ConstructGroupSetting { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();
            
            // A missing object leaves the matching property null instead of throwing.
            ConstructSetting = SettingObject.constructSettingObject?.GetSetting(false);
            ConstructGroupSetting = SettingObject.constructGroupSettingObject?.GetSetting(false);
        }

        /// <summary>
        /// With IsGroup true the group setting is dereferenced, so constructGroupSettingObject must
        /// be assigned; otherwise the single setting is returned, possibly null.
        /// </summary>
        public ConstructSetting GetDefaultSetting()
        {
            if (IsGroup == false)
            {
                return ConstructSetting;
            }

            return ConstructGroupSetting.GetDefaultSetting();
        }

        /// <summary>
        /// Same branching as GetDefaultSetting, except a group is asked for GetRandomSetting rather
        /// than GetDefaultSetting.
        /// </summary>
        public ConstructSetting GetResultSetting()
        {
            if (IsGroup == false)
            {
                return ConstructSetting;
            }

            return ConstructGroupSetting.GetRandomSetting();
        }
    }
    // 设定 end ================================

    // 状态 begin ================================
    [LogicDefinition(CategoryKey, "商店物品状态")]
    public class ShopItemStatus : BaseStatus<ShopItemStatusSetting>, ISavable
    {
        public const string CategoryKey = "ShopItemStatus";

        // 存档相关
        public Type SaveDataType => typeof(StatusSaveData);

        // 存档数据类型
        public class StatusSaveData : BaseSaveData<ShopItemStatus>
        {
            public ShopItemStatusSetting setting;
            public Status_Data data;
            public int useTimeCurrent;

            public override bool IsValid()
            {
                // Valid only when setting and data are both present and data itself reports valid.
                return setting != null && data != null && data.IsValid();
            }

            protected override void OnLoadObj(LoadContext context)
            {
                // Restores the setting before swapping in the saved data object.
                Obj.SettingLogic.SetSetting(setting);
                Obj.Data = data;
            }

            protected override void OnSaveData(SaveContext context)
            {
                setting = Obj.SettingLogic.Setting;
                data = Obj.Data;
            }
        }
    }

    // 状态设定
    public class ShopItemStatusSettingObject : BaseStatusSettingObject<ShopItemStatusSetting>
    {
    }
    
    public class ShopItemStatusSetting : BaseStatusSetting<ShopItemStatusSettingObject>
    {
        protected override string CategoryKey => ShopItemStatus.CategoryKey;
    }
    // 状态 end ================================

    
    // 状态 begin ================================
    [LogicDefinition(CategoryKey, "战斗状态")]
    public class BattleStatus : BaseStatus<BattleStatusSetting>, ISavable, ILogicEntityExtension
    {
        public const string CategoryKey = "BattleStatus";

        // 存档相关
        public Type SaveDataType => typeof(StatusSaveData);

        // 存档数据类型
        public class StatusSaveData : BaseSaveData<BattleStatus>
        {
            /// <summary>
            /// Mirrors ShopItemStatus.StatusSaveData: setting and data are saved, and load restores
            /// the setting before the data.
            /// </summary>
            public BattleStatusSetting setting;
            public Status_Data data;
            public int useTimeCurrent;

            public override bool IsValid()
            {
                return setting != null && data != null && data.IsValid();
            }

            protected override void OnLoadObj(LoadContext context)
            {
                Obj.SettingLogic.SetSetting(setting);
                Obj.Data = data;
            }

            protected override void OnSaveData(SaveContext context)
            {
                setting = Obj.SettingLogic.Setting;
                data = Obj.Data;
            }
        }
        
        /// <summary>
        /// Looks up the general object whose id matches the query's invoker. When it is a Monster,
        /// the value goes through Monster.TryProcessMoveSpeed with the local key and component;
        /// otherwise raw is returned unchanged.
        /// </summary>
        Data ILogicEntityExtension.ProcessQueryReturnData(OnQueryContext context, string component, Data raw)
        {
            var raw2 = raw;
            var monster = global::Utility.GeneralObject.GeneralObject.Get(context.InvokerEntity.Id) as Monster;
            if (monster != null)
            {
                raw2 = Monster.TryProcessMoveSpeed(monster, context.LocalKey, component, raw2);
            }
            return raw2;
        }
    }

    // 状态设定
    public class BattleStatusSettingObject : BaseStatusSettingObject<BattleStatusSetting>
    {
    }
    
    public class BattleStatusSetting : BaseStatusSetting<BattleStatusSettingObject>
    {
        protected override string CategoryKey => BattleStatus.CategoryKey;
    }
    // 状态 end ================================
    
    // 状态组 begin ================================
    public class C_BattleStatusGroup : C_BaseStatusGroup<BattleStatus>
    {
        protected override BaseStatus SpawnStatus(string key)
        {
            // 使用池化对象，而不直接用对象
            var obj = SimplePools.Spawn<BattleStatus>(null);
            obj.SettingLogic.SetSetting(key);
            return obj;
        }
    }
    // 状态组 end ================================
}
