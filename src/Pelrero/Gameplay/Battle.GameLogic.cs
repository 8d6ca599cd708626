/*
 * Part of the battle's construct logic: it swaps a construct for another one in place on the map
 * or in the inventory, looks up turrets by area, and crafts a new construct from ingredient
 * constructs. Crafting takes the ingredients off the map or out of the inventory, moves their
 * equipment and mods onto the result, and only then despawns them. It also keeps a per-setting
 * cache of example constructs and checks cells for continuous placement, where each new item must
 * sit next to the last fixed one. The file ends with the save-data validity check and the battle
 * state that is reset and reseeded at the start of a game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using FairyGUI;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GridSystem;
using Utility.Mathematics;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.Gameplay;
using Pelrero.PerformSystem;
using Pelrero.TurretSystem;
using Random = Utility.Random;

namespace Pelrero.Gameplay
{
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        public partial class C_ConstructLogic : BaseComponent
        {
            // 替换建筑
            public Construct ReplaceConstruct(Construct construct, Construct targetConstruct, bool playEffects = true)
            {
                // 如果是建造状态, 尝试替换
                if (construct.State == ConstructStates.Grid)
                {
                    // Membership, coord and rotation are read before removal, so the new construct
                    // takes the old one's exact cell and orientation and keeps its newly-added
                    // status when PlaceConstruct is called.
                    bool isNewAdded = NewAddedSet.Contains(construct);
                    var coord = construct.Coord;
                    var rotate = construct.Rotate;

                    // 移除建筑
                    Map_RemoveConstruct(construct, false, false);

                    // 放入新建筑
                    targetConstruct.Coord = coord;
                    targetConstruct.Rotate = rotate;
                    PlaceConstruct(targetConstruct, false, isNewAdded, false);

                    // 播放升级效果
                    if (playEffects)
                    {
                        // Turrets get a single "OnUpgrade" performer event, while other constructs
                        // notify each of their items one by one.
                        if (targetConstruct.Setting.IsTurret)
                        {
                            targetConstruct?.Turret?.Performer?.InvokeEvent("OnUpgrade");
                        }
                        else
                        {
                            foreach (var item in targetConstruct.Items)
                            {
                                item.OnPlayerUpgradeConstruct();
                            }
                        }
                    }
                }
                // 如果是库存状态, 替换数据
                else if (construct.State == ConstructStates.Inventory)
                {
                    // In the inventory only the entry is swapped, and no effects play. In any
                    // other state nothing is swapped, but the old construct is still despawned
                    // below.
                    Inventory.Remove(construct);
                    Inventory.Add(targetConstruct);
                }

                // Runs in every branch, so the passed-in construct must not be used after this
                // call; callers continue with the returned target.
                DespawnConstruct(construct);

                return targetConstruct;
            }

            public Construct ReplaceConstruct(Construct construct, ConstructSetting targetSetting, bool playEffects = true)
            {
                // Builds the target from a setting and then follows the same replace path, so the
                // new construct exists before the old one is removed.
                var targetConstruct = CreateConstruct(targetSetting);
                return ReplaceConstruct(construct, targetConstruct, playEffects);
            }

            public Map Map { get; } = new Map();

            public MapBuilder MapBuilder { get; } = new MapBuilder();

            /// <summary>
            /// Holds constructs flagged as newly added. ReplaceConstruct reads it so that a
            /// replacement inherits the flag of the construct it replaces.
            /// </summary>
            public HashSet<Construct> NewAddedSet { get; } = new HashSet<Construct>();

            [ResetAttribute]
            public ConstructInventory Inventory { get; set; } = new ConstructInventory();

            /// <summary>
            /// Scans a cube of side 2r+1 around the coord, clamped to 0..MapSize on each axis with
            /// both ends included. For example, coord (1,1,0) with r=2 scans x and y from 0 to 3
            /// and z from 0 to 2, if the map is large enough. The set buffer keeps a turret that
            /// fills several cells from being added more than once.
            /// </summary>
            public void Turret_AroundCoord(CubicGridCoord coord, int r, IList<Turret> list)
            {
                var size = MapSize;
                using var buffer = Buffers.SpawnSet<Turret>();
                for (int z = Math.Max(0, coord.z - r); z <= Math.Min(coord.z + r, size.z); z++)
                    for (int y = Math.Max(0, coord.y - r); y <= Math.Min(coord.y + r, size.y); y++)
                        for (int x = Math.Max(0, coord.x - r); x <= Math.Min(coord.x + r, size.x); x++)
                        {
                            buffer.AddIfNotNull(Map.GetBuilding((x, y, z))?.Turret);
                        }
                list.AddRangeOrNull(buffer);
            }

            /// <summary>
            /// Same scan as the overload above, but with a separate half-extent per axis, so the
            /// box is (2dx+1)×(2dy+1)×(2dz+1) before clamping.
            /// </summary>
            public void Turret_AroundCoord(CubicGridCoord coord, int dx, int dy, int dz, IList<Turret> list)
            {
                var size = MapSize;
                using var buffer = Buffers.SpawnSet<Turret>();
                for (int z = Math.Max(0, coord.z - dz); z <= Math.Min(coord.z + dz, size.z); z++)
                    for (int y = Math.Max(0, coord.y - dy); y <= Math.Min(coord.y + dy, size.y); y++)
                        for (int x = Math.Max(0, coord.x - dx); x <= Math.Min(coord.x + dx, size.x); x++)
                        {
                            buffer.AddIfNotNull(Map.GetBuilding((x, y, z))?.Turret);
                        }
                list.AddRangeOrNull(buffer);
            }

            // 尝试退还手牌库内所有装备
            public void Turret_TryMoveAllEquipmentToInventory(Turret turret)
            {
                // A null turret is a no-op, so callers can pass a construct's Turret without
                // checking it first.
                if (turret == null) return;

                // 迭代器中更改集合会导致异常
                using var items = Buffers.SpawnList<Equipment>(turret.Equipments);
                foreach (var equipment in items)
                {
                    Battle.Equipment_TryMoveFromTurretToInventory(equipment);
                }
            }

            // 筛选建筑
            public void Turret_CollectInRange(TurretSystem.Range range, IList<Turret> result)
            {
                // Checks every turret construct against the range and appends its Turret without
                // clearing result, so the caller owns clearing it and avoiding repeats.
                foreach (var construct in Constructs.Turrets)
                {
                    if (construct.InRange(range))
                        result.Add(construct.Turret);
                }
            }

            // 筛选建筑
            // 通过map直接获取用范围扫会更高效
            public void CollectTurretInRange(IRange3D range, ISet<Turret> result)
            {
                // A turret covering several coords in the range is added only once, because result
                // is a set.
                foreach (var coord in range)
                {
                    result.AddIfNotNull(Map.GetTurret(coord));
                }
            }

            /// <summary>
            /// Unlike CollectTurretInRange, this counts cells and not turrets: a turret filling
            /// three cells in the range adds 3.
            /// </summary>
            public int CountTurretCellNumberInRange(IRange3D range)
            {
                int count = 0;
                foreach (var coord in range)
                {
                    if (Map.GetTurret(coord) != null) count++;
                }
                return count;
            }

            public int GetRoadNumberInRange(IRange3D range)
            {
                // Counts only the coords in the range that the map marks as road cells.
                return CollectionHelper.CountIf(range, (coord) => Map.IsRoadCell(coord));
            }

            /// <summary>
            /// Caches one example construct per setting. It is filled on demand by
            /// GetConstructExampleBySetting and cleared on reset.
            /// </summary>
            [ResetAttribute]
            public Dictionary<ConstructSetting, Construct> m_constructExampleDict = new Dictionary<ConstructSetting, Construct>();

            public Construct Craft_RawCraft(
                RecipeSetting recipeSetting,
                IReadOnlyList<Construct> tempConstructs)
            {
                // Crafting is refused during battle, and the caller gets null with no change to
                // any ingredient.
                if (Battle.StageBattleLogic.inBattle) return null;

                // The ingredients are copied into a local list so the loops below work on a fixed
                // set. Each ingredient must have a Turret, because every loop uses
                // construct.Turret without a null check.
                List<Construct> constructs = new List<Construct>();
                constructs.AddRange(tempConstructs);

                foreach (Construct construct in constructs)
                {
                    // Each ingredient is first taken off the map or out of the inventory and has
                    // its equipment returned, so it holds no cell and no equipment when the craft
                    // events fire.
                    if (construct.State == ConstructStates.Inventory)
                        Inventory.Remove(construct);
                    else
                        Map_RemoveConstruct(construct, false, true);

                    Turret turret = construct.Turret;
                    Battle.Equipment_RemoveAllFromTurretToInventory(turret);
                }

                foreach (Construct construct in constructs)
                {
                    // Every ingredient gets its begin event only after all of them have been
                    // removed, and before the target exists.
                    construct.Turret.LocalEvent("Ingredient_OnCraft_Begin").Execute();
                }

                // The result goes straight into the inventory, not onto the map, whatever the
                // ingredients' state was.
                var targetConstruct = InventoryAdd(recipeSetting.TargetSetting);

                Battle.LocalEvent("OnEquipment_Craft").Execute();



                if (targetConstruct.Setting.Key == "turret_F1")
                {
                    // The acid layer count is the sum over the ingredients of attack×0.2 + acid
                    // damage. For example, ingredients with (attack 50, acid 3) and (attack 20,
                    // acid 0) give 13 + 4 = 17 layers.
                    double layer_mul = 0.2;
                    double layer = 0.0;
                    foreach (Construct construct in constructs)
                    {
                        Turret turret = construct.Turret;
                        double attack = turret.LocalQuery("Attack", "Base").ExecuteAsDouble();
                        double acidDamage = turret.LocalQuery("AcidDamage", "Base").ExecuteAsDouble();
                        layer = layer + (attack * layer_mul + acidDamage);
                    }
                    Debug.Log($"F塔酸液层数: {layer:0}");
                    // The layer count becomes the value of a "turret_F_buff" status with infinite
                    // lifetime on the new turret.
                    targetConstruct.Turret.StatusGroup.Add("turret_F_buff", targetConstruct.Turret.Id, GameConstants.InfinityLifetime, layer, 0, 0, 0, 0);
                }

                if (targetConstruct.Setting.Key == "turret_X")
                {
                    // The repeat length depends on the sum of the ingredients' turret levels. For
                    // example, levels 2 and 3 sum to 5, which is prime.
                    int sum = constructs.Sum(c => c.Setting.TurretSetting.Level);

                    if (sum.IsPrime())
                    {
                        // For a prime sum, the length is one more than the index GetPrimeIndex
                        // returns, capped at 50. An index of 3 gives 4 items.
                        int length = Math.Min(sum.GetPrimeIndex() + 1, 50); // 质数总数50
                        targetConstruct.Data.repeatItemLengthMax = length; // 质数总数50
                        // The repeat items are laid out along x at local coords (0,0,0), (1,0,0)
                        // and so on, all with identity rotation.
                        for (int i = 0; i < length; i++)
                        {
                            int x = i;
                            targetConstruct.Items.AddNew(targetConstruct.Setting.RepeatItemSetting, (x, 0, 0), Rotation4.Identity);
                        }

                        // The Unity object is rebuilt to show the new items and then hidden.
                        targetConstruct.UObj_Update();
                        targetConstruct.UObj_SetActive(false);
                    }
                    else
                    {
                        // For a non-prime sum no repeat items are added, and the maximum length is
                        // set to 1.
                        targetConstruct.Data.repeatItemLengthMax = 1;
                        Debug.LogWarning("合成素材等级之和不是质数");
                    }
                }

                // 转移升级
                foreach (Construct construct in constructs)
                {
                    Turret turret = construct.Turret;
                    // Works on a pooled copy because Mod_Remove changes turret.Mods during the
                    // loop. Each mod is removed from its ingredient before it is added to the
                    // target.
                    using var buffer = Buffers.SpawnList<TurretMod>(turret.Mods);
                    foreach (var mod in buffer)
                    {
                        turret.Mod_Remove(mod);
                        targetConstruct.Turret.Mod_Add(mod);
                    }
                }

                // 移除原材料
                foreach (Construct construct in constructs)
                {
                    // Ingredients are despawned last, after their mods have moved, so nothing on
                    // the target still points at live ingredient data.
                    DespawnConstruct(construct);
                }

                return targetConstruct;
            }

            public Construct GetConstructExampleBySetting(ConstructSetting setting)
            {
                // A null setting returns null and adds no cache entry.
                if (setting == null) return null;

                if (m_constructExampleDict.TryGetValue(setting, out var construct))
                {
                    return construct;
                }
                // On a cache miss a fresh construct is spawned, marked as an example and cached.
                // Later calls with the same setting return this same instance until reset.
                construct = Construct.Spawn(setting);
                construct.OnSetAsExample();
                m_constructExampleDict.Add(setting, construct);
                if (setting.IsTurret)
                {
                    // Turret examples get a full magazine, and only when they are first created.
                    construct.Turret.Bullet_FillMagazine(construct.Turret.MagazineSize);
                }
                return construct;
            }

            [ResetAttribute]
            HashSet<SquareGridCoord> m_updatedTileSet = new HashSet<SquareGridCoord>();

            public void CollectConstructAtCoord(CubicGridCoord coord, ISet<Construct> result)
            {
                // Adds the building at the coord only when one exists.
                result.AddIfNotNull(Map.GetBuilding(coord));
            }

            public bool ContinuousConstructPlace_IsValidNewItemPosition(
                Construct construct,
                ConstructItem lastFixedItem,
                ConstructItem newItem)
            {
                // With no fixed item yet, only CanPlaceItem decides. Otherwise the new item must
                // be on the same z level and exactly one Manhattan step from the last fixed item.
                if (lastFixedItem != null)
                {
                    // 检测高度
                    if (newItem.WorldCoord.z != lastFixedItem.WorldCoord.z) return false;

                    // 检测距离
                    if ((newItem.WorldCoord - lastFixedItem.WorldCoord).ManhattanLength != 1) return false;
                }

                return CanPlaceItem(newItem);
            }

            public bool ContinuousConstructPlace_SetNearestNewItemPositionToMouseCoord(
                Construct construct,
                ConstructItem lastFixedItem,
                ConstructItem newItem,
                CubicGridCoord mouseCoord)
            {
                // lastFixedItem must not be null here, because its WorldCoord is read straight
                // away.
                CubicGridCoord lastFixedItemCoord = lastFixedItem.WorldCoord;
                using var neighbors = Buffers.SpawnList<CubicGridCoord>(CubicGridCoord.Neighbors4XY);
                // Neighbour offsets are sorted by descending length of (mouse − last + n), which
                // puts the neighbour pointing toward the mouse first. With the mouse three cells
                // along +x from the last item, +x gives length 4 and −x gives 2, so +x is tried
                // before −x.
                neighbors.Sort((l, r) =>
                {
                    float lengthL = (mouseCoord - lastFixedItemCoord + l).Length;
                    float lengthR = (mouseCoord - lastFixedItemCoord + r).Length;
                    return -lengthL.CompareTo(lengthR);
                });

                CubicGridCoord srcLocalCoord = newItem.LocalCoord;

                foreach (var neighbor in neighbors)
                {
                    CubicGridCoord targetCoord = lastFixedItemCoord + neighbor;

                    // Skips cells already taken by another item of the same construct.
                    if (construct.Items.Any(item => item != newItem && item.WorldCoord == targetCoord)) continue;

                    CubicGridCoord newLocalCoord = targetCoord - construct.Coord;
                    // The item is moved before validation because CanPlaceItem checks its current
                    // position. If the check fails, the next neighbour overwrites this move.
                    newItem.SetLocalCoord(newLocalCoord);

                    if (!ContinuousConstructPlace_IsValidNewItemPosition(construct, lastFixedItem, newItem)) continue;

                    // On success the item stays at the tried neighbour cell.
                    return true;
                }
                // If no neighbour works, the item's original local coord is restored and false is
                // returned.
                newItem.SetLocalCoord(srcLocalCoord);
                return false;
            }

            // 绕 Z 轴旋转 n 次, 每次 90°
            internal static Vector3Int RotateVector(Vector3Int v, int n)
            {
                // Each step maps (x, y, z) to (y, −x, z) and counts n down to zero. For example,
                // (1,0,0) becomes (0,−1,0) after one step and (−1,0,0) after two.
                if (n == 0) return v;
                return RotateVector(new Vector3Int(v.y, -v.x, v.z), n - 1);
            }

            void UpdateConstructTiles(Construct construct)
            {
                // Refreshes the tile under each item by its x and y only, so items stacked in z
                // refresh the same tile more than once.
                foreach (var item in construct.Items)
                {
                    CubicGridCoord coord = item.WorldCoord;
                    Battle.ConstructLogic.OnUpdateTile(coord.x, coord.y);
                }
            }
        }
        #region 游戏存储
        public partial class BattleSaveData : BaseSaveData<Battle>
        {
            public string settingKey;
            public Pelrero.Gameplay.Battle.LogicData data;
            public C_TurretLottery.SaveData turretLotteryData;
            public Map.SaveData mapData;
            public Pelrero.Gameplay.Battle.C_EquipmentLogic.SaveData equipmentLogicSaveData;
            public Pelrero.Gameplay.Battle.C_RecipeLogic.SaveData recipeLogicSaveData;
            public int nextIndex;
            public Inventory<EquipmentSetting, Equipment>.InventorySaveData equipmentInventorySaveData;
            public Inventory<string, Construct>.InventorySaveData constructInventorySaveData;
            public Pelrero.Gameplay.Battle.C_SystemPluginLogic.BattlePluginData.SaveData pluginSaveData;
            public float cameraDistance;
            public Vector3 focusPosition;
            public Vector3 position;
            public Quaternion rotation;

            public override bool IsValid()
            {
                bool isValid = true;
                // Each check is combined with &= rather than &&, so every part is still evaluated
                // after one of them has failed.
                isValid &= settingKey != string.Empty && data != null;

                isValid &= turretLotteryData.IsValid();
                isValid &= mapData.IsValid();
                isValid &= equipmentLogicSaveData.IsValid();
                isValid &= recipeLogicSaveData.IsValid();
                isValid &= equipmentInventorySaveData.IsValid();
                isValid &= constructInventorySaveData.IsValid();
                isValid &= pluginSaveData.IsValid();

                // Every plugin, effect, status, shop item, old equipment and level effect entry
                // must also be valid for the save to be accepted.
                foreach (var systemPlugin in systemPlugins)
                {
                    isValid &= systemPlugin.IsValid();
                }

                foreach (var effect in activeEffects)
                {
                    isValid &= effect.IsValid();
                }

                foreach (var statusSaveData in statusSaveDatas)
                {
                    isValid &= statusSaveData.IsValid();
                }

                foreach (var shopItemSaveData in shopItemSaveDatas)
                {
                    isValid &= shopItemSaveData.IsValid();
                }

                foreach (var equipmentSaveData in oldEquipmentSaveDatas)
                {
                    isValid &= equipmentSaveData.IsValid();
                }

                foreach (var effect in levelEffectSaveDatas)
                {
                    isValid &= effect.IsValid();
                }

                return isValid;
            }
        }
        #endregion

        /// <summary>
        /// 游戏数据, 会与游戏一起保存和重设
        /// </summary>
        public class LogicData : IReset
        {
            public void Reset()
            {
                // Resets the fields marked with ResetAttribute first, then reseeds lotteryRandom,
                // which carries no such attribute and so is kept between resets.
                ResetUtility.Reset(this);

                // The seed is the game time in seconds with the fraction cut off, so 12.7 gives
                // 12.
                lotteryRandom.Seed = (int)Time.time;
            }

            [ResetAttribute]
            public bool isWin;
            [ResetAttribute]
            public double money;
            [ResetAttribute]
            public int coreImmuneTimes;
            [ResetAttribute]
            public int supplyLevel;
            [ResetAttribute]
            public int turretLotteryNumber;

            [ResetAttribute]
            public int finishedWaveNumber;
            [ResetAttribute]
            public int coreHpCurrent;
            [ResetAttribute]
            public int lootLevelCurrent;
            [ResetAttribute]
            public int waveSelectedPlugin;
            [ResetAttribute]
            public LevelSetting levelSetting;
            [ResetAttribute]
            public int baseWaveIndex;
            [ResetAttribute]
            public int endlessWaveIndex;
            [ResetAttribute]
            public int waveIndex;
            [ResetAttribute]
            public C_StageBattleLogic.WaveResult currentWaveResult;

            [ResetAttribute]
            public bool waveInEndless;

            public Random.SystemRandom lotteryRandom = new Random.SystemRandom();
            [ResetAttribute]
            public Dictionary<string, double> levelStatisticDict = new Dictionary<string, double>();
            [ResetAttribute]
            public Dictionary<string, double> waveStatisticDict = new Dictionary<string, double>();

            /// <summary>
            /// These three attributes carry the same values as their initializers, 1.0 and 1, so a
            /// reset leaves the factors at their starting values.
            /// </summary>
            [ResetAttribute((object)1.0)]
            public double varCoinGoldenEagleFactor = 1.0;
            [ResetAttribute((object)1)]
            public int lootLevelGainBase = 1;
            [ResetAttribute((object)1)]
            public int lootLevelGainIncrease = 1;

            [ResetAttribute]
            public List<EquipmentSetting> equipmentSettings = new List<EquipmentSetting>();
            [ResetAttribute]
            public List<RecipeSetting> recipeSettings = new List<RecipeSetting>();
            [ResetAttribute]
            public List<Guid> equipmentFragmentIds = new List<Guid>();
            [ResetAttribute]
            public List<Guid> pluginFragmentIds = new List<Guid>();

            [ResetAttribute]
            public List<C_StageBattleLogic.WaveData> baseWaves = new List<C_StageBattleLogic.WaveData>();
            [ResetAttribute]
            public List<C_StageBattleLogic.WaveData> endlessWaves = new List<C_StageBattleLogic.WaveData>();
            [ResetAttribute]
            public List<C_StageBattleLogic.WaveData> bossWaves = new List<C_StageBattleLogic.WaveData>();
            [ResetAttribute]
            public List<C_StageBattleLogic.WaveData> waves = new List<C_StageBattleLogic.WaveData>();

            [ResetAttribute]
            public HashSet<string> oldConstructs = new HashSet<string>();
        }
    }
}
