/*
 * Runs a battle's shop, its stage-battle flow and part of its construct hover and selection state.
 * Shop purchases spend money and add the reward to the construct inventory. The stage-battle
 * component decides whether battle may start. Each frame it advances wave and battle clocks, fires
 * timer events, and releases waiting monsters about once a second from spawners sorted by path
 * length. It sets the wave result and signals the FSM with "FinishStageBattle". Wave lists,
 * indices and results live in Obj.Data, filled from the level setting and extended with extra and
 * endless waves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GridSystem;
using Utility.TaskSystem;
using Utility.UpdaterSystem;
using Pelrero.ConstructSystem;
using Pelrero.MonsterSystem;
using Pelrero.TurretSystem;


#nullable enable

namespace Pelrero.Gameplay
{

public partial class Battle
{
	public partial class C_ShopLogic : BaseComponent
    {
		/// <summary>
		/// Holds one shop item per setting; ShopItem_Add uses it to refuse duplicates and
		/// ShopItem_GetBySetting to look items up.
		/// </summary>
		public Dictionary<ShopItemSetting, ShopItem> shopItemDict = new();

        /// <summary>
        /// Registers every item both here and with Battle; Dictionary.Add throws on a repeated
        /// setting, so such a list stops loading partway, with the earlier items already
        /// registered.
        /// </summary>
        public void Load(IList<ShopItem> items)
        {
            foreach (ShopItem item in items)
            {
                shopItemDict.Add(item.Setting, item);
                Battle.ShopItem_Add(item);
            }
        }
		
		/// <summary>
		/// Checks run in order: a disabled item is refused before Money_TrySpend is tried, so it is
		/// never charged. On success the purchase count rises before the rewards are added.
		/// </summary>
		public bool TryPurchase(ShopItem shopItem)
        {
            if (!shopItem.Enable)
            {
                UnityEngine.Debug.Log("禁止购买该物品");
                return false;
            }

            if (!Battle.Money_TrySpend(shopItem.Price))
            {
                UnityEngine.Debug.Log("金钱不足");
                return false;
            }
            
            shopItem.PurchaseTimes_Add(1);

            // The reward setting is resolved once per purchase, so every copy uses the same
            // setting; for example NumberPerPurchase 3 calls InventoryAdd three times with it. A
            // count of zero or less adds nothing, though money is still spent and the count still
            // rises.
            var number = shopItem.NumberPerPurchase;
            var rewardSetting = shopItem.Setting.Reward.GetResultSetting();
            
            for (int i = 0; i < number; i++)
            {
                Battle.ConstructLogic.InventoryAdd(rewardSetting);
            }
                
            UnityEngine.Debug.Log($"购买物品: {rewardSetting.ShowName} x{number}");

            return true;
        }

        /// <summary>
        /// A repeated setting logs a warning and returns the existing item instead of spawning a
        /// second one; a new item is initialised before it is registered.
        /// </summary>
        public ShopItem ShopItem_Add(ShopItemSetting setting)
        {
            if (shopItemDict.TryGetValue(setting, out var shopItem))
            {
                UnityEngine.Debug.LogWarning("ShopItem_Add: " + setting.Key + " 重复");
                return shopItem;
            }
            
            UnityEngine.Debug.Log("Add ShopItem: " + setting.ShowName);
            
            shopItem = Battle.SpawnShopItem();
            shopItem.Init(setting);
            
            Battle.ShopItem_Add(shopItem);
            shopItemDict.Add(setting, shopItem);
            
            return shopItem;
        }
        
        /// <summary>
        /// Returns null when no item was registered for the setting.
        /// </summary>
        public ShopItem? ShopItem_GetBySetting(ShopItemSetting setting)
        {
	        shopItemDict.TryGetValue(setting, out var item);
	        return item;
        }

        public void OnStageConstructStart()
        {
            UICenter.View_Battle_Main.ShowShopBtn();
        }

        /// <summary>
        /// Closing the construct stage also sends "Hide_Shop" to the UI state machine, so an open
        /// shop panel goes away along with its button.
        /// </summary>
        public void OnStageConstructEnd()
        {
			Battle.UIFSMLogic.SendSignal("Hide_Shop");
			UICenter.View_Battle_Main.HideShopBtn();
        }
	}
    
    public class C_StageBattleLogic : BaseComponent
    {
	    /// <summary>
	    /// Rebuilt on every CheckPath call from the current wave's monsters.
	    /// </summary>
	    [Reset] private HashSet<PathTypes> m_waveRequirePathTypes = new();
	    [Reset] private float m_battleTime;
	    [Reset] private float m_battleTimeDelta;
	    [Reset] private float m_waveTime;
	    /// <summary>
	    /// Built from Time.unscaledDeltaTime, so unlike m_waveTime it ignores time scaling.
	    /// </summary>
	    [Reset] private float m_waveRealTime;
	    /// <summary>
	    /// Null means release at the next battle update; nullable addition keeps null as null, so
	    /// it stays null until UpdateBattle assigns it.
	    /// </summary>
	    [Reset] private float? m_timeOfLastSpawn;

        [Reset]
        public bool inBattle = false;

        [Reset]
        private bool m_isWaveRequireSelectPlugin = false;
        public bool IsWaveRequireSelectPlugin => m_isWaveRequireSelectPlugin;
        [Reset]
        private bool m_isWaveSelectedPlugin = false;
        public bool IsWaveSelectedPlugin => m_isWaveSelectedPlugin;
        
        public LevelSetting LevelSetting
        {
	        get => Obj.Data.levelSetting;
	        private set => Obj.Data.levelSetting = value;
        }

        public WaveSetting? CurrentWaveSetting => Wave_GetCurrentSetting();

        public float BattleTime => m_battleTime;
        public float BattleTimeDelta => m_battleTimeDelta;
        public float WaveTime => m_waveTime;
        public float WaveRealTime => m_waveRealTime;

        Battle Battle => Obj;

        public void SetLevelSetting(LevelSetting setting)
        {
            // Wave generation appends to the wave lists in Obj.Data rather than replacing them.
            LevelSetting = setting;
            Wave_GenerateLevelFixedWaves();
        }
            
        /// <summary>
        /// Each check logs its reason and returns false at the first failure. Spawner items still
        /// counted in the inventory mean not every spawner has been placed, unless the debug
        /// setting allows that. The path check runs last.
        /// </summary>
        public bool CanEnterBattleStage()
        {
            if (Battle.ConstructLogic.Constructs.DefaultSpawners.Count == 0)
            {
                UnityEngine.Debug.Log("无出怪点");
                return false;
            }

            if (Battle.ConstructLogic.Constructs.Cores.Count == 0)
            {
                UnityEngine.Debug.Log("无核心");
                return false;
            }

            if (IsWaveRequireSelectPlugin && !IsWaveSelectedPlugin)
            {
                UnityEngine.Debug.Log("未选择插件");
                return false;
            }
            
            var spawnerInventoryItem = GameConfigSingletonSetting.Inst.ConstructSetting_Spawner;
            
            if (!DebugCenter.DebugCenter.Setting.AllowUnusedSpawner && 
                 0 < Battle.ConstructLogic.Inventory.GetItemCount(Construct.GetDefaultInventoryKey(spawnerInventoryItem)))
            {
                UnityEngine.Debug.Log("未放置所有出怪点");
                return false;
            }

            if (!CheckPath()) return false;

            return true;
        }

        public bool CanEnterEndless()
        {
	        // Endless can be entered only once, only when unlocked, and only if the level
	        // configures an endless wave.
	        return !Obj.Data.waveInEndless && Battle.Wave_EndlessWaveUnlocked && LevelSetting.ConfiguredEndlessWave;
        }

        /// <summary>
        /// Gathers the path types of the current wave's monsters, then requires every spawner to
        /// have a path of each type. Example: with ground and flying monsters and two spawners, one
        /// lacking a flying path, the result is false. A wave without monsters passes once default
        /// spawners exist.
        /// </summary>
        public bool CheckPath()
        {
            m_waveRequirePathTypes.Clear();
            
            if (CurrentWaveSetting == null)
            {
                UnityEngine.Debug.Log("无波次设定");
                return false;
            }
            
            foreach (var monster in CurrentWaveSetting.WaveMonsters)
            {
                m_waveRequirePathTypes.Add(monster.MonsterSetting.PathType);
            }

            var constructs = Battle.ConstructLogic.Constructs;

            if (constructs.DefaultSpawners.Count == 0)
            {
                return false;
            }
            
            var spawners = constructs.Spawners;

            var mapLogic = Battle.PathLogic;

            foreach (var pathType in m_waveRequirePathTypes)
            {
                foreach (var spawner in spawners)
                {
                    if (!spawner.PathDict.ContainsKey(pathType))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        //安排刷怪
        public void ReleaseMonster()
        {
            // The comparer reads PathDict[pathType] directly, so every default spawner needs a
            // path of that type or the sort throws. Ascending order puts the shortest path first.
            using var spawners = Buffers.SpawnList(Battle.ConstructLogic.Constructs.DefaultSpawners);
            PathTypes pathType = Battle.MonsterLogic.WavePathType;//当前生效的路径类型
            spawners.Sort((l, r) =>
            {
                float ll = l.PathDict[pathType].length;
                float rl = r.PathDict[pathType].length;
                return ll.CompareTo(rl);
            });
            
            // Each spawner releases at most one monster per call; a monster that finds its spawner
            // taken stays waiting for a later call.
            using var usedSpawnerSet = Buffers.SpawnSet<Construct>();

            int spawnerIndex = 0;
            
            foreach (var monster in Battle.MonsterLogic.Monsters)
            {
                
                // Only monsters still waiting and marked for automatic release are handled.
                if (monster.State != Monster.MonsterStates.NotPresent || !monster.IsAutoRelease) continue;

                Construct? spawner = null;
                
                if (monster.SpecSpawner != null)
                {
                    spawner = monster.SpecSpawner;
                }
                //普通怪物按照顺序刷出
                else if (monster.Setting.Type == MonsterTypes.Ordinary)
                {
	                // Example with spawners A (length 5) and B (length 9) and monsters ordinary,
	                // ordinary, ordinary, strong: the ordinaries get A, B and then no spawner, and
	                // the strong one picks B, already used, so it waits.
	                if (spawnerIndex < spawners.Count)
	                {
		                spawner = spawners[spawnerIndex++];
	                }
                }
                //强化怪物统一用最后一个出怪点刷出
                else
                {
	                // Enumerable.Last throws on an empty list, so this branch needs at least one
	                // default spawner.
	                spawner = spawners.Last();
                }
                
                //该出怪点被使用过，待下个怪物
                if (usedSpawnerSet.Contains(spawner)) continue;

                // Null is added as well, so after the first monster without a spawner, later such
                // monsters are skipped by the set check.
                usedSpawnerSet.Add(spawner);

                if (spawner == null) continue;
                
                ReleaseMonsterInSpawner(spawner, monster, pathType);
                
                // The event fires as soon as the release is queued, before the delayed release
                // itself runs.
                LocalEvent("OnSpawnMonster")
                    .SetParams(monster.Id)
                    .Execute();
            }
        }

        /// <summary>
        /// Queues a coroutine on the battle state: the spawner plays "OnSpawn", and after a 0.27
        /// second wait the monster is released along the spawner's path edges. The path is read
        /// after the wait, so it is the path at that moment.
        /// </summary>
        public void ReleaseMonsterInSpawner(Construct spawner, Monster monster, PathTypes pathType)
        {
            Battle.FSMLogic.FSM.S_Battle.AddNewTask(Release);
            return;
            
            IEnumerator Release()
            {
                spawner.GetMapObjectPerformer()?.InvokeEvent("OnSpawn");

                //刷怪延迟
                yield return Tasks.WaitTime(0.27f);
                
                var edges = spawner.PathDict[pathType].edges;
                
                monster.Release(edges);
            }
        }
        
        /// <summary>
        /// Clears the wave result, so OnUpdate stops signalling the finish, and resets the clocks
        /// and plugin flags. The null spawn timer makes the first battle update release monsters at
        /// once.
        /// </summary>
        public void OnWaveStart()
        {
            Obj.Data.currentWaveResult = null;
            m_timeOfLastSpawn = null;
            m_waveTime = 0;
            m_waveRealTime = 0;
            m_isWaveRequireSelectPlugin = false;
            m_isWaveSelectedPlugin = false;
            
            using (var turrets = Buffers.SpawnList<Turret>())
            {
                Battle.ConstructLogic.CollectTurretOnMap(turrets);

                foreach (var turret in turrets)
                {
                    turret.OnStageBattle_Enter();
                }
            }
        }

        /// <summary>
        /// Leaves battle mode, resets battle time and drops every fog field after the turrets are
        /// notified.
        /// </summary>
        public void OnBattleStage_Exit()
        {
            using (var turrets = Buffers.SpawnList<Turret>())
            {
                Battle.ConstructLogic.CollectTurretOnMap(turrets);

                foreach (var turret in turrets)
                {
                    turret.OnStageBattle_Exit();
                }

                inBattle = false;
                m_battleTime = 0;
                
                FogField_Clear();
            }
        }

        /// <summary>
        /// Turret wave statistics are cleared here, and Turret_GetDPSRank compares those values
        /// afterwards.
        /// </summary>
        public void OnBattleStage_Enter()
        {
            inBattle = true;

            if (Battle.ConstructLogic.Constructs.Spawners.Count == 0)
            {
                throw new Exception("无出怪点");
            }
            
            using (var turrets = Buffers.SpawnList<Turret>())
            {
                Battle.ConstructLogic.CollectTurretOnMap(turrets);

                foreach (var turret in turrets)
                {
                    turret.OnStageBattle_Enter();
                    turret.ClearLastWaveStatistic();
                }

                foreach (var construct in Battle.ConstructLogic.Constructs)
                {
                    construct.OnStageBattleStart();
                }
                
                UICenter.View_Battle_Main.ForceToShowRank();
                UICenter.View_Battle_Main.ForceToShowEnemyPanel();
            }
        }
        
        protected override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);
            
            // Fires once when the wave clock crosses a whole second, e.g. 2.9 plus 0.2 gives
            // floors 2 and 3. A step spanning several seconds still fires only once.
            if(Math.Floor(m_waveTime) != Math.Floor(m_waveTime + context.dt))
            {
                LocalEvent("WaveTime_PerSecond").Execute();
            }
            m_waveTime += context.dt;
            m_waveRealTime += Time.unscaledDeltaTime;

            if (inBattle)
            {
                UpdateBattle(context.dt);
            }

            //游戏结果已经判定，则跳过
            if (Wave_GetCurrentWaveResult() != null)
            {
                // While a result is set, this signal repeats on every update until OnWaveStart
                // clears it.
                Battle.FSMLogic.SendSignal("FinishStageBattle");
                return;
            }
			
            //如果核心被破坏，则输了
            if (inBattle && Battle.MonsterLogic.IsHurtCore())
            {
                // The core check comes before the all-dead check, so an update where both hold
                // counts as a loss.
                Wave_SetCurrentWaveResult(false);

                //这里立刻置状态，防止重复置lose的状态
                Battle.FSMLogic.SendSignal("FinishStageBattle");

                return;
            }
			
            if(inBattle && Battle.MonsterLogic.IsAllDead())
            {
                Wave_SetCurrentWaveResult(true);

                //这里立刻置状态，防止重复置win的状态
                Battle.FSMLogic.SendSignal("FinishStageBattle");
            }
        }
        
        public void UpdateBattle(float dt)
        {
	        // True when adding i crosses a multiple of unitTime. Example: time 0.45, dt 0.1 gives
	        // floors 4 and 5 for 0.1, and 0 and 1 for 0.5, so both of those events fire, while the
	        // one-second floors stay 0.
	        bool IsPassedUnitTime(float time, float i, float unitTime)
		        => Math.Floor(time / unitTime) != Math.Floor((time + i) / unitTime); 
        	
	        if (IsPassedUnitTime(m_battleTime, dt, 0.1f))
	        {
		        var eventContext1 = LocalEvent("Time_Per100MilliSecond");
		        eventContext1.Execute();
	        }
	        
	        if (IsPassedUnitTime(m_battleTime, dt, 0.5f))
	        {
		        var eventContext1 = LocalEvent("Time_Per500MilliSecond");
		        eventContext1.Execute();
	        }
	        
	        if (IsPassedUnitTime(m_battleTime, dt, 1))
	        {
                var eventContext1 = LocalEvent("Time_PerSecond");
                eventContext1.Execute();
	        }

	        // inBattle is read again after the timer events have run; if it is false by then, no
	        // time is added and nothing is released.
	        if (!inBattle) return;
        	
	        m_battleTimeDelta = dt;
	        m_battleTime += dt;
	        
	        Battle.Statistic_TakeMax("Battle_Max_WaveBattleTime", m_battleTime);

	        // Resetting to 0 rather than subtracting one second drops the remainder, so releases
	        // drift slightly later than once a second.
	        m_timeOfLastSpawn += dt;
	        //每秒生成一波
	        if (m_timeOfLastSpawn == null || 1 <= m_timeOfLastSpawn)
	        {
		        m_timeOfLastSpawn = 0;
		        
		        ReleaseMonster();
	        }
        }
        
        #region 关卡定义

        public List<WaveData> BossWaves => Obj.Data.bossWaves;
        
        public int BaseWaveIndex => Obj.Data.baseWaveIndex;
        /// <summary>
        /// One-based and clamped: with 5 base waves and baseWaveIndex 5 after all are finished,
        /// min(6, 5) gives 5.
        /// </summary>
        public int BaseWaveNumber => Math.Min(Obj.Data.baseWaveIndex + 1, Obj.Data.baseWaves.Count);
        
        public bool IsInEndless => Obj.Data.waveInEndless;
        public int EndlessWaveIndex => Obj.Data.endlessWaveIndex;
        public int EndlessWaveNumber => Obj.Data.endlessWaveIndex + 1;
        /// <summary>
        /// Endless numbers continue after the base ones: 10 base waves and endlessWaveIndex 2 give
        /// 10 + 3 = 13.
        /// </summary>
        public int WaveNumber => 
	        !Obj.Data.waveInEndless ? BaseWaveNumber : EndlessWaveNumber + BaseWaveNumber;

        /// <summary>
        /// Each wave group yields one randomly chosen setting, numbered from 1. Boss waves also go
        /// into bossWaves. An unlocked damage-test wave goes after all base waves with number 0.
        /// </summary>
        public void Wave_GenerateLevelFixedWaves()
        {
            for (int i = 0; i < LevelSetting.WaveGroupSettings.Count; i++)
            {
                var waveData = new WaveData(LevelSetting.WaveGroupSettings[i].RandomGetSetting(), WaveTypes.Base, i + 1);
                Obj.Data.baseWaves.Add(waveData);
                Obj.Data.waves.Add(waveData);

                if (waveData.setting.IsBossWave)
                {
                    Obj.Data.bossWaves.Add(waveData);
                }
            }

            if (Battle.Wave_DamageTestUnlocked)
            {
                var setting = LevelSetting.DamageTestWaveGroupSetting.RandomGetSetting();
                if (setting != null)
                {
	                Obj.Data.waves.Add(new WaveData(setting, WaveTypes.DamageTest, 0));
                }
                else
                {
	                UnityEngine.Debug.LogWarning("没有伤害测试波次");
                }
            }
        }

        public void Wave_InsertExtraWave(int wavesAfterCurrent, WaveSetting setting)
        {
            // Counts from the slot after the current wave: waveIndex 3 and wavesAfterCurrent 0
            // insert at index 4. List.Insert throws when the position is beyond Count.
            Obj.Data.waves.Insert(Obj.Data.waveIndex + 1 + wavesAfterCurrent, new WaveData(setting, WaveTypes.Extra, 0));
        }

        public void Wave_PushEndlessWave()
        {
            // Endless waves are numbered from 1 by how many exist and always go to the end of the
            // list.
            var waveData = new WaveData(LevelSetting.EndlessWaveGroupSetting.RandomGetSetting(), WaveTypes.Endless,
	            Obj.Data.endlessWaves.Count + 1);
            Obj.Data.waves.Add(waveData);
            Obj.Data.endlessWaves.Add(waveData);
        }
        
        /// <summary>
        /// baseWaveIndex advances only in Wave_FinishCurrent for base waves, so extra and
        /// damage-test waves never count here.
        /// </summary>
        public bool Wave_IsFinishAllBaseWave() => Obj.Data.baseWaves.Count <= Obj.Data.baseWaveIndex;

        public bool Wave_HasNext() => Obj.Data.waveIndex + 1 < Obj.Data.waves.Count;

        /// <summary>
        /// Not bounds-checked; past the end, the current-wave lookups return null.
        /// </summary>
        public void Wave_MoveNext() => Obj.Data.waveIndex++;

        /// <summary>
        /// Needs a current wave, since waveData is used without a null check. Extra and damage-test
        /// waves advance no counter, and the result is stored on the wave itself, apart from
        /// Data.currentWaveResult.
        /// </summary>
        public void Wave_FinishCurrent(bool isWin)
        {
	        var waveData = Wave_GetCurrentWaveData();

	        switch (waveData.type)
	        {
		        case WaveTypes.Base:
			        Obj.Data.baseWaveIndex++;
			        break;
		        case WaveTypes.Endless:
			        Obj.Data.endlessWaveIndex++;
			        break;
	        }
	        
	        waveData.result = new WaveResult(isWin);
        }

        public WaveSetting? Wave_GetCurrentSetting() => Wave_GetCurrentWaveData()?.setting;
        
        public WaveData? Wave_GetCurrentWaveData() => Wave_GetData(Battle.Data.waveIndex);
        
        public WaveData? Wave_GetData(int waveIndex) => CollectionHelper.ValidIndex(Battle.Data.waves, waveIndex) ?
					Battle.Data.waves[waveIndex] : null;
        
        public int Wave_GetCurrentWaveNumber()
        {
	        if (!Obj.Data.waveInEndless) return BaseWaveNumber;
	        
	        return BaseWaveNumber + EndlessWaveNumber;
        }

        public void Wave_SetCurrentWaveResult(bool isWin)
        {
            // This per-wave result is what OnUpdate watches to send "FinishStageBattle" and to
            // stop judging win or loss.
            Obj.Data.currentWaveResult = new WaveResult(isWin);
        }

        public WaveResult? Wave_GetCurrentWaveResult() => Obj.Data.currentWaveResult;

        /// <summary>
        /// Searches from the current wave itself onward and returns -1 when only ordinary waves
        /// remain.
        /// </summary>
        public int Wave_GetNextNotOrdinaryWaveIndex()
        {
	        for (int i = Obj.Data.waveIndex; i < Obj.Data.waves.Count; i++)
	        {
		        if(Obj.Data.waves[i].setting.GetMonsterType() != MonsterTypes.Ordinary) return i;
	        }

	        return -1;
        }

        /// <summary>
        /// Indexes the list directly, so an invalid index throws instead of returning null.
        /// </summary>
        public WaveSetting Wave_GetSetting(int index) => Obj.Data.waves[index].setting;

        public void Wave_EnterEndless()
        {
            Obj.Data.waveInEndless = true;
            Battle.StatusGroup.Add("Endless", this.Obj.Id);
        }
        
        #endregion

        #region 波次插件
        
        public void Wave_OnSelectPluginConfirm()
        {
            // Confirms once per wave, recording that wave's number; OnWaveStart clears both flags.
            // CanEnterBattleStage refuses to start while a selection is required but not yet made.
            if (m_isWaveSelectedPlugin) return;
            m_isWaveSelectedPlugin = true;
            
            Battle.Data.waveSelectedPlugin = Wave_GetCurrentWaveNumber();
        }

        public void Wave_SetRequireSelectPlugin()
        {
            if (m_isWaveRequireSelectPlugin) return;
            m_isWaveRequireSelectPlugin = true;
        }
        
        #endregion
        
        #region 炮塔
        
        /// <summary>
        /// Rank is one plus the number of turrets with strictly more damage, so ties share a rank.
        /// With damages 80, 80, 50, 20, both 80s rank 1 and the 50 ranks 3.
        /// </summary>
        public int Turret_GetDPSRank(Turret turret)
        {
            int count = 1;

            double damage = turret.WaveStatistic.damage;
	            
            foreach (var construct in Battle.ConstructLogic.Constructs.Turrets)
            {
                if(damage < construct.Turret.WaveStatistic.damage) count++;
            }

            return count;
        }
        #endregion

        #region 迷雾功能

        /// <summary>
        /// One fog field per source object; creating again for the same source replaces the old
        /// one.
        /// </summary>
        [Reset] private Dictionary<LogicGeneralObject, FogField> m_fogFieldDict = new();
        
        /// <summary>
        /// Keys are the distance from the current wave: with waveIndex 2 and a boss wave at index
        /// 5, the key is 3.
        /// </summary>
        public Dictionary<int, WaveData> GetRemainedBossWaves()
        {
	        var dict = new Dictionary<int, WaveData>();
	        
	        for (int i = Obj.Data.waveIndex; i < Obj.Data.waves.Count; i++)
	        {
		        var waveData = Obj.Data.waves[i];

		        if (waveData.setting.GetMonsterType() != MonsterTypes.Boss) continue;
		        
		        dict.Add(i - Obj.Data.waveIndex, waveData);
	        }

	        return dict;
        }
        
		public FogField FogField_Create(LogicGeneralObject source, CubicGridCoord origin, CubicGridCoord size, Rotation4 rotate, Turret.AttackRangeTypes rangeType, int rangeMin, int rangeMax, Turret.AttackFloorTypes floorType)
        {
            var fogRange = new Range2DWithFloor(origin, size, rotate, rangeType, rangeMin, rangeMax, floorType);
	        var result = new FogField(source, fogRange);
	        m_fogFieldDict[source] = result;
	        return result;
        }

        /// <summary>
        /// Removing an unknown source does nothing.
        /// </summary>
        public void FogField_DestroyBySource(LogicGeneralObject source) => m_fogFieldDict.Remove(source);

        public void FogField_SetOriginBySource(LogicGeneralObject source, CubicGridCoord origin)
        {
	        if(m_fogFieldDict.TryGetValue(source, out var fogField))
		        fogField.FogRange.SetOrigin(origin);
        }
        
        public void FogField_Clear() => m_fogFieldDict.Clear();

        public bool FogField_CanAttack(Turret turret, Monster monster)
        {
	        // A turret may attack only if every fog field allows it; with no fields it always may.
	        foreach (var fogField in m_fogFieldDict.Values)
	        {
		        if (!fogField.CanAttack(turret, monster)) return false;
	        }

	        return true;
        }
        
        #endregion

        /// <summary>
        /// IsReference makes Newtonsoft.Json write each instance once and refer to it afterwards,
        /// so a wave held in waves, baseWaves and bossWaves comes back as one shared object.
        /// </summary>
        [JsonObject(IsReference = true)]
        public class WaveData
        {
	        public WaveSetting setting;
	        public WaveTypes type;
	        public WaveResult? result;
	        /// <summary>
	        /// One-based for base and endless waves; zero for extra and damage-test waves.
	        /// </summary>
	        public int waveNumber;
	        public bool isFixedRewardReceived;

	        [JsonIgnore]
	        public bool IsFinished => result != null;

	        public WaveData(WaveSetting _setting, WaveTypes _type, int _waveNumber)
	        {
		        setting = _setting;
		        type = _type;
		        waveNumber = _waveNumber;
	        }
        }

        public class WaveResult
        {
	        public bool isWin;

	        public WaveResult(bool _isWin)
	        {
		        isWin = _isWin;
	        }
        }

        /// <summary>
        /// Only Base and Endless move a counter in Wave_FinishCurrent.
        /// </summary>
        public enum WaveTypes
        {
	        Base = 1,
	        Extra = 2,
	        DamageTest = 3,
	        Endless = 4,
        }
    }
	
    public partial class C_StageConstructLogic : BaseComponent
    {
        [ResetRef] public Construct? PlacingConstruct { get; private set; }
        
        [ResetRef] Construct? m_hoverConstruct;
        /// <summary>
        /// The change handler runs before the field is set, so it receives both the old and the new
        /// construct.
        /// </summary>
        public Construct? HoverConstruct
        {
            get => m_hoverConstruct;
            set
            {
                OnHoverConstructChange(m_hoverConstruct, value);
                m_hoverConstruct = value;
            }
		}
        
        /// <summary>
        /// Selection is kept as an id and looked up again on each get; Guid.Empty is stored when it
        /// is cleared.
        /// </summary>
        [Reset] private Guid m_selectedConstructId;
        public Construct? SelectedConstruct
        {
            get => global::Utility.GeneralObject.GeneralObject.Get<Construct>(m_selectedConstructId);
            set
            {
                // The getter supplies the old construct before the id is overwritten.
                OnSelectedConstructChange(SelectedConstruct, value);
                m_selectedConstructId = value?.Id ?? Guid.Empty;
            }
        }

        Battle Battle => Obj;

        void OnConstructUpgrade(Construct source, Construct target)
        {
            // On an upgrade the selection moves to the new construct, while placement is simply
            // cancelled.
            if (SelectedConstruct == source) SelectedConstruct = target;

            if (PlacingConstruct == source) SetPlacingConstruct(null);
        }

        void OnConstructDestroy(Construct source)
        {
            if (SelectedConstruct == source) SelectedConstruct = null;

            if (PlacingConstruct == source) SetPlacingConstruct(null);
        }

        void OnHoverConstructChange(Construct? oldConstruct, Construct? newConstruct)
        {
            // Setting the same construct again fires no exit or enter callbacks. Otherwise the old
            // construct gets its roll-out and exit before the new one gets its roll-over and
            // enter.
            if (oldConstruct == newConstruct) return;

            if (oldConstruct != null)
            {
                Battle.onRollOutConstruct?.Invoke(oldConstruct);
                oldConstruct.OnGameMouseExit();
            }

            if (newConstruct != null)
            {
                Battle.onRollOverConstruct?.Invoke(newConstruct);
                newConstruct.OnGameMouseEnter();
            }
        }
    }
}
}
