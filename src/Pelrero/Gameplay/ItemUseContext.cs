/*
 * Collects the targets an equipment item needs, then triggers the item's effect. A caller binds
 * the item with Init and queues selection tasks built by the GetTask_Select methods through
 * AddTargetSelectTask. It then runs GetTask_ItemUse, which plays the queued tasks in order and
 * fires the item's "Item_OnEffect" local event only if they finished without flagging failure.
 * Each selection task shows a battle window and waits for confirm or cancel. It stores the picked
 * ids or turret categories in resultDict under the caller's key, where effect code can read them,
 * for instance through GetFirstResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utility;
using Utility.DataStructure;
using Utility.GameSystem.LogicFramework;
using Utility.PoolSystem;
using Utility.TaskSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.TurretSystem;
using PelreroBattleUI;
using UnityEngine;
using Equip = Pelrero.EquipmentSystem.Equipment;
using Construct = Pelrero.ConstructSystem.Construct;
using Task = Utility.TaskSystem.Task;
using Tasks = Utility.TaskSystem.Tasks;


namespace Pelrero.Gameplay
{
    public class ItemUseContext : IPoolItem
    {
        /// <summary>
        /// Per-key selection result. targetList holds turret or equipment ids and
        /// targetCategoryList holds turret categories, depending on which window filled it.
        /// </summary>
        public class Result : PoolItem
        {
            public List<Guid> targetList = new List<Guid>();
            
            public List<Turret.Category> targetCategoryList = new List<Turret.Category>();
            
            protected override void OnDespawn(PoolEventContext context)
            {
                base.OnDespawn(context);

                // Both lists are emptied on despawn, so a pooled Result handed out again starts
                // without ids or categories from an earlier use.
                targetList.Clear();
                targetCategoryList.Clear();
            }
        }
        
        /// <summary>
        /// Chooses the turret pool that the first GetTask_SelectTurretWindow overload offers. A
        /// value outside these four leaves the offered list empty.
        /// </summary>
        public enum TargetTurretTypes
        {
            [InspectorName("场上炮塔")] Grid = 1,

            [InspectorName("仓库炮塔")] Inventory = 2,

            [InspectorName("所有炮塔")] Own = 3,
            
            [InspectorName("所有没满级炮塔")] NotMaxLevel = 4,
        }
        
        /// <summary>
        /// Category filter for GetTask_SelectTurretTypeWindow. Basic keeps categories below
        /// Turret.Category.F, Merged keeps F and above, and All keeps every declared category.
        /// </summary>
        public enum TargetOfTurretType
        {
            [InspectorName("基础类塔")] Basic = 1,

            [InspectorName("合成类塔")] Merged = 2,

            [InspectorName("所有类")] All = 3
        }
        
        /// <summary>
        /// Forwards to the bound equipment, so it can only be used between Init and despawn.
        /// </summary>
        private EquipmentSetting Setting => m_equipment.Setting;
        private Battle Battle => Main.Battle;
        
        private Equip m_equipment;
        
        /// <summary>
        /// Any selection task sets this on cancel or on too few picks. GetTask_ItemUse reads it
        /// after all tasks end, so one failed selection fails the whole use. It is reset only on
        /// despawn.
        /// </summary>
        private bool m_fail;
        
        /// <summary>
        /// Results are keyed by the resultKey passed to each selection method. Tasks given the same
        /// key add into the same Result lists.
        /// </summary>
        public readonly PooledAutoItemDictionary<string, Result> resultDict = new PooledAutoItemDictionary<string, Result>();
        
        private List<Task> m_targetSelectTasks = new List<Task>();

        
        public void OnSpawn(PoolEventContext context) { }

        public void OnDespawn(PoolEventContext context)
        {
            resultDict.Clear();
            
            m_targetSelectTasks.Clear();
            
            m_equipment = null;
            
            m_fail = false;
        }

        public void Init(Equip equipment)
        {
            m_equipment = equipment;
        }

        public void AddTargetSelectTask(Task task)
        {
            m_targetSelectTasks.Add(task);
        }

        private Task GetCompositeTargetSelectTask()
        {
            return Tasks.Composite.Sequential_AllSuccess(m_targetSelectTasks);
        }

        /// <summary>
        /// Fills a pooled buffer from the pool named by type and passes it to the IEnumerable
        /// overload. The buffer is disposed when this method returns, which works because that
        /// overload copies the options into its own list.
        /// </summary>
        public Task GetTask_SelectTurretWindow(string resultKey, TargetTurretTypes type, int min, int max)
        {
            using (var turrets = Buffers.SpawnList<Construct>())
            {
                switch (type)
                {
                    case TargetTurretTypes.Grid:
                        turrets.AddRange(Battle.ConstructLogic.Constructs.Turrets);
                        break;
                    case TargetTurretTypes.Inventory:
                        turrets.AddRange(Battle.ConstructLogic.Inventory.Turrets);
                        break;
                    case TargetTurretTypes.Own:
                        Battle.ConstructLogic.CollectOwnTurretConstruct(turrets);
                        break;
                    case TargetTurretTypes.NotMaxLevel:
                        Battle.ConstructLogic.CollectNotMaxLevelConstruct(turrets);
                        break;
                }

                return GetTask_SelectTurretWindow(resultKey, turrets, min, max);
            }
        }

        /// <summary>
        /// Builds a turret picking task. The options are copied into a pooled list that lives as
        /// long as the task and is disposed when the task stops.
        /// </summary>
        public Task GetTask_SelectTurretWindow(string resultKey, IEnumerable<Construct> options, int min, int max)
        {
            var turretListUI = UICenter.View_Battle_Main.m_C_Window_Turret;
            var turrets = Buffers.SpawnList<Construct>(options);
            var task = Tasks.New(() => TaskMain());
            
            task.E_OnStop.Add(() => turrets.Dispose());
            return task;

            IEnumerator TaskMain()
            {
                bool confirm = false, cancel = false;
                
                //当前塔在targetList中时直接通过当前选择选择炮塔
                foreach (var tower in turrets)
                {
                    // For example, with options A, B and C and B selected on the stage, B's turret
                    // id is stored, confirm is set and no window appears.
                    if (Battle.StageConstructLogic.SelectedConstruct != tower) continue;
                    
                    resultDict.Get(resultKey, true).targetList.Add(tower.Turret.Id);
                    
                    Debug.Log($"自动选择：{tower.Setting.ShowName}");
                    
                    confirm = true;
                }
                
                // The window is filled and shown only when nothing was auto-selected. Each
                // button's handlers are cleared first, so handlers left by an earlier task on the
                // same shared window do not fire as well.
                if (!confirm)
                {
                    turretListUI.SetTurretList(turrets, min, max);
                    
                    turretListUI.m_Btn_Confirm.onClick.Clear();
                    // Ids are appended rather than replaced, so they add to anything already
                    // stored under the same key.
                    turretListUI.m_Btn_Confirm.onClick.Add(() =>
                    {
                        //点击确定按钮选择炮塔
                        foreach (var item in turretListUI.GetSelectedTurrets())
                        {
                            resultDict.Get(resultKey, true).targetList.Add(item.Id);
                        }
                        
                        turretListUI.Clear();
                        UICenter.PlaySE("OnMessageBoxConfirm");
                        confirm = true;
                    });
                    
                    turretListUI.m_Btn_Cancel.onClick.Clear();
                    turretListUI.m_Btn_Cancel.onClick.Add(() =>
                    {
                        UICenter.PlaySE("OnMessageBoxCancel");
                        turretListUI.Clear();
                        cancel = true;
                    });
                    
                    turretListUI.Show();
                }

                yield return Tasks.WaitUntil(() => confirm | cancel);
                
                turretListUI.Hide();

                if (!confirm)
                {
                    m_fail = true;
                }

                // This window fails only on an empty list, while the equipment and type windows
                // compare against min. Because the count reads the shared per-key list, ids stored
                // earlier under the same key also count.
                if (resultDict.Get(resultKey, true).targetList.Count == 0)
                {
                    m_fail = true;
                }
            }
        }
        
        /// <summary>
        /// Builds an equipment picking task. The candidate list is gathered when this method is
        /// called, not when the task runs, so equipment gained in between is not offered.
        /// </summary>
        public Task GetTask_SelectEquipmentWindow(string resultKey, string itemKey, int min, int max)
        {
            var equipListUI = UICenter.View_Battle_Main.m_C_Window_Gear;
            var targetList = GetValidEquipmentList();
            
            IEnumerator TaskMain()
            {
                equipListUI.SetEquipList(targetList, min, max);
                
                bool cancel = false;
                equipListUI.m_Btn_Cancel.onClick.Clear();
                equipListUI.m_Btn_Cancel.onClick.Add(() =>
                {
                    UICenter.PlaySE("OnMessageBoxCancel");
                    equipListUI.Clear();
                    cancel = true;
                });

                bool confirm = false;
                equipListUI.m_Btn_Confirm.onClick.Clear();
                equipListUI.m_Btn_Confirm.onClick.Add(() =>
                {
                    //点击确定按钮选择物品
                    foreach (var item in equipListUI.GetSelectedList())
                    {
                        resultDict.Get(resultKey, true).targetList.Add(item.Id);
                    }
                    equipListUI.Clear();
                    UICenter.PlaySE("OnMessageBoxConfirm");
                    confirm = true;
                });
                equipListUI.Show();

                yield return Tasks.WaitUntil(() => confirm | cancel);
                
                equipListUI.Hide();
                
                if (!confirm)
                {
                    m_fail = true;
                }

                // Fails when fewer than min ids are stored under the key. For example, with min 2
                // and one confirmed pick, the use still fails.
                if (resultDict.Get(resultKey, true).targetList.Count < min)
                {
                    m_fail = true;
                }
            }

            List<Equipment> GetValidEquipmentList()
            {
                //把自身物品去掉，用于制作与被制作物品
                var itemList = Battle.Equipments;
                List<Equipment> result = new List<Equipment>();
                
                // Items are excluded by Setting.Key, so every equipment sharing itemKey is left
                // out, not just one instance.
                foreach (var item in itemList)
                {
                    if (item.Setting.Key != itemKey)
                    {
                        result.Add(item);
                    }
                }
                
                return result;
            }

            return Tasks.New(() => TaskMain());
        }

        /// <summary>
        /// Builds the category list for type and passes it to the IEnumerable overload, which
        /// copies it before this pooled buffer is disposed. Enum.GetValues yields values sorted by
        /// their underlying numbers, so categories are offered in that order.
        /// </summary>
        public Task GetTask_SelectTurretTypeWindow(string resultKey, TargetOfTurretType type, int min, int max)
        {
            using (var filteredTypes = Buffers.SpawnList<Turret.Category>())
            {
                switch (type)
                {
                    case TargetOfTurretType.Basic:
                        foreach (Turret.Category turretCategory in Enum.GetValues(typeof(Turret.Category)))
                        {
                            // The comparison uses the enum's underlying values, so any category
                            // declared with a smaller number than F counts as basic.
                            if (turretCategory < Turret.Category.F)
                            {
                                filteredTypes.Add(turretCategory);
                            }
                        }
                        break;
                    
                    case TargetOfTurretType.Merged:
                        foreach (Turret.Category turretCategory in Enum.GetValues(typeof(Turret.Category)))
                        {
                            if (turretCategory >= Turret.Category.F)
                            {
                                filteredTypes.Add(turretCategory);
                            }
                        }
                        break;
                    
                    case TargetOfTurretType.All:
                        foreach (Turret.Category turretCategory in Enum.GetValues(typeof(Turret.Category)))
                        {
                            filteredTypes.Add(turretCategory);
                        }
                        break;
                }

                return GetTask_SelectTurretTypeWindow(resultKey, filteredTypes, min, max);
            }
        }
        
        /// <summary>
        /// Follows the same confirm and cancel flow as the turret window, but without
        /// auto-selection or sound effects. Picks are stored in targetCategoryList, and the copied
        /// type list is disposed when the task stops.
        /// </summary>
        public Task GetTask_SelectTurretTypeWindow(string resultKey, IEnumerable<Turret.Category> types, int min, int max)
        {
            var turretTypeListUI = UICenter.View_Battle_Main.m_C_Window_TurretType;
            var typeList = Buffers.SpawnList<Turret.Category>(types);
            var task = Tasks.New(() => TaskMain());
            
            task.E_OnStop.Add(() => typeList.Dispose());
            return task;

            IEnumerator TaskMain()
            {
                turretTypeListUI.SetTurretTypeList(typeList, min, max);
                
                bool cancel = false;
                turretTypeListUI.m_Btn_Cancel.onClick.Clear();
                turretTypeListUI.m_Btn_Cancel.onClick.Add(() =>
                {
                    turretTypeListUI.Clear();
                    cancel = true;
                });

                bool confirm = false;
                turretTypeListUI.m_Btn_Confirm.onClick.Clear();
                turretTypeListUI.m_Btn_Confirm.onClick.Add(() =>
                {
                    foreach (var item in turretTypeListUI.GetSelectedTurretTypes())
                    {
                        resultDict.Get(resultKey, true).targetCategoryList.Add(item);
                    }
                    turretTypeListUI.Clear();
                    confirm = true;
                });
                turretTypeListUI.Show();

                yield return Tasks.WaitUntil(() => confirm | cancel);
                
                turretTypeListUI.Hide();

                if (!confirm)
                {
                    m_fail = true;
                }

                if (resultDict.Get(resultKey, true).targetCategoryList.Count < min)
                {
                    m_fail = true;
                }
            }
        }
        
        /// <summary>
        /// Returns the first stored id under key, or Guid.Empty when the key has no entry or its
        /// list is empty. Categories are not consulted.
        /// </summary>
        public Guid GetFirstResult(string key)
        {
            if (resultDict.TryGetValue(key, out var result))
            {
                var list = result.targetList;
                if (0 < list.Count)
                {
                    return list.First();
                }
            }
            return Guid.Empty;
        }
        
        /// <summary>
        /// Runs the queued selections and then applies the effect. When the check below fails, only
        /// a failure message is logged.
        /// </summary>
        public Task GetTask_ItemUse()
        {
            return Tasks.New(() => _());

            IEnumerator _()
            {
                //控制物品使用顺序
                var setting = m_equipment.Setting;
                var compositeTask = GetCompositeTargetSelectTask();
                yield return compositeTask;
                
                // A null composite counts as success. Otherwise its Status must be Finished, so a
                // composite that ended any other way fails even when no selection set m_fail.
                if (compositeTask == null || (compositeTask.Status == Task.TaskStatus.Finished && !m_fail))
                {
                    var itemName = m_equipment.Setting.ShowName;
                    m_equipment.LocalEvent("Item_OnEffect").Execute();
                    Debug.Log($"物品: {itemName} 使用成功");
                }
                else
                {
                    Debug.Log($"物品: {Setting.ShowName} 使用失败");
                }
            }
        }
    }
}
