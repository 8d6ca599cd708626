/*
 * Manages the turret lottery count, converts surplus loot levels into lottery draws, restricts
 * which constructs can be selected, and grants money, lottery draws and constructs from presets,
 * level and map settings and wave rewards. It also answers named queries from the logic framework.
 * OnQuery switches on context.LocalKey, reads typed parameters by position, and passes one value
 * to context.TryAdd_Base. Collection results are gathered in disposable lists from SpawnList and
 * passed on through New() before the using block releases them. Keys with no case here fall
 * through to the base class.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using Utility;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.SettingSystem;
using Utility.GameSystem.SaveSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;
using Pelrero.MonsterSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Utility.GameSystem.LogicFramework;
using Utility.DataStruct;
using static Pelrero.Gameplay.Battle;
using static Utility.Buffers;
using static Utility.GameSystem.LogicFramework.LogicCenter;

namespace Pelrero.Gameplay
{
	public partial class Battle
	{
		/// <summary>
		/// Rejects a count below 1 with a warning, and returns false without spending anything when
		/// too few draws remain. For example, with 3 draws held, asking for 5 returns false and
		/// leaves 3, while asking for 2 leaves 1 and returns true.
		/// </summary>
		public bool TurretLotteryNumber_TryUse(int num)
		{
			if (num < 1)
			{
				UnityEngine.Debug.LogWarning("使用抽塔次数小于1");
				return false;
			}

			if (TurretLotteryNumber < num) return false;

			TurretLotteryNumber_InternalUse(num);
			
			return true;
		}

		/// <summary>
		/// Adds to the stored count with no checks, so a negative argument lowers it.
		/// GainInitialItem uses this directly instead of TurretLotteryNumber_Gain.
		/// </summary>
		public void TurretLotteryNumber_InternalAdd(int num)
		{
			Data.turretLotteryNumber += num;
		}

		/// <summary>
		/// Subtracts with no bound check. TurretLotteryNumber_TryUse checks the balance before
		/// calling this, and other callers need to do the same to keep the count from dropping
		/// below zero.
		/// </summary>
		public void TurretLotteryNumber_InternalUse(int num)
		{
			Data.turretLotteryNumber -= num;
		}

		/// <summary>
		/// A negative value is logged and stored as 0. For example, -3 becomes 0, and because val
		/// is already below zero at that point, Math.Max always yields 0 there.
		/// </summary>
		private void TurretLotteryNumber_InternalSet(int val)
		{
			if (val < 0)
			{
				UnityEngine.Debug.LogWarning($"设置抽塔次数参数错误: {val}");
				val = Math.Max(0, val);
			}

			Data.turretLotteryNumber = val;
		}

		/// <summary>
		/// Trades every loot level above lootLevelMin for draws at ratio draws per level. For
		/// example, current 7, min 4 and ratio 2 give exchange 3, so 6 draws are gained and the
		/// loot level falls to 4. When the current level is at or below the minimum, both calls
		/// receive 0.
		/// </summary>
		public void LootLevel_ExchangeTurretLotteryNumber(int ratio, int lootLevelMin)
		{
			var exchange = Math.Max(0, LootLevelCurrent - lootLevelMin);
			
			TurretLotteryNumber_Gain(exchange * ratio);
			LootLevel_Add(-exchange);
		}

		/// <summary>
		/// Only turrets and map objects can become the selection. A null construct or any other
		/// kind of construct clears the selection instead.
		/// </summary>
		public void TrySetSelectedConstruct(Construct construct)
		{
			if (construct == null)
			{
				StageConstructLogic.SelectedConstruct = null;
				return;
			}

			var setting = construct.Setting;

			if (!setting.IsTurret && !setting.IsMapObject)
			{
				StageConstructLogic.SelectedConstruct = null;
				return;
			}

			StageConstructLogic.SelectedConstruct = construct;
		}

		/// <summary>
		/// For each preset entry, adds item.number constructs to the inventory. Group entries draw
		/// a fresh random setting on every iteration, so the copies from one entry can differ.
		/// </summary>
		private void GainPreset(ConstructGroupPresetSetting setting)
		{
			foreach (var item in setting.Settings)
			{
				var number = item.number;

				// Post-decrement runs the body exactly number times, so 3 runs it for 3, 2 and 1.
				// A zero or negative number adds nothing.
				while (number-- > 0)
				{
					if (item.isGroup)
					{
						RandomGainInGroup(item.groupSettingObject.GetSetting(false));
					}
					else
					{
						ConstructLogic.InventoryAdd(item.constructSettingObject.GetSetting(false), false);
					}
				}
			}
		}

		private void RandomGainInGroup(ConstructSetSetting setting)
		{
			// An empty group adds nothing, and GetRandomSetting is not called.
			if (setting.Settings.Count == 0) return;

			ConstructLogic.InventoryAdd(setting.GetRandomSetting(), false);
		}

		/// <summary>
		/// The level setting supplies the starting money and the starting draws, which are its own
		/// initial count plus TurretLottery_LotteryNumberInitial. The map setting adds each initial
		/// construct Number times. Either part is skipped when its setting is null.
		/// </summary>
		private void GainInitialItem()
		{
			var levelSetting = StageBattleLogic.LevelSetting;

			if (levelSetting != null)
			{
				Money_Add(levelSetting.InitialMoney);
				TurretLotteryNumber_InternalAdd(levelSetting.InitialTurretLotteryNumber + TurretLottery_LotteryNumberInitial);
			}

			var mapSetting = DifficultyCurrent.Setting.MapSetting;

			if (mapSetting != null)
			{
				foreach (var rewardConstruct in mapSetting.InitialConstructSettings)
				{
					for (var i = 0; i < rewardConstruct.Number; i++)
					{
						ConstructLogic.InventoryAdd(rewardConstruct.GetConstructSetting(), false);
					}
				}
			}
		}

		/// <summary>
		/// A Construct reward adds the same setting Number times. A RandomConstruct reward calls
		/// GetConstructSetting once per item, for Number × RewardConstructSetting.Number items in
		/// all; for example, 2 × 3 gives 6 separate draws. Any other type only logs a warning.
		/// </summary>
		public void GainReward(RewardSetting setting)
		{
			switch (setting.Type)
			{
				case RewardTypes.Construct:
				{
					for (var i = 0; i < setting.Number; i++)
					{
						ConstructLogic.InventoryAdd(setting.ConstructSetting, false);
					}
					
					return;
				}
				case RewardTypes.RandomConstruct:
				{
					for (var i = 0; i < setting.Number; i++)
					{
						for (var j = 0; j < setting.RewardConstructSetting.Number; j++)
						{
							ConstructLogic.InventoryAdd(setting.RewardConstructSetting.GetConstructSetting(), false);
						}
					}
					
					return;
				}
				default:
				{
					UnityEngine.Debug.LogWarning($"无效的奖励类型 {setting.Type}");
					return;
				}
			}
		}

		/// <summary>
		/// Money is the wave's own reward plus Money_WaveReward, plus Money_BossWaveReward on boss
		/// waves; for example, 10 + 5 + 20 gives 35. That sum is multiplied by
		/// Money_WaveRewardFactor before Money_AddWithFactor is called. Lottery draws are given
		/// only when TurretLottery_WaveRewardEnable is set, while the fixed constructs are always
		/// added.
		/// </summary>
		public void GainWaveFixedReward(WaveSetting waveSetting)
		{
			var money = waveSetting.RewardMoney + Money_WaveReward;

			if (waveSetting.GetMonsterType() == MonsterTypes.Boss)
			{
				money += Money_BossWaveReward;
			}

			Money_AddWithFactor(money * Money_WaveRewardFactor);

			if (TurretLottery_WaveRewardEnable)
			{
				TurretLotteryNumber_Gain(waveSetting.RewardTurretLotteryNumber);
			}

			foreach (var rewardConstruct in waveSetting.WaveRewardConstructs)
			{
				for (var i = 0; i < rewardConstruct.Number; i++)
				{
					ConstructLogic.InventoryAdd(rewardConstruct.GetConstructSetting(), false);
				}
			}
		}

		/// <summary>
		/// Applies each win reward through GainReward, in list order.
		/// </summary>
		public void GainWaveWinReward(WaveSetting waveSetting)
		{
			foreach (var reward in waveSetting.WaveRewardsOnWin)
			{
				GainReward(reward);
			}
		}

		/// <summary>
		/// Resolved through LocalQuery, which reaches the BattleTime case below, and read back as
		/// an int.
		/// </summary>
		public int BattleTime => LocalQuery("BattleTime").ExecuteAsInt();
		/// <summary>
		/// Returns whatever TryAdd_Base reports for the matched key. Parameters are read by index
		/// with no count check, so a query must supply every parameter its case reads.
		/// </summary>
		protected override bool OnQuery(OnQueryContext context)
		{
			switch (context.LocalKey)
			{
				case "WaveNumber":
				{
					return context.TryAdd_Base(StageBattleLogic.BaseWaveNumber);
				}
				case "BattleTime":
				{
					return context.TryAdd_Base(StageBattleLogic.BattleTime);
				}
				case "Time_WaveTime":
				{
					return context.TryAdd_Base(StageBattleLogic.WaveTime);
				}
				// True when a multiple of time lies between the previous frame's time and now. For
				// example, with time 5, now 10.2 and delta 0.5, Floor(9.7/5) = 1 differs from
				// Floor(10.2/5) = 2, so the result is true. On a later frame with now 10.7, both
				// floors are 2, so the result is false.
				case "Time_BattleTime_IsPassed":
				{
					var time = context.Parameters[0].AsFloat();
					var now = StageBattleLogic.BattleTime;
					var delta = StageBattleLogic.BattleTimeDelta;

					var val = Math.Floor((now - delta) / time) != Math.Floor(now / time);
					
					return context.TryAdd_Base(val);
				}
				case "Time_WaveRealTime":
				{
					return context.TryAdd_Base(StageBattleLogic.WaveRealTime);
				}
				case "Money":
				{
					return context.TryAdd_Base(Money);
				}
				case "TurretLotteryNumber":
				{
					return context.TryAdd_Base(TurretLotteryNumber);
				}
				case "SupplyLevel":
				{
					return context.TryAdd_Base(SupplyLevel);
				}
				case "AliveMonsters":
				{
					return context.TryAdd_Base(MonsterLogic.AliveMonsters.New());
				}
				case "LootLevel":
				{
					return context.TryAdd_Base(LootLevelCurrent);
				}
				case "LootLevel_Gain":
				{
					return context.TryAdd_Base(LootLevelGainBase);
				}
				case "IsWin":
				{
					return context.TryAdd_Base(IsWin);
				}
				case "FinishedWaveNumber":
				{
					return context.TryAdd_Base(FinishedWaveNumber);
				}
				case "CoreHP_Current":
				{
					return context.TryAdd_Base(CoreHP_Current);
				}
				case "Turret_AroundMonster":
				{
					// Parameter 0 is the monster, and parameter 1 is the search depth passed to
					// Turret_AroundCoord around the monster's coordinate.
					using var __List_turret__ = SpawnList<Turret>();
					var monster = context.Parameters[0].GetEntity<Monster>();
					var depth = context.Parameters[1].AsInt();
					
					ConstructLogic.Turret_AroundCoord(monster.GetCoord(), depth, __List_turret__);
					
					return context.TryAdd_Base(__List_turret__.New());
				}
				case "Turret_AroundMonster_4Tile_IsExist":
				{
					var monster = context.Parameters[0].GetEntity<Monster>();
					
					return context.TryAdd_Base(IsExistTurret(monster));

					// Checks only the four XY neighbours, not the monster's own cell, and returns
					// as soon as one neighbour holds a turret.
					bool IsExistTurret(Monster monster)
					{
						var coord = monster.GetCoord();
						var map = ConstructLogic.Map;

						foreach (var neighbor in CubicGridCoord.Neighbors4XY)
						{
							if (map.GetTurret(coord + neighbor) != null) return true;
						}

						return false;
					}
				}
				case "Turret_AroundTurret_8Tile":
				{
					using var __List_turret__ = SpawnList<Turret>();
					var turret = context.Parameters[0].GetEntity<Turret>();

					if (turret != null)
					{
						// The turret is removed afterwards so it does not count as its own
						// neighbour. A missing turret yields an empty list.
						ConstructLogic.Turret_AroundCoord(turret.construct.Coord, 1, 1, 0, __List_turret__);
						__List_turret__.Remove(turret);
					}
					
					return context.TryAdd_Base(__List_turret__.New());
				}
				case "Construct_TurretOnGrid":
				{
					var x = context.Parameters[0].AsInt();
					var y = context.Parameters[1].AsInt();
					var includeBase = context.Parameters[2].AsBool();
					var includeMine = context.Parameters[3].AsBool();
					
					// This case and Construct_InInventory differ only in the ConstructStates
					// value. The two ConstructCount cases below use the same filters but return
					// Count instead of the list.
					using var _list_ = SpawnList(ConstructLogic.GetConstructs_Turret(ConstructStates.Grid, x, y, includeBase: includeBase, includeMine: includeMine));
					
					return context.TryAdd_Base(_list_.New());
				}
				case "Construct_InInventory":
				{
					var x = context.Parameters[0].AsInt();
					var y = context.Parameters[1].AsInt();
					var includeBase = context.Parameters[2].AsBool();
					var includeMine = context.Parameters[3].AsBool();
					
					using var _list_ = SpawnList(ConstructLogic.GetConstructs_Turret(ConstructStates.Inventory, x, y, includeBase: includeBase, includeMine: includeMine));
					
					return context.TryAdd_Base(_list_.New());
				}
				case "Turret_Own":
				{
					var x = context.Parameters[0].AsInt();
					var page = context.Parameters[1].AsInt();
					var includeInventory = context.Parameters[2].AsBool();
					var includeInWare = context.Parameters[3].AsBool();
					
					using var __List_construct__ = SpawnList<Construct>();
					
					ConstructLogic.CollectOwnConstruct_Turret(x, page, includeInventory, includeInWare, __List_construct__);
					
					// Maps each collected construct to its Turret, so the list holds turrets
					// rather than constructs.
					return context.TryAdd_Base(__List_construct__.Select(c => c.Turret).New());
				}
				case "ConstructCount_TurretOnGrid":
				{
					var x = context.Parameters[0].AsInt();
					var y = context.Parameters[1].AsInt();
					var includeBase = context.Parameters[2].AsBool();
					var includeMine = context.Parameters[3].AsBool();
					using var _list_ = SpawnList(ConstructLogic.GetConstructs_Turret(ConstructStates.Grid, x, y, includeBase: includeBase, includeMine: includeMine));
					
					return context.TryAdd_Base(_list_.Count);
				}
				case "ConstructCount_InInventory":
				{
					var x = context.Parameters[0].AsInt();
					var y = context.Parameters[1].AsInt();
					var includeBase = context.Parameters[2].AsBool();
					var includeMine = context.Parameters[3].AsBool();
					using var _list_ = SpawnList(ConstructLogic.GetConstructs_Turret(ConstructStates.Inventory, x, y, includeBase: includeBase, includeMine: includeMine));
					
					return context.TryAdd_Base(_list_.Count);
				}
				case "Construct_SettingEqual":
				{
					// Both constructs are looked up by Guid. The result is false when either one
					// is missing, and otherwise compares their Setting references with ==.
					var c1 = Utility.GeneralObject.GeneralObject.Get<Construct>(context.Parameters[0].AsGuid());
					var c2 = Utility.GeneralObject.GeneralObject.Get<Construct>(context.Parameters[1].AsGuid());
					
					return context.TryAdd_Base(c1 != null && c2 != null && c1.Setting == c2.Setting);
				}
				case "TurretCount_Own":
				{
					var x = context.Parameters[0].AsInt();
					var page = context.Parameters[1].AsInt();
					var includeInventory = context.Parameters[2].AsBool();
					var includeInWare = context.Parameters[3].AsBool();
					
					using var __List_construct__ = SpawnList<Construct>();
					
					ConstructLogic.CollectOwnConstruct_Turret(x, page, includeInventory, includeInWare, __List_construct__);
					
					// Select does not filter, so this equals the number of collected constructs.
					return context.TryAdd_Base(__List_construct__.Select(c => c.Turret).Count());
				}
				case "Turret_OnMap":
				{
					using var __list__ = SpawnList<Turret>();
					ConstructLogic.CollectTurretOnMap(__list__);
					
					return context.TryAdd_Base(__list__.New());
				}
				case "Turret_AdvancedOnMap":
				{
					using var __list__ = SpawnList<Turret>();
					ConstructLogic.CollectTurretOnMap(__list__, turret => turret.Setting.IsAdvancedTurret());
					
					return context.TryAdd_Base(__list__.New());
				}
				case "Turret_Y1NumberOnGrid":
				{
					// Uses the fixed setting id "turret_Y" and indexes GroupBySetting directly.
					// Unlike Turret_NumberOnGrid below, it has no null check on the setting.
					var turretSetting = SettingCenter.GetSetting<ConstructSetting>("turret_Y");
					
					return context.TryAdd_Base(ConstructLogic.Constructs.GroupBySetting[turretSetting].Count);
				}
				case "Turret_NumberOnGrid":
				{
					// An unknown setting name gives a count of 0.
					var setting = SettingCenter.GetSetting<ConstructSetting>(context.Parameters[0].AsString());

					var number = 0;
					
					if (setting != null)
					{
						number = ConstructLogic.Constructs.GroupBySetting[setting].Count;
					}
					
					return context.TryAdd_Base(number);
				}
				case "Turret_RandomIdOnGrid":
				{
					// When GetItem returns null, the result is the default Id value.
					var construct = Rnd.GetItem(ConstructLogic.Constructs.Turrets);
					
					return context.TryAdd_Base(construct != null ? construct.Turret.Id : default);
				}
				case "Monster_NumberAlive":
				{
					return context.TryAdd_Base(MonsterLogic.AliveMonsters.Count);
				}
				case "Monster_Alive":
				{
					return context.TryAdd_Base(MonsterLogic.AliveMonsters.New());
				}
				case "Monster_RandomNotPresent":
				{
					using var _list_ = SpawnList<Monster>();

					MonsterLogic.GetRandomNotPresent(context.Parameters[0].AsInt(), _list_);
					
					return context.TryAdd_Base(_list_.New());
				}
				case "Monster_DistancePercentage":
				{
					// Returns 0 when no monsters are alive. Otherwise the index is clamped into
					// range; for example, with 3 alive, index 7 becomes 2 and index -1 becomes 0.
					// The result is MoveDistance divided by PathLength.
					if (MonsterLogic.AliveMonsters.IsNullOrEmpty()) return context.TryAdd_Base(0);
					
					var index = context.Parameters[0].AsInt();
					
					index = index.Clamp(0, MonsterLogic.AliveMonsters.Count - 1);
					
					var monster = MonsterLogic.AliveMonsters[index];

					var per = monster.Graphic.MoveDistance / monster.Graphic.PathLength;
					
					return context.TryAdd_Base(per);
				}
				case "Monster_DistancePercentageId":
				{
					var monster = context.Parameters[0].GetEntity<Monster>();
					
					// A missing or dead monster gives 0 rather than a ratio.
					if (monster?.IsDead ?? true) return context.TryAdd_Base(0);
					
					var per = monster.Graphic.MoveDistance / monster.Graphic.PathLength;
					
					return context.TryAdd_Base(per);
				}
				case "Plugin_OwnNumber":
				{
					return context.TryAdd_Base(SystemPluginLogic.OwnPluginNumber);
				}
				case "Rank_TurretDPS":
				{
					var turret = context.Parameters[0].GetEntity<Turret>();
					
					return context.TryAdd_Base(StageBattleLogic.Turret_GetDPSRank(turret));
				}
				case "Statistic_Wave_TurretLotteryNumber":
				{
					return context.TryAdd_Base(Statistic_GetWave("Battle_Sum_TurretLotteryNumber"));
				}
				case "Statistic_Wave_TurretLottery_MoneyRefreshTimes":
				{
					return context.TryAdd_Base(Statistic_GetWave("Battle_Sum_TurretLottery_MoneyRefreshTimes"));
				}
				case "Statistic_Level_TurretLotteryNumber":
				{
					return context.TryAdd_Base(Statistic_GetLevel("Battle_Sum_TurretLotteryNumber"));
				}
				case "Statistic_Level_TurretLottery_MoneyRefreshTimes":
				{
					return context.TryAdd_Base(Statistic_GetLevel("Battle_Sum_TurretLottery_MoneyRefreshTimes"));
				}
				case "Statistic_Level_PassedWaveNumberBoss":
				{
					return context.TryAdd_Base(Statistic_GetLevel("Battle_Sum_PassedWaveNumber_Boss"));
				}
				case "DamageContext_CanKillTarget":
				{
					return context.TryAdd_Base(DamageContext.CanKillTarget());
				}
				case "Path_IsExist":
				{
					var type = context.Parameters[0].AsEnum<PathTypes>();
					
					return context.TryAdd_Base(PathLogic.IsExistPath(type));
				}
				case "Path_Length":
				{
					var type = context.Parameters[0].AsEnum<PathTypes>();
					
					return context.TryAdd_Base(PathLogic.GetPathLength(type));
				}
				case "Path_PassableDirections_ByMonsterPosition":
				{
					var monster = context.Parameters[0].GetEntity<Monster>();

					return context.TryAdd_Base(PathLogic.GroundConnectCount2D(monster.GetCoord()));
				}
				case "Shop_GetShopItemBySetting":
				{
					var setting = SettingCenter.GetSetting<ShopItemSetting>(context.Parameters[0].AsString());
					
					// Reads Id straight from the shop item found for the named setting.
					return context.TryAdd_Base(ShopLogic.ShopItem_GetBySetting(setting).Id);
				}
				case "Difficulty_IsNormal":
				{
					return context.TryAdd_Base(Difficulty_Type == DifficultyTypes.Normal);
				}
				case "Difficulty_IsHidden":
				{
					return context.TryAdd_Base(Difficulty_Type == DifficultyTypes.Hidden);
				}
				case "Wave_BaseWaveNumber":
				{
					return context.TryAdd_Base(StageBattleLogic.BaseWaveNumber);
				}
				case "Wave_EndlessWaveNumber":
				{
					return context.TryAdd_Base(StageBattleLogic.EndlessWaveNumber);
				}
				case "Wave_Current_IsBossWave":
				{
					return context.TryAdd_Base(StageBattleLogic.CurrentWaveSetting.GetMonsterType() == MonsterTypes.Boss);
				}
				case "Wave_Current_IsWin":
				{
					var result = StageBattleLogic.Wave_GetCurrentWaveResult();

					// A null current-wave result counts as not won.
					return context.TryAdd_Base(result?.isWin == true);
				}
				case "Difficulty_Type":
				{
					return context.TryAdd_Base(DifficultyCurrent.Setting.Type);
				}
				case "Difficulty_Level":
				{
					return context.TryAdd_Base(DifficultyCurrent.Setting.Level);
				}
				case "Difficulty_LevelFull":
				{
					return context.TryAdd_Base(Game.Difficulty_GetCurrentFullLevel());
				}
				case "EquipmentSetting_PermanentLayer":
				{
					// The storage key combines the equipment name with "PermanentLayer". A key
					// with no stored value yields Data.Zero.
					var key = EquipmentSetting.GetGameStorageKey(context.Parameters[0].AsString(), "PermanentLayer");

					return context.TryAdd_Base(Game.Data.Storage_GetOrDefault(key, Utility.DataStruct.Data.Zero));
				}
			}
			
			// Keys with no case here are answered by the base class.
			return base.OnQuery(context);
		}
	}
}
