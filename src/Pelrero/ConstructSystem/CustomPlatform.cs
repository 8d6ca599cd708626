/*
 * Manages player-built custom platforms. Each instance ties a plan index and a slot index to a
 * composed ConstructSetting and a grid offset, and persists them through CustomPlatformSaveData.
 * Static members validate the material constructs currently in the battle (connectivity, overlap,
 * support, score and count limits) before merging them into a new composed setting registered with
 * Main.Game. Init must run first, because every score, weight, count and filter lookup reads the
 * static material dictionary it builds. Score and count limits come from the static current plan
 * and slot set by SetCurrentCustomPlatformIndex, which also rebuilds the battle material
 * inventory.
 */
using System.Linq;
using Pelrero.Gameplay;
using UnityEngine;
using System.Collections.Generic;
using static Utility.Buffers;
using Utility;
using Utility.GameSystem.SaveSystem;
using Utility.GridSystem;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
	public class CustomPlatform : ISavable
	{
		/// <summary>
		/// 默认平台存档异常类型
		/// </summary>
		public enum SaveErrorTypes
		{
			/// <summary>
			/// None means validation passed. Error marks a missing slot setting or a construct key
			/// absent from the material table. Null marks an empty construct list.
			/// </summary>
			None,
			Error,
			Null,

			// 被系统判为异常的类型
			Connect,
			Float,
			Overlap,

			// 被系统判为超出平台限制且需获取松散素材控制的类型
			SlotScore,
			PlanScore,
			SlotCount,
			PlanCount,
		}

		/// <summary>
		/// Stores only the setting key, the two indices and the offset, so the composed setting is
		/// resolved again by key on load.
		/// </summary>
		public class CustomPlatformSaveData : BaseSaveData<CustomPlatform>
		{
			public string settingKey;
			public int planIndex, slotIndex;
			public CubicGridCoord offset;

			public override bool IsValid()
			{
				return this.settingKey != string.Empty;
			}

			protected override void OnLoadObj(LoadContext context)
			{
				// An already-assigned setting is kept; otherwise the setting is looked up by the
				// saved key. The slot setting is not rebuilt here.
				if (this.Obj.CustomConstructSetting == null)
				{
					this.Obj.CustomConstructSetting = Main.Game.CustomConstruct_Get(this.settingKey);
				}
				
				this.Obj.PlanIndex = this.planIndex;
				this.Obj.SlotIndex = this.slotIndex;
				this.Obj.Offset = this.offset;
			}

			protected override void OnSaveData(SaveContext context)
			{
				this.settingKey = this.Obj.CustomConstructSetting.Key;
				this.planIndex = this.Obj.PlanIndex;
				this.slotIndex = this.Obj.SlotIndex;
				this.offset = this.Obj.Offset;
			}
		}

		// 所有的素材建筑
		private static bool initialized = false;
		/// <summary>
		/// Maps a material construct's setting key to its material setting. Init fills it once, and
		/// every score, weight, count and battle filter lookup reads it.
		/// </summary>
		private static Dictionary<string, CustomPlatformMaterialSetting> materialSettingDict;

		public int PlanIndex { get; private set; }
		public int SlotIndex { get; private set; }
		public CubicGridCoord Offset { get; private set; }
		/// <summary>
		/// Null when the indices fall outside the general setting's plans or slots.
		/// </summary>
		public CustomPlatformSlotSetting CustomPlatformSlotSetting { get; private set; }
		/// <summary>
		/// Either the composed setting built from player constructs or the slot's default
		/// construct. It is removed from Main.Game when replaced.
		/// </summary>
		public ConstructSetting CustomConstructSetting { get; private set; }

		/// <summary>
		/// 建筑的总设计值
		/// </summary>
		public int Score => GetConstructsTotalScores(CustomConstructSetting);

		/// <summary>
		/// 存档类型
		/// </summary>
		public System.Type SaveDataType => typeof(CustomPlatformSaveData);

		/// <summary>
		/// 使用松散的建筑配置初始化
		/// </summary>
		public CustomPlatform(ConstructSetting customConstructSetting, int planIndex, int slotIndex)
		{
			// 移除旧的
			if (CustomConstructSetting != null)
			{
				Main.Game.CustomConstruct_Remove(CustomConstructSetting);
				CustomConstructSetting = null;
			}

			// 其他初始化
			CustomConstructSetting = customConstructSetting;
			PlanIndex = planIndex;
			SlotIndex = slotIndex;
			Offset = CubicGridCoord.Zero;
			CustomPlatformSlotSetting = GetCustomPlatformSetting(planIndex, slotIndex);
		}

		/// <summary>
		/// 通过平台Index初始化
		/// </summary>
		public CustomPlatform(int planIndex, int slotIndex)
		{
			// Leaves CustomConstructSetting null and Offset at its default value.
			PlanIndex = planIndex;
			SlotIndex = slotIndex;
			CustomPlatformSlotSetting = GetCustomPlatformSetting(planIndex, slotIndex);
		}
		
		/// <summary>
		/// 设置平台的Index
		/// </summary>
		public void SetCustomPlatformSlotSetting(int planIndex, int slotIndex)
		{
			// Only the indices and slot setting change; the current construct setting is kept.
			PlanIndex = planIndex;
			SlotIndex = slotIndex;

			CustomPlatformSlotSetting = GetCustomPlatformSetting(planIndex, slotIndex);
		}

		/// <summary>
		/// 设置平台的建筑信息
		/// </summary>
		/// <param name="constructs"></param>
		/// <param name="saveErrorType"></param>
		/// <returns></returns>
		public bool SetCustomConstructSetting(IEnumerable<Construct> constructs, out SaveErrorTypes saveErrorType)
		{
			// The input is buffered so it is enumerated once, and an empty buffer fails with Null
			// before any check.
			var constructsBuffer = SpawnList(constructs);
			if (constructsBuffer.IsNullOrEmpty())
			{
				saveErrorType = SaveErrorTypes.Null;
				return false;
			}
			// Connectivity runs first, so its error wins over any score or count error. The limit
			// check reads the static current plan and slot, which must be set beforehand, and its
			// result overwrites saveErrorType.
			if (
				CheckConnectivityAndFloat(constructsBuffer, out saveErrorType) &&
				CheckScoreAndCountLimit(constructsBuffer, out saveErrorType))
			{
				// 设计上可以不清除上一次的ConstructSetting信息
				if (CustomConstructSetting != null)
				{
					// The replaced setting is removed from Main.Game before the new one is built
					// and added, so it is not left registered.
					Main.Game.CustomConstruct_Remove(CustomConstructSetting);
					CustomConstructSetting = null;
				}
				// A fresh id from CustomConstruct_MoveToNextId names the merged setting built from
				// all buffered constructs.
				var constructSettingObject = Construct.SubConstructsToNewSettingObject(constructsBuffer, Main.Game.CustomConstruct_MoveToNextId());
				CustomConstructSetting = constructSettingObject.GetSetting();
				Main.Game.CustomConstruct_Add(CustomConstructSetting);
				
				// 重要计算: 记录平台的偏移量
				var minCoord = default(CubicGridCoord?);
				// Folds CubicGridCoord.Min over each construct's Coord, seeded with the first one,
				// to get the minimum corner of the placed constructs.
				foreach (var construct in constructsBuffer)
				{
					minCoord = minCoord.HasValue ? CubicGridCoord.Min(minCoord.Value, construct.Coord) : construct.Coord;
				}
				Offset = minCoord ?? CubicGridCoord.Zero;
				return true;
			}
			// On failure the previous CustomConstructSetting stays, but Offset is reset to zero.
			Offset = CubicGridCoord.Zero;
			return false;
		}

		/// <summary>
		/// 设置为(当前平台)的默认建筑信息
		/// </summary>
		public void SetDefaultCustomConstructSetting()
		{
			// 设计上可以不清除上一次的ConstructSetting信息
			if (CustomConstructSetting != null)
			{
				Main.Game.CustomConstruct_Remove(CustomConstructSetting);
				CustomConstructSetting = null;
			}
			// Requires CustomPlatformSlotSetting to be set, since the default construct is read
			// from it.
			Offset = CubicGridCoord.Zero;
			CustomConstructSetting = CustomPlatformSlotSetting.DefaultConstruct;
		}

		/// <summary>
		/// 是否覆盖了权重值
		/// </summary>
		public bool IsOverrideWeight()
		{
			// True as soon as any sub-construct's material has the override flag; a missing or
			// non-composed setting gives false.
			var constructSetting = CustomConstructSetting;
			if (constructSetting == null || !constructSetting.IsComposed)
			{
				return false;
			}
			
			foreach (var subSetting in CustomConstructSetting.SubConstructSettings)
			{
				if (materialSettingDict.TryGetValue(subSetting.Key, out var setting) &&
					setting.IsOverrideBattleWeight)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// 获取权重
		/// </summary>
		public int GetWeight()
		{
			// Adds each material sub-construct's BattleWeight to Score plus 5. For example, Score
			// 3 with two subs of BattleWeight 2 gives 3 + 5 + 4 = 12. A missing or non-composed
			// setting has Score 0, so it returns 5.
			int weight = Score + 5;
			var constructSetting = CustomConstructSetting;
			if (constructSetting == null || !constructSetting.IsComposed)
			{
				return weight;
			}
			
			foreach (var subSetting in CustomConstructSetting.SubConstructSettings)
			{
				if (materialSettingDict.TryGetValue(subSetting.Key, out var setting))
				{
					weight += setting.BattleWeight;
				}
			}
			return weight;
		}

		/// <summary>
		/// 获取覆盖权重
		/// </summary>
		public float GetOverrideWeight()
		{
			// Returns the OverrideBattleWeight of the first sub-construct, in SubConstructSettings
			// order, whose material enables the override. -1 signals no override.
			var constructSetting = CustomConstructSetting;
			if (constructSetting == null || !constructSetting.IsComposed)
			{
				return -1;
			}
			
			foreach (var subSetting in CustomConstructSetting.SubConstructSettings)
			{
				if (materialSettingDict.TryGetValue(subSetting.Key, out var setting) &&
					setting.IsOverrideBattleWeight)
				{
					return setting.OverrideBattleWeight;
				}
			}
			return -1;
		}

		#region 静态方法
		public static Game Game => Main.Game;
		public static Battle Battle => Main.Battle;
		public static CustomPlatformGeneralSetting GeneralSetting => CustomPlatformGeneralSetting.Inst;
		/// <summary>
		/// The plan and slot used by CheckScoreAndCountLimit,
		/// RefreshCustomPlatformMaterialInventory and TrySaveCurrentCustomPlatform.
		/// </summary>
		public static int CurrentPlanIndex { get; private set; }
		public static int CurrentSlotIndex { get; private set; }

		/// <summary>
		/// 初始化
		/// </summary>
		public static void Init()
		{
			// Runs once, so later calls do nothing. Dictionary.Add throws if two material settings
			// share a construct key.
			if (!initialized)
			{
				initialized = true;

				// 记录所有的素材物体建筑
				materialSettingDict = new Dictionary<string, CustomPlatformMaterialSetting>();
				var materialSettings = SettingCenter.GetSettings<CustomPlatformMaterialSetting>();
				foreach (var setting in materialSettings)
				{
					materialSettingDict.Add(setting.ConstructSetting.Key, setting);
				}
			}
		}

		/// <summary>
		/// 获取当前战场上的全部 Construct
		/// </summary>
		public static IEnumerable<Construct> GetConstructsFromBattle()
		{
			// Yields nothing when there is no battle or construct logic. Otherwise it lazily
			// yields only constructs whose key is in the material table, so Init must have run
			// before enumeration.
			var composedConstructCollection = Main.Battle?.ConstructLogic?.Constructs;
			if (composedConstructCollection != null)
			{
				foreach (var construct in composedConstructCollection)
				{
					if (materialSettingDict.ContainsKey(construct.Setting.Key))
					{
						yield return construct;
					}
				}
			}
		}

		/// <summary>
		/// 创建建筑信息配置对象
		/// </summary>
		/// <returns></returns>
		public static ConstructSetting CreateSettingObject()
		{
			// Only connectivity, overlap and support are checked here, not score or count limits.
			// The new setting is registered with Game before it is returned, and null means empty
			// input or a failed check.
			var constructsBuffer = SpawnList(GetConstructsFromBattle());
			if (constructsBuffer.IsNullOrEmpty())
			{
				return null;
			}
			if (CheckConnectivityAndFloat(constructsBuffer, out var _))
			{
				var constructSettingObject = Construct.SubConstructsToNewSettingObject(constructsBuffer, Main.Game.CustomConstruct_MoveToNextId());
				Game.CustomConstruct_Add(constructSettingObject.GetSetting());
				return constructSettingObject.GetSetting();
			}
			return null;
		}

		/// <summary>
		/// 检查对象之间是否相连，地基上是否有悬空物体，合法返回true。
		/// 不包含地面(平台)上的 <see cref="Construct"/> 物体。
		/// </summary>
		public static bool CheckConnectivityAndFloat(IEnumerable<Construct> constructs, out SaveErrorTypes saveErrorType)
		{
			// Maps each occupied cell to whether the flood fill has reached it; the local Flood
			// function shares it.
			using var positionDict = SpawnDict<Vector3Int, bool>();
			// Recursively marks each unvisited occupied cell and spreads to its six face
			// neighbours. Cells absent from the dictionary stop the spread.
			void Flood(Vector3Int position)
			{
				if (positionDict.TryGetValue(position, out bool visited) && !visited)
				{
					positionDict[position] = true;
					Flood(position + Vector3Int.left);
					Flood(position + Vector3Int.right);
					Flood(position + Vector3Int.forward);
					Flood(position + Vector3Int.back);
					Flood(position + Vector3Int.up);
					Flood(position + Vector3Int.down);
				}
			}
			{
				// Records which construct owns each cell, so the support check can tell a
				// construct's own cells from another's.
				using var positionToConstructAndIndexDict = SpawnDict<Vector3Int, Construct>();
				// Cells per construct. Its keys are also the constructs the support check walks.
				using var ownerDict = SpawnDict<Construct, System.Collections.Generic.List<Vector3Int>>();
				// 创建位置集合
				foreach (var construct in constructs)
				{
					ownerDict.Add(construct, new System.Collections.Generic.List<Vector3Int>(construct.Items.Count));

					// 遍历Item，如果节点已经访问过则执行洪水填充
					foreach (var item in construct.Items)
					{
						// Each item's world coordinate becomes a Vector3Int key. A repeated cell
						// is accepted only for floor or platform items and otherwise fails with
						// Overlap.
						CubicGridCoord gridCoord = item.WorldCoord;
						var position = gridCoord.ToVector3Int();
						if (positionDict.ContainsKey(position))
						{
							// 如果重叠位置是地基或平台，则允许
							if (item.Setting.Key == GameConfigSingletonSetting.Inst.ConstructItemFloor.Key ||
								item.Setting.Key == GameConfigSingletonSetting.Inst.ConstructItemPlatform.Key)
							{
								// 设计上应该不需要判断其他
								ownerDict[construct].AddUnique(position);
							}
							else
							{
								saveErrorType = SaveErrorTypes.Overlap;
								return false;
							}
						}
						else if (positionToConstructAndIndexDict.ContainsKey(position))
						{
							// 不应该两个建筑物占据同一位置
							saveErrorType = SaveErrorTypes.Overlap;
							return false;
						}
						else
						{
							positionDict.Add(position, false);
							positionToConstructAndIndexDict.Add(position, construct);
							ownerDict[construct].AddUnique(position);
						}
					}
				}


				// 开始洪水填充
				{
					// The fill starts from the first recorded cell, and any cell left false
					// afterwards is unreachable, so the pieces are not one connected body. Callers
					// reject empty input first, because First needs at least one entry.
					Flood(positionDict.First().Key);

					// 检查是否所有目标已访问
					foreach (var visited in positionDict.Values)
					{
						if (!visited)
						{
							saveErrorType = SaveErrorTypes.Connect;
							return false;
						}
					}
				}
				
				// 地基上悬空物体检测
				foreach (var construct in ownerDict.Keys)
				{
					// A construct counts as supported when one of its items sits at z 0 or
					// directly above (z − 1) a cell owned by another construct. isValid stays true
					// only for an unsupported construct, which fails with Float.
					bool isValid = true;
					foreach (var item in construct.Items)
					{
						CubicGridCoord gridCoord = item.WorldCoord;
						var position = gridCoord.ToVector3Int();
						if (position.z == 0)
						{
							isValid = false;
							break;
						}
						var belowPosition = position + Vector3Int.back;
						if (positionToConstructAndIndexDict.ContainsKey(belowPosition) &&
						    positionToConstructAndIndexDict[belowPosition] != construct)
						{
							isValid = false;
							break;
						}
					}

					if (isValid)
					{
						saveErrorType = SaveErrorTypes.Float;
						return false;
					}
				}
			}

			saveErrorType = SaveErrorTypes.None;
			return true;
		}

		/// <summary>
		/// 检查建筑的分数和数量限制，合法返回true
		/// </summary>
		public static bool CheckScoreAndCountLimit(IEnumerable<Construct> constructs, out SaveErrorTypes saveErrorType)
		{
			// Buffered so the constructs are enumerated once across the score and count passes.
			using var constructsBuffer = SpawnList(constructs);

			// 自定义建筑之间的总分
			var constructsScore = GetConstructsTotalScores(constructsBuffer);
			// Example: with SlotScoreMax 10, eight materials of score 1 pass and eleven fail with
			// SlotScore. A null slot setting for the current indices fails with Error.
			var slotSetting = GeneralSetting.GetCustomPlatformSlotSetting(CurrentPlanIndex, CurrentSlotIndex);
			if (slotSetting != null)
			{
				if (constructsScore > slotSetting.SlotScoreMax)
				{
					saveErrorType = SaveErrorTypes.SlotScore;
					return false;
				}
			}
			else
			{
				saveErrorType = SaveErrorTypes.Error;
				return false;
			}
			
			// Counts constructs per setting key. A key not in the material table fails with Error,
			// and a count above SlotMaxCount fails with SlotCount, such as four of a material
			// whose SlotMaxCount is 3.
			using var constructCountDict = SpawnDict<string, int>();
			
			// 传入的建筑统计
			foreach (var constructSetting in constructsBuffer)
			{
				var key = constructSetting.Setting.Key;
				if (constructCountDict.ContainsKey(key))
				{
					++constructCountDict[key];
				}
				else
				{
					constructCountDict.Add(key, 1);
				}
			}

			// 单个平台的材料数量限制
			foreach (var constructCountKeyValue in constructCountDict)
			{
				if (materialSettingDict.TryGetValue(constructCountKeyValue.Key, out var materialSetting))
				{
					// 单素材数量检查
					if (materialSetting.SlotMaxCount < constructCountKeyValue.Value)
					{
						saveErrorType = SaveErrorTypes.SlotCount;
						return false;
					}
				}
				else
				{
					saveErrorType = SaveErrorTypes.Error;
					return false;
				}
			}

			// 平台总设计值
			using var altCustomPlatformsBuffer = SpawnList<CustomPlatform>();
			// Indexing the plan list directly is in range here, because out-of-range current
			// indices already returned Error at the slot check.
			var planSetting = GeneralSetting.CustomPlatformPlanSettingList[CurrentPlanIndex];
			var planMaxDesign = planSetting.PlanScoreMax;
			int slotsCount = planSetting.SlotsCount;
			{
				// 分数和数量符合设计需求，则获取类中该平台中的其他槽位的建筑
				for (int i = 0; i < slotsCount; ++i)
				{
					// Every other slot of the current plan contributes its stored platform from
					// Game; the slot being edited counts only the new constructs.
					if (i != CurrentSlotIndex)
					{
						altCustomPlatformsBuffer.Add(Game.GetCustomPlatform(CurrentPlanIndex, i));
					}
				}

				// 设计总分的检查
				var totalScore = constructsScore;
				foreach (var altCustomPlatform in altCustomPlatformsBuffer)
				{
					totalScore += altCustomPlatform.Score;
				}
				if (totalScore > planMaxDesign)
				{
					saveErrorType = SaveErrorTypes.PlanScore;
					return false;
				}

				// 统计其他建筑的材料数量
				foreach (var altCustomPlatform in altCustomPlatformsBuffer)
				{
					// Only keys already present from the new constructs are incremented, so plan
					// counts are checked only for materials the new layout uses.
					foreach (var subConstructSetting in altCustomPlatform.CustomConstructSetting.SubConstructSettings)
					{
						var key = subConstructSetting.Setting.Key;
						if (constructCountDict.ContainsKey(key))
						{
							++constructCountDict[key];
						}
					}
				}

				// 单个平台的材料数量限制
				foreach (var constructCountKeyValue in constructCountDict)
				{
					if (materialSettingDict.TryGetValue(constructCountKeyValue.Key, out var materialSetting))
					{
						// 单素材数量检查
						if (materialSetting.PlanMaxCount < constructCountKeyValue.Value)
						{
							saveErrorType = SaveErrorTypes.PlanCount;
							return false;
						}
					}
					else
					{
						saveErrorType = SaveErrorTypes.Error;
						return false;
					}
				}
			}
			saveErrorType = SaveErrorTypes.None;
			return true;
		}
		
		/// <summary>
		/// 获取构筑物设置列表的总分
		/// </summary>
		public static int GetConstructsTotalScores(IEnumerable<ConstructSetting> constructSettings)
		{
			// Keys missing from the material table add nothing and log an error; the Construct
			// overload below behaves the same.
			int score = 0;
			foreach (var constructsSetting in constructSettings)
			{
				if (materialSettingDict.TryGetValue(constructsSetting.Key, out var customPlatformMaterialSetting))
				{
					score += customPlatformMaterialSetting.MaterialScore;
				}
				else
				{
					Debug.LogError("非自定义平台素材的建筑：" + constructsSetting.Key);
				}
			}
			return score;
		}
		
		/// <summary>
		/// 获取构筑物列表的总分
		/// </summary>
		public static int GetConstructsTotalScores(IEnumerable<Construct> constructs)
		{
			int score = 0;
			foreach (var construct in constructs)
			{
				if (materialSettingDict.TryGetValue(construct.Setting.Key, out var customPlatformMaterialSetting))
				{
					score += customPlatformMaterialSetting.MaterialScore;
				}
				else
				{
					Debug.LogError("非自定义平台素材的建筑：" + construct.Setting.Key);
				}
			}
			return score;
		}

		/// <summary>
		/// 获取构筑物配置派生的总分
		/// </summary>
		public static int GetConstructsTotalScores(ConstructSetting constructSetting)
		{
			// A null or non-composed setting scores 0; otherwise the sum is taken over each
			// sub-construct's Setting.
			if (constructSetting?.IsComposed ?? false)
			{
				return GetConstructsTotalScores(constructSetting.SubConstructSettings.Select(item => item.Setting));
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 通过构筑物配置获取<see cref="CustomPlatformMaterialSetting"/>
		/// </summary>
		public static bool GetCustomPlatformMaterialSettingByConstructSetting(ConstructSetting constructSetting,
			out CustomPlatformMaterialSetting materialSetting)
		{
			// A plain lookup in the material table; it returns false when the construct is not a
			// material.
			return materialSettingDict.TryGetValue(constructSetting.Key, out materialSetting);
		}

		/// <summary>
		/// 获取平台的规格
		/// </summary>
		public static Vector3Int GetBattleBuildingModeMapSize(int planIndex, int slotIndex)
		{
			// Gives a zero size when the indices are out of range.
			return GetCustomPlatformSetting(planIndex, slotIndex)?.Size ?? Vector3Int.zero;
		}
		
		/// <summary>
		/// 获取平台的格子信息
		/// </summary>
		public static CustomPlatformSlotSetting GetCustomPlatformSetting(int planIndex, int slotIndex)
		{
			// Bounds-checks both indices against the general setting and returns null when either
			// is out of range, so callers must handle a null slot setting.
			if (planIndex < GeneralSetting.PlanCount && planIndex >= 0)
			{
				CustomPlatformPlanSetting planSetting = GeneralSetting.CustomPlatformPlanSettingList[planIndex];
				if (slotIndex < planSetting.SlotsCount && slotIndex >= 0)
				{
					return planSetting.CustomPlatformSlotSettingList[slotIndex];
				}
			}
			return null;
		}
		
		/// <summary>
		/// 设置当前的平台序号
		/// </summary>
		public static void SetCurrentCustomPlatformIndex(int planIndex, int slotIndex, bool refreshInventory = true)
		{
			// The refresh reads only CurrentPlanIndex, so setting the slot index after it does not
			// change the rebuilt inventory.
			CurrentPlanIndex = planIndex;
			if (refreshInventory)
			{
				RefreshCustomPlatformMaterialInventory();
			}
			CurrentSlotIndex = slotIndex;
		}

		/// <summary>
		/// 刷新库存素材
		/// </summary>
		public static void RefreshCustomPlatformMaterialInventory()
		{
			// Does nothing unless both Game and Battle exist.
			if (Game == null || Battle == null)
			{
				return;
			}
			// The pool is the fragment inventory plus every material in the default constructs of
			// all slots in the current plan. Then, for each composed platform of the plan,
			// RemoveFirst is called once per sub-construct with a matching key.
			var planIndex = CurrentPlanIndex;
			using var inventoryWillAddBuffer = SpawnList<CustomPlatformMaterialSetting>();
			// 库中拥有的素材
			foreach (var customPlatformFragment in Game.CustomPlatformFragmentInventory.Items)
			{
				inventoryWillAddBuffer.AddRange(customPlatformFragment.Items);
			}
				
			// 加入所有平台的默认建筑中的素材
			foreach (var customPlatformSlotSetting in GeneralSetting.CustomPlatformPlanSettingList[planIndex].CustomPlatformSlotSettingList)
			{
				foreach (var item in customPlatformSlotSetting.DefaultConstruct.SubConstructSettings)
				{
					if (materialSettingDict.TryGetValue(item.Setting.Key, out var customPlatformMaterialSetting))
					{
						inventoryWillAddBuffer.Add(customPlatformMaterialSetting);
					}
				}
			}
			
			// 移除所有已启用平台中，已启用的属于当前平台类型的建筑中的素材
			foreach (var customPlatform in Game.GetCustomPlatforms(planIndex))
			{
				if (customPlatform?.CustomConstructSetting?.IsComposed ?? false)
				{
					foreach (var subConstructSetting in customPlatform.CustomConstructSetting.SubConstructSettings)
					{
						inventoryWillAddBuffer.RemoveFirst(material => material.ConstructSetting.Key == subConstructSetting.Setting.Key);
					}
				}
			}
			
			// The battle inventory is cleared and refilled from the pool, so it reflects only the
			// current plan.
			Battle.ConstructLogic.InventoryClear();
			foreach (var material in inventoryWillAddBuffer)
			{
				Battle.ConstructLogic.InventoryAdd(material.ConstructSetting);
			}
		}

		/// <summary>
		/// 尝试保存当前选中的平台
		/// </summary>
		public static bool TrySaveCurrentCustomPlatform(out SaveErrorTypes saveErrorType)
		{
			// Passes the battle's material constructs and the current indices to
			// Main.Game.AddCustomPlatform, which reports the error type.
			return Main.Game.AddCustomPlatform(GetConstructsFromBattle(), CurrentPlanIndex, CurrentSlotIndex, out saveErrorType);
		}
		#endregion
	}
}
