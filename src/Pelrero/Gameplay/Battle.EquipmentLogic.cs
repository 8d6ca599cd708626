/*
 * Saves and restores a battle, builds the order in which equipment is handed out, and spawns
 * pooled monsters. BattleSaveData.OnLoadObj rebuilds the battle in a fixed order: setting and game
 * link, data, map, old and held equipment, constructs, system plugins, statuses, shop, level
 * effects, component data, then camera. OnSaveData writes the same pieces back. C_EquipmentLogic
 * fills a 30-slot sequence from fragment config, variable overrides and random picks.
 * GainNextEquipment walks that sequence by nextIndex, then switches to a random pool whose next
 * pick is drawn one step ahead and shared with PeekNext. C_MonsterLogic takes monsters from a
 * pool, links them to the battle and tracks them in m_monsters.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using Object = UnityEngine.Object;
using Utility.GameSystem.EffectSystem;
using Utility.DataStructure;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.GameSystem.StatusSystem;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Utility.PoolSystem;

using Utility.Random;
using Utility;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.MonsterSystem;

namespace Pelrero.Gameplay
{
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        #region DataDefine

        /// <summary>
        /// Runs the base enum handling first, then registers the "BattleStatus" status group with
        /// BattleStatusSetting as its setting type.
        /// </summary>
        private class CustomDefiner : BaseCustomDefiner
        {
            public override void OnEnumsLoaded(LogicCategorySettingObject category)
            {
                base.OnEnumsLoaded(category);
                C_BaseStatusGroup.SetupCategory(category, "BattleStatus", typeof(BattleStatusSetting));
            }
        }

        public new partial class BattleSaveData : BaseSaveData<Battle>
        {
            /// <summary>
            /// Plugins and their active effects are saved as two separate lists. On load both are
            /// rebuilt into pooled instances and handed to SystemPluginLogic.Load in one call.
            /// </summary>
            public List<SystemPlugin.SystemPluginSaveData> systemPlugins = new List<SystemPlugin.SystemPluginSaveData>();
            public List<SystemPluginEffect.SystemPluginEffectSaveData> activeEffects = new List<SystemPluginEffect.SystemPluginEffectSaveData>();

            public List<BattleStatus.StatusSaveData> statusSaveDatas = new List<BattleStatus.StatusSaveData>();
            public List<ShopItem.ShopItemSaveData> shopItemSaveDatas = new List<ShopItem.ShopItemSaveData>();

            /// <summary>
            /// 用以存储已经经过售卖或生产替换而噩不存在于操作栏的旧装备
            /// </summary>
            public HashSet<Equipment.EquipmentSaveData> oldEquipmentSaveDatas =
                new HashSet<Equipment.EquipmentSaveData>();

            /// <summary>
            /// Each entry is reloaded into a pooled LevelEffect and re-added through
            /// LevelEffect_InternalAdd.
            /// </summary>
            public List<LevelEffect.SaveData> levelEffectSaveDatas = new();

            /// <summary>
            /// 加载器
            /// </summary>
            protected override void OnLoadObj(LoadContext context)
            {
                // 连接Game
                Obj.SettingLogic.SetSetting(settingKey);
                // The setting is restored and the battle is connected to the game before any
                // sub-object is loaded, so every later load step works on a battle that is already
                // connected.
                Main.Game.ConnectBattle(Obj);
                // 读取数据
                Obj.Data = data;
                // 加载地图
                context.LoadObj(mapData, Obj.ConstructLogic.Map);
                // Points the map builder at the map instance that was just loaded, so building
                // works on the restored map.
                Obj.ConstructLogic.MapBuilder.map = Obj.ConstructLogic.Map;
                // 加载装备
                // 加载未操作栏化的旧装备
                foreach (var oldEquipmentSaveData in oldEquipmentSaveDatas)
                {
                    // Each old equipment is loaded on its own. A failure logs a warning and drops
                    // only that item, and the remaining items and the rest of the load continue.
                    try
                    {
                        var loadItem = context.LoadObj<Equipment>(oldEquipmentSaveData, onPostInit: null);
                        Obj.m_oldEquipments.Add(loadItem);
                    }
                    catch (Exception)
                    {
                        Debug.LogWarning("OldEquip 加载失败");
                    }
                }

                context.LoadObj(equipmentInventorySaveData, Obj.EquipmentInventory);

                // Once the inventory is loaded, each held equipment is linked to this battle's id
                // under the "BattleEquipments" relation.
                foreach (var equipment in Obj.EquipmentInventory.Items)
                {
                    LogicUtility.Connect(Obj.Id, equipment.Id, "BattleEquipments");
                }

                // 加载TurretInventory
                context.LoadObj(constructInventorySaveData, Obj.ConstructLogic.Inventory);

                foreach (var turret in Obj.ConstructLogic.Inventory.Turrets)
                {
                    // Each loaded turret goes through Turret_OnAddToBattle, the same hook a turret
                    // passes through when it joins a battle.
                    Obj.Turret_OnAddToBattle(turret.Turret);
                }
                // 加载效果
                context.LoadObj(pluginSaveData, Obj.SystemPluginLogic.PluginData);
                // These pooled buffers are returned at the end of the using block, so they serve
                // only as temporary holders for the Load call.
                using (var activeSystemPlugins = Buffers.SpawnList<SystemPlugin>())
                using (var systemPluginEffects = Buffers.SpawnList<SystemPluginEffect>())
                {
                    foreach (var systemPlugin in systemPlugins)
                    {
                        activeSystemPlugins.Add(context.LoadObj(systemPlugin, _ => SimplePools.Spawn<SystemPlugin>()));
                    }

                    foreach (var systemPluginEffect in activeEffects)
                    {
                        systemPluginEffects.Add(context.LoadObj(systemPluginEffect, _ => SimplePools.Spawn<SystemPluginEffect>()));
                    }


                    // Called only after both lists are filled, so plugins and effects are restored
                    // together.
                    Obj.SystemPluginLogic.Load(activeSystemPlugins, systemPluginEffects);
                }
                // 加载状态
                foreach (var statusSaveData in statusSaveDatas)
                {
                    // Statuses are not loaded as objects. Each one is re-added through
                    // StatusGroup.Add using its saved key, source id, lifetime, layer and four
                    // values.
                    Obj.StatusGroup.Add(statusSaveData.setting.Key,  statusSaveData.data.SourceId.Value, statusSaveData.data.LifeTime, statusSaveData.data.Layer, statusSaveData.data.Value_0, statusSaveData.data.Value_1, statusSaveData.data.Value_2, statusSaveData.data.Value_3);
                }
                // 加载商店
                using (var shopItems = Buffers.SpawnList<ShopItem>())
                {
                    foreach (var shopItemSaveData in shopItemSaveDatas)
                    {
                        shopItems.Add(context.LoadObj(shopItemSaveData, _ => SimplePools.Spawn<ShopItem>()));
                    }

                    Obj.ShopLogic.Load(shopItems);
                }

                // 加载等级效果
                foreach (var saveData in levelEffectSaveDatas)
                {
                    var cb = context.LoadObj(saveData, _ => SimplePools.Spawn<LevelEffect>());
                    Obj.LevelEffect_InternalAdd(cb);
                }

                // These data objects are assigned directly rather than loaded through the context,
                // so the components take the saved objects themselves.
                Obj.TurretLottery.Data = turretLotteryData;
                Obj.EquipmentLogic.Data = equipmentLogicSaveData;
                Obj.RecipeLogic.Data = recipeLogicSaveData;

                Obj.gameCamera.cameraDistance = cameraDistance;
                Obj.gameCamera.focusPoint = focusPosition;
                Obj.gameCamera.transform.position = position;
                Obj.gameCamera.transform.rotation = rotation;
            }

            /// <summary>
            /// Mirrors OnLoadObj. The shop and status lists are cleared before they are refilled,
            /// so saving more than once does not pile up entries.
            /// </summary>
            protected override void OnSaveData(SaveContext context)
            {
                shopItemSaveDatas.Clear();
                context.SaveDatas(Obj.ShopLogic.ShopItems, shopItemSaveDatas);

                statusSaveDatas.Clear();
                foreach (var status in Obj.StatusGroup.statuses)
                {
                    // Only BattleStatus instances are written. Any other status type in the group
                    // is skipped and will not come back on load.
                    if(status is BattleStatus battleStatus)
                    {
                        var saveData = (BattleStatus.StatusSaveData)context.SaveData(battleStatus);
                        statusSaveDatas.Add(saveData);
                    }
                }

                // Each SaveData result is cast to the concrete save type that the matching field
                // and OnLoadObj expect.
                equipmentInventorySaveData = (Inventory<EquipmentSetting, Equipment>.InventorySaveData)context.SaveData(Obj.EquipmentInventory);
                constructInventorySaveData = (Inventory<string, Construct>.InventorySaveData)context.SaveData(Obj.ConstructLogic.Inventory);
                pluginSaveData = (C_SystemPluginLogic.BattlePluginData.SaveData)context.SaveData(Obj.SystemPluginLogic.PluginData);
                context.SaveDatas(Obj.SystemPluginLogic.SystemPlugins, systemPlugins);
                context.SaveDatas(Obj.SystemPluginLogic.ActiveEffects, activeEffects);

                mapData = (Map.SaveData)context.SaveData(Obj.ConstructLogic.Map);
                
                data = Obj.Data;
                settingKey = Obj.Setting.Key;
                
                // Old equipment is written into a HashSet, so the same save data object cannot
                // appear twice.
                context.SaveDatas(Obj.m_oldEquipments, oldEquipmentSaveDatas);
                
                
                context.SaveDatas(Obj.LevelEffects, levelEffectSaveDatas);
                

                turretLotteryData = Obj.TurretLottery.Data;
                equipmentLogicSaveData = Obj.EquipmentLogic.Data;
                recipeLogicSaveData = Obj.RecipeLogic.Data;
                
                cameraDistance = Obj.gameCamera.cameraDistance;
                focusPosition = Obj.gameCamera.focusPoint;
                position = Obj.gameCamera.transform.position;
                rotation = Obj.gameCamera.transform.rotation;
            }
        }

        #endregion

        #region Component

        #region C_Equipment

        /// <summary>
        /// Holds the equipment hand-out sequence and its random fallback pool in Data, which is
        /// persisted. The example cache and the random preview are not saved, so after a load the
        /// preview is drawn again the first time it is needed.
        /// </summary>
        public class C_EquipmentLogic : BaseComponent
        {
            #region Define
            /// <summary>
            /// Records which step of Init filled a slot: the fragment config, the variable
            /// overrides, or the random fill.
            /// </summary>
            public enum EquipmentSourceTypes
            {
                Fragment, Variables, Random,
             }

            public class ItemData
            {
                #region Field

                public EquipmentSourceTypes fromType;

                public EquipmentSetting setting;

                #endregion

                #region Func

                /// <summary>
                /// A slot counts as valid only once it has a setting. Slots that stay empty after
                /// Init make SaveData.IsValid return false.
                /// </summary>
                public bool IsValid() => setting != null;

                #endregion
            }

            /// <summary>
            /// Both save hooks are empty because the fields below are the state itself; the
            /// component's Data field points at this object directly.
            /// </summary>
            public class SaveData : BaseSaveData, IReset
            {
                #region Field

                [Reset()]
                public readonly List<ItemData> items = new List<ItemData>();
                [Reset()]
                public int nextIndex;

                [Reset()]
                public readonly List<EquipmentSetting> availableSettings = new List<EquipmentSetting>();

                [Reset()]
                public readonly List<EquipmentSetting> randomPoolSettings = new List<EquipmentSetting>();

                #endregion

                #region Func

                /// <summary>
                /// The checks are combined with &amp;=, so every check always runs. The result is
                /// true only if nextIndex is non-negative, every slot has a setting, and neither
                /// list holds a null. Empty lists pass.
                /// </summary>
                public override bool IsValid()
                {
                    var result = true;
                    result &= nextIndex >= 0;
                    foreach (var item in items)
                    {
                        result &= item.IsValid();
                    }

                    foreach (var setting in availableSettings)
                    {
                        result &= setting != null;
                    }

                    foreach (var setting in randomPoolSettings)
                    {
                        result &= setting != null;
                    }

                    return result;
                }

                protected override void OnSaveData(SaveContext context)
                {
                }

                protected override void OnLoadObj(LoadContext context)
                {
                }

                #endregion

                #region Impl IReset

                public void Reset()
                {
                    ResetUtility.Reset(this);
                }

                #endregion
            }

            #endregion

            #region Field

            [Reset] public SaveData Data = new SaveData();

            /// <summary>
            /// Caches one spawned Equipment per setting, so repeated lookups return the same
            /// instance.
            /// </summary>
            [Reset] private readonly Dictionary<EquipmentSetting, Equipment> m_equipmentExampleDict =
                new Dictionary<EquipmentSetting, Equipment>();

            /// <summary>
            /// Holds the next random pick once it has been drawn, so PeekNext and GainNextEquipment
            /// agree on it. Null means no pick has been drawn yet.
            /// </summary>
            [Reset] private EquipmentSetting m_nextRandom;

            #endregion

            #region Prop

            public IReadOnlyList<ItemData> Items => Data.items;
            public int NextIndex => Data.nextIndex;

            #endregion

            #region xxx

            private Game Game => Main.Game;
            private Battle Battle => Obj;

            private IRandomSource Rnd => SystemRandom.Inst;

            #endregion

            #region 初始化

            public void Init(IList<EquipmentSetting> fragmentSettingConfig,
                IReadOnlyDictionary<int, EquipmentSetting> variableDict)
            {
                //将在Game中初始化后进行随机池
                Game.Equipment_CollectEnable(Data.availableSettings);
                // The event fires after availableSettings is collected but before the random pool
                // copies it. Any change made to availableSettings during that event is therefore
                // included in the pool and the random fill.
                Battle.LocalEvent("OnEquipment_InitAvaliableSetting_End").Execute();
                
                Data.randomPoolSettings.AddRange(Data.availableSettings);

                // Grows the sequence to 30 slots, creating an empty ItemData for each slot it
                // adds.
                CollectionHelper.Resize(Data.items, 30, () => new ItemData());

                //片段中的装备  
                for (var index = 0; index < fragmentSettingConfig.Count; index++)
                {
                    // A fragment entry's position is its slot index. A null entry leaves that slot
                    // open for the later steps.
                    var setting = fragmentSettingConfig[index];
                    if (setting == null)
                    {
                        continue;
                    }

                    var item = Data.items[index];
                    item.setting = setting;
                    item.fromType = EquipmentSourceTypes.Fragment;
                }
                //变量中的装备  
                foreach (var keyValuePair in variableDict)
                {
                    // The dictionary key is the slot index. An out-of-range key is logged and
                    // skipped. Because this step runs after the fragment step, a variable entry
                    // overwrites a fragment setting at the same index.
                    var index = keyValuePair.Key;
                    if (!CollectionHelper.ValidIndex(Data.items, index))
                    {
                        Debug.LogWarning("变量装备配置错误");
                        continue;
                    }

                    var item = Data.items[index];
                    item.setting = keyValuePair.Value;
                    item.fromType = EquipmentSourceTypes.Variables;
                }
                
                
                
                //填充随机装备
                using (var candidaties = Buffers.SpawnList(Data.availableSettings))
                {
                    // Refills the candidates from availableSettings once they run out, so the
                    // random fill cycles through the whole set again. If availableSettings is
                    // empty, candidates stays empty and open slots keep a null setting.
                    void UpdateCandidaties()
                    {
                        if (CollectionHelper.IsEmpty(candidaties))
                        {
                            candidaties.AddRange(Data.availableSettings);
                        }
                    }

                    foreach (var item in Data.items)
                    {
                        UpdateCandidaties();
                        // Only slots still empty after the fragment and variable steps are filled.
                        // Slots that already have a setting use up no candidate.
                        if (item.setting == null && !CollectionHelper.IsEmpty(candidaties))
                        {
                            item.fromType = EquipmentSourceTypes.Random;
                            item.setting = RandomHelper.RandomTake(Rnd, candidaties);
                        }
                    }
                }
            }

            /// <summary>
            /// 用拥有的setting配置文件的装备初始化隐藏装备，并返回塞进词典m_equipmentExampleDict中的实例
            /// </summary>
            /// <param name="setting"></param>
            /// <returns></returns>
            public Equipment GetExampleBySetting(EquipmentSetting setting)
            {
                // A null setting returns null. Otherwise the first request spawns an equipment
                // through Equipment_Spawn and caches it, and later requests return the cached
                // instance.
                if (setting == null)
                {
                    return null;
                }

                if (m_equipmentExampleDict.TryGetValue(setting, out var result))
                {
                    return result;
                }

                result = Battle.Equipment_Spawn(setting);
                m_equipmentExampleDict.Add(setting, result);

                return result;
            }

            #endregion

            #region 抽取逻辑

            /// <summary>
            /// Hands out exactly one equipment per call. While nextIndex is inside the sequence,
            /// the slot is given and the index advances. For example, nextIndex 29 gives slot 29
            /// and becomes 30, and the next call moves to the random branch.
            /// </summary>
            public void GainNextEquipment()
            {
                // 默认取开始给的装备序列，等到池空了就会开始给随机装备（私有随机池）
                if (CollectionHelper.ValidIndex(Data.items, Data.nextIndex))
                {
                    var setting = Data.items[Data.nextIndex++].setting;
                    Battle.GainEquipment(setting, 1);
                }
                else
                {
                    if (m_nextRandom == null)
                    {
                        m_nextRandom = TakeRandomSetting();
                    }

                    // Gives the previewed pick and then draws a new one right away, so PeekNext
                    // always shows what the next call will give.
                    Battle.GainEquipment(m_nextRandom, 1);
                    m_nextRandom = TakeRandomSetting();
                }
            }

            /// <summary>
            /// Does not advance nextIndex. In the random branch it may draw and store m_nextRandom,
            /// which the next GainNextEquipment then hands out.
            /// </summary>
            public EquipmentSetting PeekNext()
            {
                if (CollectionHelper.ValidIndex(Data.items, Data.nextIndex))
                {
                    return Data.items[Data.nextIndex].setting;
                }
                else
                {
                    if (m_nextRandom == null)
                    {
                        m_nextRandom = TakeRandomSetting();
                    }

                    return m_nextRandom;
                }
            }

            public void RemoveAvaliableSetting(EquipmentSetting setting)
            {
                // Removes the setting only from availableSettings. A copy already in
                // randomPoolSettings can still be drawn until the pool runs empty and is refilled.
                Data.availableSettings.Remove(setting);
                Debug.Log($"装备池移除装备: {setting.ShowName}");
            }

            /// <summary>
            /// 当池无随机装备时，会从Data.availableSettings中取来补充，取其中一个，并从池中移除
            /// </summary>
            /// <returns></returns>
            private EquipmentSetting TakeRandomSetting()
            {
                // When the pool is empty it is refilled from the current availableSettings, so
                // removals take effect at that point.
                if (CollectionHelper.IsEmpty(Data.randomPoolSettings))
                {
                    Data.randomPoolSettings.AddRange(Data.availableSettings);
                }
                return RandomHelper.RandomTake(Rnd, Data.randomPoolSettings);

            }

            #endregion
        }

        #endregion

        #region C_MonsterLogic
        public partial class C_MonsterLogic : BaseComponent 
        {
            #region Field

            [Reset(ResetTypes.Default)]  public Monster WaveBoss { get; private set; }
            [Reset(ResetTypes.Default)]  public Monster WaveElite { get; private set; }
            [Reset] public IEnumerator<Monster> WaveMonsterEnumerator { get; private set; }
            [Reset] public PathTypes WavePathType { get; private set; }
            [Reset] private bool m_hurtCore = false;

            #endregion

            #region Prop
            /// <summary>
            /// A read-only view of m_monsters. It holds only monsters added through
            /// GenerateMonster.
            /// </summary>
            public IReadOnlyList<Monster> Monsters => m_monsters;
            public List<Monster> AliveMonsters { get; private set; }

            #endregion

            #region 随机

            private IRandomSource Rnd => SystemRandom.Inst;
            #endregion

            #region xxx

            private Game Game => Main.Game;
            private Battle Battle => Main.Battle;
            private Difficulty Difficulty => Main.Game.DifficultyCurrent;

            #endregion

            #region 怪物生成

            /// <summary>
            /// Same as SpawnMonster, but also adds the monster to m_monsters. hpMax is passed
            /// through as levelHP.
            /// </summary>
            public Monster GenerateMonster(MonsterSetting setting, double hpMax = 0)
            {
                var monster = SpawnMonster(setting, hpMax);
                m_monsters.Add(monster);
                return monster;
            }

            public Monster SpawnMonster(MonsterSetting setting, double levelHP=0)
            {
                var monster = SimplePools.Spawn<Monster>();
                // The monster is linked to the battle under the "Monster" relation before Init
                // runs.
                LogicUtility.Connect(Battle.Id, monster.Id, "Monster");
                monster.Init(setting, levelHP);
                return monster;
            }

            /// <summary>
            /// Removes the monster from tracking and returns it to the pool.
            /// </summary>
            public void DespawnMonster(Monster monster)
            {
                m_monsters.Remove(monster);
                SimplePools.Despawn(monster);
            }

            public void DespawnAllMonster()
            {
                UICenter.View_Battle_Main.Boss_Clear();
                // Iterates over a copy because DespawnMonster removes items from m_monsters during
                // the loop. The Clear afterwards empties the list in every case.
                using (var tempList = Buffers.SpawnList(m_monsters))
                {
                    foreach (var monster in tempList)
                    {
                        DespawnMonster(monster);
                    }

                    m_monsters.Clear();
                }
            }

            public void DestroyMonster(Monster monster)
            {
                // List.Remove returns false for a monster that is already gone, so the second
                // removal inside DespawnMonster has no effect.
                m_monsters.Remove(monster);
                DespawnMonster(monster);
            }

            public void KillMonster(Monster monster, Monster.DeathTypes deathType)
            {
                // Only marks the monster as dead with the given death type. It stays in m_monsters
                // until it is despawned.
                monster.SetDeath(deathType);
            }

            #endregion
        }

        #endregion
        #endregion
    }
}
