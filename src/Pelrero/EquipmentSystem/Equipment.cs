/*
 * Represents one equipment item in the logic framework. Its numeric state (lifetime, effect level,
 * stack layer, turret damage and use count) lives in a resettable LogicData. An equipment created
 * as a reference copy reads and writes another equipment's data instead of its own. Placement is
 * tracked through Turret and Inventory, which the OnAdd/OnRemove methods assign and guard. OnQuery
 * and OnAction dispatch logic-framework string keys to reads and writes of the active data, to
 * measurements of the mounting turret's effect range, and to an ItemUseContext that
 * SetItemUseContext must supply first. ProcessQueryReturnData rescales numeric query results by
 * the effect intensity factor, and the nested save data copies Data and Setting out and restores
 * Data before re-initialising.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.TaskSystem;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace Pelrero.EquipmentSystem
{
    /// <summary>
    /// 装备的实体
    /// </summary>
    [LogicDefinition(CategoryKey,"装备")]
    public class Equipment:LogicGeneralObject<Equipment>, IInventoryItem<EquipmentSetting>, ISavable,IRangeItem, ILogicEntityExtension
    {
        /// <summary>
        /// Passed to the LogicDefinition attribute on this class as the category key it is
        /// registered under.
        /// </summary>
        public const string CategoryKey = "Equipment";

        #region 数据
        
        /// <summary>
        /// 逻辑数据
        /// </summary>
        [Reset]
        public LogicData Data { get; set; } = new();
        
        /// <summary>
        /// 逻辑数据
        /// </summary>
        public class LogicData : IReset
        {
            /// <summary>
            /// Set to true by Init when a referenced equipment is given. It is always read from
            /// this instance's own Data, never from SharedData.
            /// </summary>
            [Reset] public bool isReference;
            /// <summary>
            /// Held as a float, but the lifetime actions pass their parameter through AsInt, so
            /// only whole amounts are added or assigned there.
            /// </summary>
            [Reset] public float lifetime;
            [Reset] public double effectLevel;
            [Reset] public double stackLayer;
            /// <summary>
            /// Stored as a double, while AddTurretDamage and SetTurretDamage feed it integer values
            /// taken through AsInt.
            /// </summary>
            [Reset] public double turretDamage;
            /// <summary>
            /// Remaining uses. ConsumeUseTimes subtracts from it and raises Item_OnUseOut once it
            /// is zero or below.
            /// </summary>
            [Reset] public int useTime;

            /// <summary>
            /// Every field of this class is marked [Reset], and the work is handed to the shared
            /// ResetUtility with this object.
            /// </summary>
            public void Reset()
            {
                ResetUtility.Reset(this);
            }
        }
        #endregion

        #region 引用

        
        /// <summary>
        /// Resolved through Main on every access rather than cached, so it follows whatever battle
        /// Main currently holds.
        /// </summary>
        private Battle Battle => Main.Battle;

        /// <summary>
        /// 引用的装备
        /// </summary>
        [Reset(ResetTypes.SharedObject)]
        public Equipment ReferencedEquip;
        #endregion
        
        /// <summary>
        /// 装备Setting
        /// </summary>
        [Component]
        public C_LogicSettingLogic<EquipmentSetting> SettingLogic { get; } = new();
        
        /// <summary>
        /// Returns true unconditionally; validity here does not depend on Setting, placement or
        /// reference state.
        /// </summary>
        public bool IsValid => true;

        /// <summary>
        /// 装备的Setting
        /// </summary>
        public EquipmentSetting Setting => SettingLogic.Setting;
        
        #region 存储层，应该获取Data，而不是Setting

        /// <summary>
        /// 该装备所在炮塔
        /// </summary>
        [Reset(ResetTypes.SharedObject)]
        public Turret Turret { get; private set; }

        /// <summary>
        /// 该装备所在仓库
        /// </summary>
        [ResetRef] public EquipmentInventory Inventory { get; private set; }

        /// <summary>
        /// 共享数据
        /// </summary>
        [ResetRef]
        public LogicData SharedData { get; private set; }

        /// <summary>
        /// 激活数据
        /// </summary>
        public LogicData ActiveData => !IsReference ? Data : SharedData;
        
        /// <summary>
        /// 为其他装备的引用
        /// </summary>
        public bool IsReference
        {
            // Reads this instance's own Data and not ActiveData, because ActiveData itself
            // branches on this flag and would otherwise depend on itself.
            get => Data.isReference;
            private set => Data.isReference = value;
        }

        /// <summary>
        /// 生命周期
        /// </summary>
        public float Lifetime
        {
            // Goes through ActiveData, so on a reference equipment both reads and writes reach the
            // referenced item's LogicData, and the two items see the same lifetime.
            get => ActiveData.lifetime;
            private set => ActiveData.lifetime = value;
        }
        
        /// <summary>
        /// 效果层数
        /// </summary>
        public double EffectLevel
        {
            // Shared through ActiveData in the same way as Lifetime; EffectLevel_Add and
            // EffectLevel_Set write here.
            get => ActiveData.effectLevel;
            private set => ActiveData.effectLevel = value;
        }
        
        /// <summary>
        /// 堆叠层数
        /// </summary>
        public double StackLayer
        {
            // Shared through ActiveData like the other stored values; StackLayer_Add and
            // StackLayer_Set write here.
            get => ActiveData.stackLayer;
            private set => ActiveData.stackLayer = value;
        }

        /// <summary>
        /// 炮塔伤害
        /// </summary>
        public double TurretDamage
        {
            get => ActiveData.turretDamage;
            private set => ActiveData.turretDamage = value;
        }

        /// <summary>
        /// 攻击次数
        /// </summary>
        public int UseTime
        {
            // Shared through ActiveData, so consuming uses on a reference copy lowers the count of
            // the item it refers to.
            get => ActiveData.useTime;
            private set => ActiveData.useTime = value;
        }
        
        #endregion

        #region 存储层缓存

        /// <summary>
        /// 装备是否在仓库
        /// </summary>
        public bool InInventory => Inventory != null; 
        
        /// <summary>
        /// 装备是否在炮塔上
        /// </summary>
        public bool InTurret => Turret!=null; 

        #endregion
        #region 逻辑层LE

        /// <summary>
        /// 效果强度系数
        /// </summary>
        public float EffectIntensityFactor => LocalQuery(Properties.EffectIntensityFactor).ExecuteAsFloat();
        /// <summary>
        /// 升级/可用
        /// </summary>
        public bool Upgrade_Enable => LocalQuery(Properties.Upgrade_Enable).ExecuteAsBool();
        /// <summary>
        /// 升级/费用
        /// </summary>
        public double Upgrade_Cost => LocalQuery(Properties.Upgrade_Cost).ExecuteAsDouble();
        /// <summary>
        /// 装备目标/普通塔
        /// </summary>
        public bool EquipTarget_BaseTurret_Enable => LocalQuery(Properties.EquipTarget_BaseTurret_Enable).ExecuteAsBool();
        /// <summary>
        /// 装备目标/特殊塔
        /// </summary>
        public bool EquipTarget_SpecialTurret_Enable => LocalQuery(Properties.EquipTarget_SpecialTurret_Enable).ExecuteAsBool();
        #endregion
        
        
        #region 逻辑层价值

        /// <summary>
        /// 最小效果范围
        /// </summary>
        public int EffectRange_Min => Setting.EffectRange_Min;
        /// <summary>
        /// 最大效果范围
        /// </summary>
        public int EffectRange_Max => Setting.EffectRange_Max;
        /// <summary>
        /// 范围形状
        /// </summary>
        public Turret.AttackRangeTypes EffectRange_RangeType => Setting.EffectRange_RangeType;
        /// <summary>
        /// Read straight from Setting on each access, like the other range values, so it is never
        /// stored in LogicData or saved.
        /// </summary>
        public Turret.AttackFloorTypes EffectRange_FloorType => Setting.EffectRange_FloorType;
        #endregion

        

        #region 逻辑层状态

        /// <summary>
        /// 装备在炮塔上
        /// </summary>
        public bool State_OnTurret => LocalQuery(Properties.State_OnTurret).ExecuteAsBool();
        
        /// <summary>
        /// 在场上？
        /// </summary>
        public bool State_OnGrid => LocalQuery(Properties.State_OnGrid).ExecuteAsBool();
        
        #endregion
        #region 初始化
        /// <summary>
        /// Tells the save system which save data class stores this entity.
        /// </summary>
        public Type SaveDataType => typeof(EquipmentSaveData);

        /// <summary>
        /// Has two paths. With referencedEquip, the item becomes a view onto that equipment's data
        /// and returns before writing any defaults. Without it, the lifetime and use count in its
        /// own Data are seeded from the setting.
        /// </summary>
        public void Init(EquipmentSetting setting,Equipment referencedEquip = null)
        { 
            SettingLogic.SetSetting(setting);
            Debug.Log($"生成装备: {setting.Key} IsRef: {referencedEquip!=null}");
            if (referencedEquip!=null)
            {//复制装备 (物品UI用于复刻装备)
                IsReference = true;
                ReferencedEquip = referencedEquip;
                // Takes the referenced item's ActiveData, not its Data, so chains resolve to one
                // owner. For example, if B refers to A and C refers to B, C receives B.SharedData,
                // which is A.Data.
                SharedData = referencedEquip.ActiveData;
                // The early return keeps the setting defaults out of this item's own Data; on a
                // reference, that Data carries only the isReference flag that gets used.
                return;
            }
            if(setting.HasLifetime)
                Data.lifetime = setting.DefaultLifetime; //默认存活时间
            
            Data.lifetime = setting.DefaultLifetime; //默认存活时间
            // Seeds the use count that ConsumeUseTimes later counts down toward Item_OnUseOut.
            Data.useTime = setting.UseTime; //默认使用次数
        }

        /// <summary>
        /// Restores only the setting. Data must already be assigned, as OnLoadObj does, because the
        /// log line reads Data.isReference.
        /// </summary>
        public void Init(EquipmentSaveData saveData)
        {
            SettingLogic.SetSetting(saveData.setting);
            Debug.Log($"生成装备: {Setting.Key} IsRef: {Data.isReference}");
        }

        /// <summary>
        /// 存档数据
        /// </summary>
        public class EquipmentSaveData : BaseSaveData<Equipment>
        {
            /// <summary>
            /// Holds the item's own Data object; on a reference equipment this is not the
            /// SharedData its properties read and write.
            /// </summary>
            public LogicData data;
            public EquipmentSetting setting;

            /// <summary>
            /// A record without a setting reports itself as invalid.
            /// </summary>
            public override bool IsValid() => setting != null;

            protected override void OnLoadObj(LoadContext context)
            {
                // Data is assigned before Init so that Init and every later read see the loaded
                // values rather than the defaults.
                Obj.Data = data;
                Obj.Init(this);
            }

            protected override void OnSaveData(SaveContext context)
            {
                // Copies Data, not ActiveData, so the isReference flag is saved along with this
                // item's own fields.
                data = Obj.Data;
                setting = Obj.Setting;
            }
        }

        #endregion

        #region 状态逻辑
        /// <summary>
        /// 添加到炮塔
        /// </summary>
        /// <param name="turret"></param>
        /// <exception cref="Exception"></exception>
        public void OnAddToTurret(Turret turret, bool checkState = true)
        {
            // When checkState is false, Turret is assigned even if the item is already in an
            // inventory or on another turret, replacing the previous turret.
            if (checkState)
            {
                // With checks on, an item may join a turret only while it is in neither an
                // inventory nor a turret.
                if (InInventory || InTurret)
                    throw new Exception("Invalid state.");
            }
            

            Turret = turret;
        }

        /// <summary>
        /// 从炮塔移除
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void OnRemoveFromTurret(bool checkState = true)
        {
            // With checkState false, clearing works even if no turret was set.
            if (checkState)
            {
                if (!InTurret)
                    throw new Exception("Invalid state.");
            }

            Turret = null;
        }
        
        /// <summary>
        /// 添加到仓库
        /// </summary>
        /// <param name="inventory"></param>
        /// <exception cref="Exception"></exception>
        public void OnAddToInventory(EquipmentInventory inventory)
        {
            // Has no bypass flag, unlike the turret methods; the item must be in neither an
            // inventory nor a turret.
            if (InInventory||InTurret)
                throw new Exception("Invalid state.");

            Inventory = inventory;
        }

        /// <summary>
        /// 从仓库移除
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void OnRemoveFromInventory()
        {
            // Removing an item that is not in an inventory throws rather than doing nothing.
            if (!InInventory)
                throw new Exception("Invalid state.");

            Inventory = null;
        }
        #endregion

        #region 视觉


        /// <summary>
        /// Marks this equipment's effect range on the camera. It returns early when there is no
        /// setting, when the maximum range is zero, or when the item is not on a turret.
        /// </summary>
        public void OnCollectRange(GameCamera camera)
        {
            if (Setting == null)
                return;
            if (Setting.EffectRange_Max == 0)
                return;
            if (Turret == null)
                return;
            
            // Both the range and the coordinate set come from Buffers and are disposed by using
            // when the method ends.
            using var range = Turret.construct.EffectRange_SpawnEquipRange(this);
            using var set = Buffers.SpawnSet<SquareGridCoord>();
            foreach (var cell in range)
            {
                var square = new SquareGridCoord(cell.x, cell.y);
                // The set makes sure each coordinate is added at most once. For example, cells
                // (1,2), (1,2) and (3,4) give two tiles.
                if (!set.Contains(square))
                {
                    camera.AddRangeTile(square.x, square.y, GameCamera.RangeSourceTypes.EquipmentEffectRange);
                    set.Add(square);
                }
            }
        }

        #endregion

        #region 物品使用Context相关

        /// <summary>
        /// Assigned by SetItemUseContext. The ItemUseContext query and action cases dereference it
        /// directly, so it must be set before those keys are used.
        /// </summary>
        [ResetRef]
        private ItemUseContext m_itemUseContext;

        /// <summary>
        /// 设置物品使用Context
        /// </summary>
        /// <param name="context"></param>
        public void SetItemUseContext(ItemUseContext context)
        {
            m_itemUseContext = context;
        }

        /// <summary>
        /// 清理
        /// </summary>
        public void RemoveItemUseContext()
        {
            // Clears the reference so later ItemUseContext queries and actions no longer reach the
            // previous context.
            m_itemUseContext = null;
        }

        
        #endregion 物品使用Context相关


        #region 封装函数
        
        /// <summary>
        /// 尝试花费金钱升级
        /// </summary>
        /// <returns></returns>
        public bool TryUpgradeWithMoney()
        {
            // Checks come first: a disabled upgrade returns false without touching money.
            if (!Upgrade_Enable)
                return false;

            // When the battle cannot spend the cost, the method returns false and OnUpgrade is not
            // raised.
            if (!Battle.Money_TrySpend(Upgrade_Cost))
                return false;

            // Raised only after the money is spent; any upgrade effect is left to the logic bound
            // to OnUpgrade.
            LocalEvent(Events.OnUpgrade).Execute();
            Debug.Log("升级成功，花费：" + Upgrade_Cost);
            return true;
        }
        
        #region 接口实现
        /// <summary>
        /// Inventory items are keyed by their EquipmentSetting, so items that share a setting share
        /// a key.
        /// </summary>
        public EquipmentSetting GetKey() => Setting;
        /// <summary>
        /// Adds through the EffectLevel property, so on a reference equipment the change lands in
        /// the shared data.
        /// </summary>
        public void EffectLevel_Add(double delta)
        {
            EffectLevel += delta;
        }
        
        public void EffectLevel_Set(double val)
        {
            EffectLevel = val;
        }
        
        /// <summary>
        /// Like EffectLevel_Add, this goes through the property and therefore through ActiveData.
        /// </summary>
        public void StackLayer_Add(double delta)
        {
            StackLayer += delta;
        }
        
        public void StackLayer_Set(double val)
        {
            StackLayer = val;
        }
        #endregion
        #endregion


        #region 效果
        /// <summary>
        /// Answers local property queries by LocalKey. Each handled case returns the result of
        /// TryAdd_Base with the computed value, and any other key falls through to the base class.
        /// </summary>
        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                case Properties.Lifetime:
                    return context.TryAdd_Base(Lifetime);
                case Properties.EffectLevel:
                    return context.TryAdd_Base(EffectLevel);
                case Properties.StackLayer:
                    return context.TryAdd_Base(StackLayer);
                case Properties.TurretDamage:
                    return context.TryAdd_Base(TurretDamage);
                case Properties.IsReference:
                    return context.TryAdd_Base(IsReference);
                
                    
                case Properties.EffectIntensityFactor_ProcessValue:
                {
                    // Scales a raw value by the intensity factor. For example, parameter 10 with
                    // factor 1.5 gives 15.
                    return context.TryAdd_Base(context.Parameters[0] * EffectIntensityFactor);
                }
                case Properties.EffectIntensityFactor_ProcessFactor:
                {
                    // Scales only the part of a multiplier above 1. For example, 1.2 with factor
                    // 1.5 gives (0.2 × 1.5) + 1 = 1.3, and a multiplier of exactly 1 stays 1.
                    return context.TryAdd_Base((context.Parameters[0] - 1) * EffectIntensityFactor + 1);
                }
                case Properties.State_OnTurret: //装备安装在炮塔上
                {
                    // True whenever a turret is assigned, whether or not that turret's construct
                    // is on the grid.
                    return context.TryAdd_Base(Turret!=null);
                }
                case Properties.State_OnGrid: //在场上
                {
                    // The null check comes first so Turret.construct is read only when a turret
                    // exists.
                    return context.TryAdd_Base(Turret != null && Turret.construct.IsOnGrid);
                }
                case Properties.ItemUseContext_SelectResult:
                {
                    var key = context.Parameters[0].AsString();
                    // Returns the whole target list stored in the item use context under the key
                    // given as parameter 0.
                    return context.TryAdd_Base(m_itemUseContext.resultDict[key].targetList);
                }
                case Properties.ItemUseContext_SelectResult_First:
                {
                    var key = context.Parameters[0].AsString();
                    // Takes only element 0 of the same target list that
                    // ItemUseContext_SelectResult returns whole.
                    return context.TryAdd_Base(m_itemUseContext.resultDict[key].targetList[0]);
                }
                case Properties.ItemUseContext_SelectResult_TurretType:
                {
                    var key = context.Parameters[0].AsString();
                    // Reads the first entry of the category list rather than of the target list.
                    return context.TryAdd_Base(m_itemUseContext.resultDict[key].targetCategoryList[0]);
                }
                
                case Properties.EffectRange_TurretNumber:
                {
                    // With no turret, the count is zero instead of building a range.
                    if (Turret == null)
                        return context.TryAdd_Base(0);

                    using var eRange = Turret.construct.EffectRange_SpawnEquipRange(this);
                    using var turrets = Buffers.SpawnSet<Turret>();
                    // Turrets are gathered into a set, so each turret is counted once however
                    // often it is added.
                    Battle.ConstructLogic.CollectTurretInRange(eRange, turrets);
                    return context.TryAdd_Base(turrets.Count);
                }
                case Properties.EffectRange_CellNumber:
                {
                    if (Turret == null)
                        return context.TryAdd_Base(0);

                    using var eRange = Turret.construct.EffectRange_SpawnEquipRange(this);
                    // Gives the same value as EffectRange_CellCount; both report the range's
                    // CellCount.
                    return context.TryAdd_Base(eRange.CellCount);
                }
                case Properties.EffectRange_TurretCellNumber:
                {
                    if (Turret == null)
                        return context.TryAdd_Base(0);

                    using var eRange = Turret.construct.EffectRange_SpawnEquipRange(this);
                    // Counts cells holding turrets, not turrets. Compare EffectRange_TurretNumber,
                    // which collects distinct turrets.
                    int num = Battle.ConstructLogic.CountTurretCellNumberInRange(eRange);
                    return context.TryAdd_Base(num);
                }
                #region 3级效果
                
                #region 2级效果
                #region 1级效果
                #region 逻辑层效果

                case Properties.EffectRange_Turret_WithOutEquip:
                {
                    // Parameter 0 is the equipment setting key that disqualifies a turret.
                    var settingKey= context.Parameters[0].AsString();
                    if (Turret == null)
                    {
                        // With no turret, an empty list is returned wrapped in Data.
                        using var empty = Buffers.SpawnList<Turret>();
                        return context.TryAdd_Base(global::Utility.DataStruct.Data.New(empty));
                    }
                    using var eRange = Turret.construct.EffectRange_SpawnEquipRange(this);
                    using var turrets = Buffers.SpawnSet<Turret>();
                    Battle.ConstructLogic.CollectTurretInRange(eRange, turrets);
                    using var filted = Buffers.SpawnList<Turret>();
                    foreach (var t in turrets)
                    {
                        // Keeps turrets with no equipment of the given key; All on an empty
                        // collection is true, so a turret with no equipment is kept. For example,
                        // with key B, a turret holding A and B is dropped and a turret holding
                        // only A is kept.
                        if (t.Equipments.All(equip => equip.Setting.Key != settingKey))
                        {
                            filted.Add(t);
                        }
                    }
                    return context.TryAdd_Base(global::Utility.DataStruct.Data.New(filted));
                }
                case Properties.EffectRange_RoadNumber:
                {
                    if (Turret == null)
                        return context.TryAdd_Base(0);
                    using var eRange = Turret.construct.EffectRange_SpawnEquipRange(this);
                    // The count comes from ConstructLogic for the whole range.
                    int num = Battle.ConstructLogic.GetRoadNumberInRange(eRange);
                    return context.TryAdd_Base(num);
                }
                case Properties.EffectRange_CellCount:
                {
                    if (Turret == null)
                        return context.TryAdd_Base(0);
                    using var eRange = Turret.construct.EffectRange_SpawnEquipRange(this);;
                    return context.TryAdd_Base(eRange.CellCount);
                }
                #endregion
                #endregion
                #endregion
                #endregion
            }

            return base.OnQuery(context);
        }
        
        
        /// <summary>
        /// Runs local actions by LocalKey. Handled cases return true, and unknown keys fall through
        /// to the base class.
        /// </summary>
        protected override bool OnAction(OnActionContext context)
        {
            switch (context.LocalKey)
            {
                case Actions.AddLifetime:
                {
                    // The delta is taken through AsInt before it is added to the float lifetime.
                    Lifetime += context.Parameters[0].AsInt();
                    return true;
                }
                case Actions.SetLifetime:
                {
                    Lifetime = context.Parameters[0].AsInt();
                    return true;
                }
                case Actions.AddEffectLevel:
                {
                    double valDelta = context.Parameters[0].AsDouble();
                    // Routed through EffectLevel_Add, so the value reaches ActiveData the same way
                    // direct calls do.
                    EffectLevel_Add(valDelta);
                    return true;
                }
                case Actions.SetEffectLevel:
                {
                    var value = context.Parameters[0].AsDouble();
                    EffectLevel_Set(value);
                    return true;
                }
                case Actions.StackLayer_Add:
                {
                    double valDelta = context.Parameters[0].AsDouble();
                    StackLayer_Add(valDelta);
                    return true;
                }
                case Actions.StackLayer_Set:
                {
                    var value = context.Parameters[0].AsDouble();
                    StackLayer_Set(value);
                    return true;
                }

                case Actions.AddTurretDamage:
                {
                    // Like the lifetime actions, this takes its parameter through AsInt.
                    TurretDamage += context.Parameters[0].AsInt();
                    return true;
                }
                case Actions.SetTurretDamage:
                {
                    TurretDamage = context.Parameters[0].AsInt();
                    return true;
                }
                #region 使用
                
                case Actions.ConsumeUseTimes:
                {
                    // Subtracts before testing, and the event fires on every call that leaves the
                    // count at zero or below. For example, a count of 1 consumed by 1 gives 0 and
                    // fires; consuming again gives -1 and fires again.
                    UseTime -= context.Parameters[0].AsInt();
                    if (UseTime <=0)
                    {//可用次数为0
                        LocalEvent(Events.Item_OnUseOut).Execute();
                    }
                    return true;
                }
                #endregion
                
                #region 4级效果
                #region 3级效果
                
                #region 逻辑层操作
                case Actions.Destory:
                {
                    var force = context.Parameters[0].AsBool();
                    // Passes the force flag on to the battle, which carries out the destruction.
                    Main.Battle.Equipment_Destroy(this, force);
                    return true;
                }
                
                case Actions.RemoveFromTurretToInventory:
                {
                    // The move is handled by the battle rather than by calling OnRemoveFromTurret
                    // here directly.
                    Battle.Equipment_MoveFromTurretToInventory(this);
                    return true;
                }
                #endregion
#region 物品使用ctx

                case Actions.ItemUseContext_AddSelectTurretTask:
                {
                    var key = context.Parameters[0].AsString();
                    var targetType = context.Parameters[1].AsEnum<ItemUseContext.TargetTurretTypes>();
                    var minNumber = context.Parameters[2].AsInt();
                    var maxNumber = context.Parameters[3].AsInt();
                    // Builds a turret selection window task for the key, range type and count
                    // limits, then queues it on the current item use context.
                    m_itemUseContext.AddTargetSelectTask(m_itemUseContext.GetTask_SelectTurretWindow(key, targetType, minNumber, maxNumber));

                    return true;
                }
                
                // Queues a two-step selection. First the user picks a source turret that has mods,
                // then a different destination turret. The parameters are the keys under which
                // each result is stored.
                case Actions.ItemUseContext_Equip10009_SelectTurretTask:
                {
                    var srcKey = context.Parameters[0].AsString();
                    var destKey = context.Parameters[1].AsString();
                    System.Collections.IEnumerator task()
                    {
                        // The iterator body runs only when the task created from it executes, so
                        // the turret lists are collected at that time rather than when this action
                        // runs.
                        using var ts = (Buffers.SpawnList<Construct>());
                        Battle!.ConstructLogic.CollectOwnTurretConstruct(ts);
                        // Fails at once if fewer than two own turrets exist, since the source and
                        // destination must be different turrets.
                        if (ts.Count < 2) //如果可选择的塔小于2个直接失败
                        {
                            yield return TaskCmds.Fail;
                            yield break;
                        }

                        // Only turrets with at least one mod may serve as the source.
                        using var modTurrets = Buffers.SpawnList<Construct>(ts.Where(c => c.Turret.Mods.Count > 0));
                        if (modTurrets.Count == 0)
                        {
                            yield return TaskCmds.Fail;
                            yield break;
                        }

                        //获取选择源炮塔的task
                        yield return m_itemUseContext.GetTask_SelectTurretWindow(srcKey, modTurrets, 1, 1);

                        // Read after the selection task has been yielded; Guid.Empty means nothing
                        // was chosen, and the task fails.
                        var srcTurretId = m_itemUseContext.GetFirstResult(srcKey); //选择源炮塔
                        if (srcTurretId == Guid.Empty)
                        {
                            yield return TaskCmds.Fail;
                            yield break;
                        }

                        // Removes the chosen source from the candidates. For example, with T1
                        // (modded), T2 and T3, picking T1 leaves T2 and T3. Destinations may
                        // include turrets without mods.
                        ts.RemoveAll(c => c.Turret.Id == srcTurretId); //从可选择的炮塔中移除已选择的炮塔

                        //获取选择目标炮塔的task
                        yield return m_itemUseContext.GetTask_SelectTurretWindow(destKey, ts, 1, 1);
                    }

                    m_itemUseContext.AddTargetSelectTask(
                        Tasks.New(task));
                    return true;
                }
                case Actions.ItemUseContext_Equip10004_SelectTurretTask:
                {
                    var context2 = context.Parameters[0].AsString();
                    using var ts = (Buffers.SpawnList<Construct>());
                    // Restricts candidates to own turrets between the game's minimum and maximum
                    // base turret levels before exactly one is selected.
                    Battle.ConstructLogic.CollectOwnConstruct_Turret(GameConstants.BaseTurretLevel_Min, GameConstants.BaseTurretLevel_Max, true, false, ts);
                    m_itemUseContext.AddTargetSelectTask(
                        m_itemUseContext.GetTask_SelectTurretWindow(context2, ts, 1, 1));
                    return true;
                }

                case Actions.ItemUseContext_AddSelectEquipTask:
                {
                    var key = context.Parameters[0].AsString();
                    // The equipment's own setting key is passed to the equipment selection window
                    // together with the save key and the count limits.
                    var selfSettingKey = Setting.Key;
                    var minNumber = context.Parameters[1].AsInt();
                    var maxNumber = context.Parameters[2].AsInt();
                    m_itemUseContext.AddTargetSelectTask(
                        m_itemUseContext.GetTask_SelectEquipmentWindow(key, selfSettingKey, minNumber, maxNumber));

                    return true;
                }
                case Actions.ItemUseContext_AddSelectTurretTypeTask:
                {
                    var key = context.Parameters[0].AsString();
                    // Uses TargetOfTurretType, a different enum from the TargetTurretTypes used by
                    // ItemUseContext_AddSelectTurretTask.
                    var targetType = context.Parameters[1].AsEnum<ItemUseContext.TargetOfTurretType>();
                    var minNumber = context.Parameters[2].AsInt();
                    var maxNumber = context.Parameters[3].AsInt();
                    m_itemUseContext.AddTargetSelectTask(
                        m_itemUseContext.GetTask_SelectTurretTypeWindow(key, targetType, minNumber, maxNumber));
                    return true;
                }
                #endregion
                
                case Actions.EffectRange_Turret_AddBuff:
                {
                     var tStatusSettingKey = context.Parameters[0].AsString();
                     // With no turret, nothing is applied, but the action still reports itself as
                     // handled.
                     if (Turret == null)
                         return true;
                     using var eRange = Turret.construct.EffectRange_SpawnEquipRange(this);
                     using var turrets = Buffers.SpawnSet<Turret>();
                     Battle.ConstructLogic.CollectTurretInRange(eRange, turrets);
                     foreach (var t in turrets)
                     {
                         // Adds the status to every distinct turret in range, with this
                         // equipment's Id and an infinite lifetime.
                         t.StatusGroup.Add(tStatusSettingKey,Id,GameConstants.InfinityLifetime,1,0,0,0,0);
                     }
                    return true;
                }
                #endregion
                #endregion
            }

            return base.OnAction(context);
        }

        /// <summary>
        /// Rewrites query results raised on this equipment. The value first passes through the
        /// turret's attack processing with the invoker's Id; numeric results are then scaled by the
        /// intensity factor, according to the component they belong to.
        /// </summary>
        public Data ProcessQueryReturnData(OnQueryContext context, string component, Data raw)
        {
            raw = Turret.ProcessTurretAttack(context.InvokerEntity.Id, context.LocalKey, component,raw);

            // Non-numeric results such as lists, Guids and bools are returned after the turret
            // processing and are not scaled.
            if (!raw.IsNumber) 
                return raw;

            switch (context.LocalKey)
            {
                // The factor's own value is returned unscaled, so the factor is never multiplied
                // by itself.
                case Properties.EffectIntensityFactor:
                    return raw;
            }

            switch (component)
            {
                case LogicProperty.Component_Base:
                case LogicProperty.Component_ExtraAdded:
                case LogicProperty.Component_ExtraRatio:
                case LogicProperty.Component_Added:
                    float factor = EffectIntensityFactor;
                    // Additive components scale linearly. For example, 20 with factor 1.5 gives
                    // 30.
                    return raw*factor;
                case LogicProperty.Component_BaseMultiplier:
                case LogicProperty.Component_ExtraAddedMultiplier:
                case LogicProperty.Component_ExtraMultiplier:
                case LogicProperty.Component_Multiplier:
                    float factor2 = EffectIntensityFactor;
                    // Multiplier components scale around 1. For example, 1.4 with factor 0.5 gives
                    // 1.2.
                    return (raw-1) * factor2 + 1;
            }
            
            // Components not listed above are returned as they came from the turret processing.
            return raw;
        }
        #region 实列定义

        /// <summary>
        /// Holds the property keys. IsLocal keys are answered by OnQuery. EffectIntensityFactor and
        /// the Upgrade and EquipTarget keys have no case there and fall through to base.OnQuery.
        /// </summary>
        [PropertyEnum]
        public class Properties
        {
            #region LO

            /// <summary>
            /// 生命周期
            /// </summary> 
            [IsLocal]
            [Number("生命周期", true, true)]
            public const string Lifetime = "Lifetime";

            /// <summary>
            /// 效果层数
            /// </summary>
            [IsLocal]
            [Number("效果层数", true, true)]
            public const string EffectLevel = "EffectLevel";

            /// <summary>
            /// 堆叠层数
            /// </summary>
            [IsLocal]
            [Number("堆叠层数", true, true)]
            public const string StackLayer = "StackLayer";

            /// <summary>
            /// 炮塔伤害
            /// </summary>
            [IsLocal]
            [Number("炮塔造成伤害", true, true)]
            public const string TurretDamage = "TurretDamage";
            #endregion

            #region LE

            /// <summary>
            /// 为其他装备的引用
            /// </summary>
            [IsLocal] [Bool("是镜像装备")] public const string IsReference = "IsReference";

            /// <summary>
            /// 效果强度系数
            /// </summary>
            [Configurable] [Number("效果强度系数", true,true)] public const string EffectIntensityFactor = "EffectIntensityFactor";
            #endregion
            
            
            #region LV

            /// <summary>
            /// This pair gates and prices TryUpgradeWithMoney: Upgrade_Enable is checked first and
            /// Upgrade_Cost is spent second.
            /// </summary>
            [Configurable]
            [Bool("升级/可用")]
            public const string Upgrade_Enable = "Upgrade_Enable";

            [Configurable]
            [Number("升级/费用", true, true)]
            public const string Upgrade_Cost = "Upgrade_Cost";

            /// <summary>
            /// Read through EquipTarget_BaseTurret_Enable; nothing in this class uses it to decide
            /// placement.
            /// </summary>
            [Bool("装备目标/普通塔", true)] [Configurable]
            public const string EquipTarget_BaseTurret_Enable = "EquipTarget_BaseTurret_Enable";

            [Bool("装备目标/特殊塔", true)] [Configurable]
            public const string EquipTarget_SpecialTurret_Enable = "EquipTarget_SpecialTurret_Enable";


            #endregion
            
            #region EE
            /// <summary>
            /// OnQuery reads parameter 0 of this query as the value to scale.
            /// </summary>
            [Param_Number(0,"value")]
            [NumberStandard("效果强度系数/处理值")]
            public const string EffectIntensityFactor_ProcessValue = "EffectIntensityFactor_ProcessValue";
            
            /// <summary>
            /// Parameter 0 is a multiplier, which OnQuery scales around 1 rather than linearly.
            /// </summary>
            [Param_Number(0,"factor")]
            [NumberStandard("效果强度系数/处理系数")]
            public const string EffectIntensityFactor_ProcessFactor = "EffectIntensityFactor_ProcessFactor";
            #endregion
            
            #region State

            /// <summary>
            /// OnQuery reports Turret presence for State_OnTurret; State_OnGrid also requires the
            /// turret's construct to be on the grid.
            /// </summary>
            [Bool("状态/装备在炮塔上")] [IsLocal]
            public const string State_OnTurret = "State_OnTurret";
            [Bool("状态/在场上")] [IsLocal]
            public const string State_OnGrid = "State_OnGrid";
            #endregion
            
            #region IUCtx

            /// <summary>
            /// These three keys read the current item use context's resultDict using the string key
            /// in parameter 0.
            /// </summary>
            [GuidGroup("物品使用Context/选择的结果")]
            [Param_String(0,"key")]
            [IsLocal]
            public const string ItemUseContext_SelectResult = "ItemUseContext_SelectResult";
            [Guid("物品使用Context/首个个选择结果")]
            [Param_String(0,"key")]
            [IsLocal]
            public const string ItemUseContext_SelectResult_First = "ItemUseContext_SelectResult_First";
            [Enum("物品使用Context/选择结果（塔类别）", typeof(Turret.Category))]
            [Param_String(0,"key")]
            [IsLocal]
            public const string ItemUseContext_SelectResult_TurretType = "ItemUseContext_SelectResult_TurretType";
            #endregion

            #region 逻辑层效果                 

            /// <summary>
            /// Parameter 0 is the equipment setting key that excludes a turret from the returned
            /// list.
            /// </summary>
            [GuidGroup("效果范围/查询炮塔/不包括指定装备")]
            [IsLocal]
            [Param_Setting(0, typeof(EquipmentSetting), "装备Setting")]
            public const string EffectRange_Turret_WithOutEquip = "EffectRange_Turret_WithOutEquip";
            
            [Number("效果范围/查询炮塔数量", true, true)]
            [IsLocal]
            public const string EffectRange_TurretNumber = "EffectRange_TurretNumber";
            
            /// <summary>
            /// Answered with the range's CellCount, the same value as EffectRange_CellCount.
            /// </summary>
            [Number("效果范围/查询格子数量", true, true)]
            [IsLocal]
            public const string EffectRange_CellNumber = "EffectRange_CellNumber";
            
            [Number("效果范围/查询有炮塔的格子数量", true, true)]
            [IsLocal]
            public const string EffectRange_TurretCellNumber = "EffectRange_TurretCellNumber";
            
            [Number("效果范围/查询道路数量(具有地面通行性的格子数)", true, true)]
            [IsLocal]
            public const string EffectRange_RoadNumber = "EffectRange_RoadNumber";
            
            
            
            [Number("效果范围/格子数", true, true)]
            [IsLocal]
            public const string EffectRange_CellCount = "EffectRange_CellCount";
            #endregion
        }

        #endregion
        #region 事件



        /// <summary>
        /// Holds the event keys. Within this class only OnUpgrade and Item_OnUseOut are raised,
        /// through LocalEvent.
        /// </summary>
        [EventEnum()]
        public class Events
        {
            [Event("获取时")]
            public const string OnGain = "OnGain";

            [Event("销毁时")]
            public const string OnDestroy = "OnDestroy";
            [Event("升级时")]
            public const string OnUpgrade = "OnUpgrade";

            #region 物品
            [Event("物品/使用时")]
            public const string Item_OnUse = "Item_OnUse";
            
            [Event("物品/取消使用时")]
            public const string Item_OnCancelUse = "Item_OnCancelUse";

            [Event("物品/生效时")]
            public const string Item_OnEffect = "Item_OnEffect";
            
            [Event("物品/使用次数为0时")]
            public const string Item_OnUseOut = "Item_OnUseOut";

            #endregion
            
            /// <summary>
            /// Parameter 0 carries the Id of the turret involved.
            /// </summary>
            [Event("炮塔/从炮塔移除_开始时")]
            [Param_Guid(0,"炮塔Id")]
            public const string Turret_OnRemoveFromTurret_Begin = "Turret_OnRemoveFromTurret_Begin";
            
            [Event("炮塔/添加到炮塔_结束时")]
            [Param_Guid(0,"炮塔Id")]
            public const string Turret_OnAddToTurret_End = "Turret_OnAddToTurret_End";
        }
        #endregion

        #region 操作
        /// <summary>
        /// Holds the action keys, each handled by a matching case in OnAction.
        /// </summary>
        [ActionEnum()]
        public class Actions
        {
            [Action("生命周期/增加")]
            [Param_Number(0,"delta")]
            public const string AddLifetime= "AddLifetime";
            
            [Action("生命周期/设置")]
            [Param_Number(0,"value")]
            public const string SetLifetime= "SetLifetime";
            #region Level
            [Action("效果层数/增加")]
            [Param_Number(0,"delta")]
            public const string AddEffectLevel= "AddEffectLevel";
            
            [Action("效果层数/设置")]
            [Param_Number(0,"value")]
            public const string SetEffectLevel= "SetEffectLevel";
            #endregion
            
            [Action("堆叠层数/增加")]
            [Param_Number(0,"delta")]
            public const string StackLayer_Add= "StackLayer_Add";
            
            /// <summary>
            /// Handled by the StackLayer_Set case, which writes StackLayer.
            /// </summary>
            [Action("效果层数/设置")]
            [Param_Number(0,"value")]
            public const string StackLayer_Set= "StackLayer_Set";

            [Action("炮塔造成伤害/增加")]
            [Param_Number(0,"delta")]
            public const string AddTurretDamage= "AddTurretDamage";
            
            [Action("炮塔造成伤害/设置")]
            [Param_Number(0,"value")]
            public const string SetTurretDamage= "SetTurretDamage";

            [Action("消耗使用次数")]
            [Param_Number(0,"value")]
            public const string ConsumeUseTimes = "ConsumeUseTimes";
            
            [Action("从炮塔拆下并放入仓库")]
            public const string RemoveFromTurretToInventory = "RemoveFromTurretToInventory";
            
            /// <summary>
            /// The force parameter defaults to false and is passed unchanged to
            /// Battle.Equipment_Destroy.
            /// </summary>
            [Action("销毁自身")]
            [Param_Bool(0,"force",false)]
            public const string Destory = "Destory";

            #region 物品使用ctx
            
            /// <summary>
            /// Both count parameters default to -1 and are passed to GetTask_SelectTurretWindow as
            /// they are.
            /// </summary>
            [Action("物品使用Context/添加选择炮塔Task")]
            [Param_String(0,"保存名称")]
            [Param_Enum(1,typeof(ItemUseContext.TargetTurretTypes),"选择范围")]
            [Param_Number(2,"最小选择数量",-1)]
            [Param_Number(3,"最大选择数量",-1)]
            public const string ItemUseContext_AddSelectTurretTask = "ItemUseContext_AddSelectTurretTask";
            
            /// <summary>
            /// Parameter 0 names where the source turret result is stored and parameter 1 where the
            /// destination result is stored.
            /// </summary>
            [Action("物品使用Context/特殊/多功能复印机选择炮塔Task")]
            [Param_String(0,"src保存名称")]
            [Param_String(1,"dest保存名称")]
            public const string ItemUseContext_Equip10009_SelectTurretTask = "ItemUseContext_Equip10009_SelectTurretTask";
            
            /// <summary>
            /// Takes only a save key; the candidate turrets are fixed by the base turret level
            /// range in OnAction.
            /// </summary>
            [Action("物品使用Context/特殊/海藻球选择炮塔Task")]
            [Param_String(0,"保存名称")]
            public const string ItemUseContext_Equip10004_SelectTurretTask = "ItemUseContext_Equip10004_SelectTurretTask";

            [Action("物品使用Context/添加选择装备Task")]
            [Param_String(0,"保存名称")]
            [Param_Number(1,"最小选择数量",-1)]
            [Param_Number(2,"最大选择数量",-1)]
            public const string ItemUseContext_AddSelectEquipTask = "ItemUseContext_AddSelectEquipTask";
            
            [Action("物品使用Context/添加选择炮塔类别Task")]
            [Param_String(0,"保存名称")]
            [Param_Enum(1,typeof(ItemUseContext.TargetOfTurretType),"选择范围")]
            [Param_Number(2,"最小选择数量",-1)]
            [Param_Number(3,"最大选择数量",-1)]
            public const string ItemUseContext_AddSelectTurretTypeTask = "ItemUseContext_AddSelectTurretTypeTask";
            #endregion

            #region 逻辑层操作


            /// <summary>
            /// Parameter 0 is a TurretStatusSetting key, added to each turret in this equipment's
            /// effect range.
            /// </summary>
            [Action("效果范围/范围中的炮塔/添加效果")]
            [Param_Setting(0,typeof(TurretStatusSetting),"炮塔效果")]
            public const string EffectRange_Turret_AddBuff = "EffectRange_Turret_AddBuff";
            #endregion
        }
        #endregion

        #endregion
    }
}
