/*
 * Checks and changes where buildings stand on the battle map, and runs the events that follow when
 * they are placed, rotated, removed or upgraded. Placement checks combine Map.BuildableTest with
 * the battle's own placement limits, and PlaceConstruct then registers a construct in state None
 * with the map, plays its place effects and tells its up, down and side neighbours about it.
 * TryRotate takes a construct off the map, moves its anchor to suit the new rotation, and puts it
 * back at the old rotation and coordinate if the new spot is blocked. Turret queries read both
 * Constructs (the map) and Inventory. An upgrade makes a new construct with CreateConstruct, moves
 * equipment and mods onto it and then calls ReplaceConstruct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility;
using Utility.GameSystem.StatusSystem;
using Utility.GridSystem;
using Utility.PoolSystem;
using Pelrero.ConstructSystem;
using Pelrero.PerformSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    ///     管理建筑的逻辑部分
    /// </summary>
    public partial class Battle
    {
        public partial class C_ConstructLogic : BaseComponent
        {
            /// <summary>
            /// 判断构建是否可以被放置
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public bool CanPlaceItem(ConstructItem item)
            {
                // Checks a single item with the map test alone: only an exact CanBuild counts, and
                // the battle's placement limits are not applied here.
                return Map.BuildableTest(item) == Map.BuildTestResults.CanBuild;
            }

            /// <summary>
            /// 测试建构是否可以建造,包含战斗设置的放置限制
            /// </summary>
            public Map.BuildTestResults BuildableTest(Construct construct)
            {
                // True as soon as any item has a Platform construct in the cell one step down
                // (NegZ); a construct with no items gives false.
                bool BottomContainsPlatform(Construct f)
                {
                    foreach (var item in f.Items)
                    {
                        var coord = item.WorldCoord + CubicGridCoord.NegZ;
                        var subC = Map.GetConstruct(coord);
                        if (subC != null && subC.Setting.ConstructType == ConstructTypes.Platform)
                            return true;
                    }
                    return false;
                }

                // When this battle limit is on, platforms may only stand on layer zero; this uses
                // the anchor Coord.z, not the z of each item.
                if (
                    construct.Setting.ConstructType == ConstructTypes.Platform
                    && Battle.PlaceLimit_Platform_Floor0
                    && construct.Coord.z != 0
                )
                {
                    return Map.BuildTestResults.DisableBySetting;
                }

                // When this battle limit is on, a turret needs a platform under at least one of
                // its items, not under all of them.
                if (
                    construct.Setting.ConstructType == ConstructTypes.Turret
                    && Battle.PlaceLimit_Turret_RequirePlatform
                    && (!BottomContainsPlatform(construct))
                )
                {
                    return Map.BuildTestResults.DisableBySetting;
                }
                // The DisableBySetting bit is cleared from the map's answer, so in the value
                // returned here that bit can only come from the two battle checks above.
                return Map.BuildableTest(construct) & ~Map.BuildTestResults.DisableBySetting;
            }

            /// <summary>
            /// 判断构建是否可以被放置
            /// </summary>
            /// <param name="construct"></param>
            /// <returns></returns>
            public bool CanPlaceConstruct(Construct construct)
            {
                var result = BuildableTest(construct);
                // The result must equal one of these two values exactly; FloorPartialOverlapped
                // together with any other bit gives false.
                if (result == Map.BuildTestResults.CanBuild || result == Map.BuildTestResults.FloorPartialOverlapped)
                    return true;
                return false;
            }

            /// <summary>
            /// 将构建返回的数据只保留最小的一个
            /// </summary>
            /// <param name="r"></param>
            /// <returns></returns>
            public Map.BuildTestResults GetFirstBuildableResult(Map.BuildTestResults r)
            {
                // r & -r keeps only the lowest set bit (two's complement). Example: r = 6 (binary
                // 110) gives 6 & -6 = 2; r = 0 stays 0.
                return (Map.BuildTestResults)((int)r & -(int)r);
            }

            /// <summary>
            /// 将建筑放置在地图上
            /// </summary>
            /// <param name="construct"></param>
            /// <param name="playEffect"></param>
            /// <param name="newAdd"></param>
            public void PlaceConstruct(Construct construct, bool playEffect = true, bool newAdd = true, bool isRaw = false)
            {
                // Only a construct in state None can be placed; any other state throws before the
                // map is touched.
                if (construct.State != ConstructStates.None)
                    throw new Exception($"Invalid construct state : {construct.State}.");
                foreach (var subConstruct in construct.SubConstructs)
                {
                    // Sub-constructs are placed first and always with isRaw false, so each runs
                    // the place-end events even when the parent is raw.
                    PlaceConstruct(subConstruct, playEffect, newAdd, false);
                }
                // The construct is put on the map before OnAddToMap and UpdateConstructTiles, so
                // both of them already find it on the map.
                Map.PlaceConstruct(construct);
                if (newAdd)
                    NewAddedSet.Add(construct);
                construct.OnAddToMap(Map);
                UpdateConstructTiles(construct);

                //播放建设时的动画效果
                if (construct.Setting.IsTurret)
                {
                    // The turret place event fires whether or not playEffect is set; only the
                    // performer animation depends on playEffect.
                    Battle.E_OnPlaceTurret?.Invoke(this, new TurretBaseEventArgs(construct.Turret));
                    if (playEffect)
                    {
                        // A turret with several items plays OnPlace on the performer of each
                        // item's object; one with a single item plays it on the turret's own
                        // performer.
                        if (construct.Items.Count > 1)
                        {
                            foreach (var item in construct.Items)
                            {
                                var pf = item?.UObj?.GetComponent<TurretPerformer>();
                                // The second test uses Unity's object truth check, which also
                                // skips a component whose object has been destroyed.
                                if (pf != null && pf)
                                    pf.InvokeEvent("OnPlace");
                            }
                        }
                        else
                        {
                            //炮塔不会为了动画和事件删除子建构
                            construct.Turret.Performer?.InvokeEvent("OnPlace");
                        }
                    }
                }
                else if (playEffect)
                {
                    // Buildings that are not turrets play their place effect on each item, and
                    // only when playEffect is set.
                    foreach (var item in construct.Items)
                        item.OnPlayerPlaceConstruct();
                }

                // onPlaceConstruct fires for raw placements too; only the steps below are skipped
                // for them.
                Battle.onPlaceConstruct?.Invoke(construct);

                // A raw placement stops here, so it gets no local place events and no neighbour
                // connection events.
                if (isRaw) //开局建成的物体
                    return;

                Battle.LocalEvent("Construct_Place_End").SetParams(construct.Id).Execute();
                if (construct.Turret != null)
                    Battle.LocalEvent("Turret_Place_End").SetParams(construct.Turret.Id).Execute();

                construct.LocalEvent("OnAddToMap_End").Execute();

                // Neighbour connection events run only for constructs that have a construct effect
                // or are turrets.
                if (!(construct.Setting.HaveConstructEffect || construct.Setting.IsTurret))
                    return;

                // A construct that has sub-constructs skips the neighbour events; its
                // sub-constructs, which have none, were already handled in their own calls.
                if (!CollectionHelper.IsEmpty(construct.SubConstructs))
                    return;

                // This set gathers the up, down and side neighbours so that each one gets the
                // 6-direction event once, even if several passes found it.
                using var allConstructs = Buffers.SpawnSet<Construct>();
                using (var tempList = Buffers.SpawnList<Construct>())
                {
                    // Events go both ways. A construct above the new one gets a Down event with
                    // the new id, and the new construct gets an Up event with that neighbour's id;
                    // the down pass below mirrors this.
                    CollectConstructs_Up(construct, tempList);
                    foreach (var item in tempList)
                    {
                        item.LocalEvent("Connection_Up_OnAdd_End").SetParams(construct.Id).Execute();
                        construct.LocalEvent("Connection_Down_OnAdd_End").SetParams(item.Id).Execute();
                    }
                    allConstructs.AddRange(tempList);
                }
                using (var tempList = Buffers.SpawnList<Construct>())
                {
                    CollectConstructs_Down(construct, tempList);
                    foreach (var item in tempList)
                    {
                        item.LocalEvent("Connection_Down_OnAdd_End").SetParams(construct.Id).Execute();
                        construct.LocalEvent("Connection_Up_OnAdd_End").SetParams(item.Id).Execute();
                    }
                    allConstructs.AddRange(tempList);
                }
                using (var tempList = Buffers.SpawnList<Construct>())
                {
                    // Side neighbours from the four flat directions get the same Adjacent event in
                    // both directions.
                    CollectConstructs_Adjacent(construct, tempList);
                    foreach (var item in tempList)
                    {
                        item.LocalEvent("Connection_Adjacent_OnAdd_End").SetParams(construct.Id).Execute();
                        construct.LocalEvent("Connection_Adjacent_OnAdd_End").SetParams(item.Id).Execute();
                    }
                    allConstructs.AddRange(tempList);
                }
                // The 6-direction event runs only after all three directional passes have filled
                // the set.
                foreach (var item in allConstructs)
                {
                    item.LocalEvent("Connection_6DirAdjacent_OnAdd_End").SetParams(construct.Id).Execute();
                    construct.LocalEvent("Connection_6DirAdjacent_OnAdd_End").SetParams(item.Id).Execute();
                }
            }

            /// <summary>
            /// 将建筑回收到对象池里
            /// </summary>
            /// <param name="construct"></param>
            public void DespawnConstruct(Construct construct)
            {
                // The destroy event fires before the construct leaves Constructs and goes back to
                // the pool, so handlers still find it in the collection.
                Battle.onConstructDestroy?.Invoke(construct);
                Constructs.Remove(construct);
                SimplePools.Despawn(construct);
            }

            /// <summary>
            /// 旋转建构
            /// </summary>
            public bool TryRotate(Construct construct)
            {
                // Turns (x, y) by a quarter step n times with (x, y) → (y, -x) and leaves z as it
                // is. Example: (1, 0, 0) with n = 1 gives (0, -1, 0).
                Vector3Int Rotate2D(Vector3Int v, int n)
                {
                    if (n == 0)
                        return v;
                    return Rotate2D(new Vector3Int(v.y, -v.x, v.z), n - 1);
                }

                // Marks the tile column (x, y) under each item for update; it is called once for
                // the old cells and once for the new ones.
                void SetTileDirty(Construct c)
                {
                    foreach (var item in c.Items)
                    {
                        var wc = item.WorldCoord;
                        Battle.ConstructLogic.OnUpdateTile(wc.x, wc.y);
                    }
                }

                if (!construct.Setting.CanRotate)
                    return false;

                // Off the grid there is nothing to collide with, so the rotation just steps
                // forward and the coordinate stays the same.
                if (!construct.IsOnGrid)
                {
                    construct.Rotate++;
                    return true;
                }

                // The old cells are marked before the construct is removed, while its items still
                // give the old world coordinates.
                SetTileDirty(construct);

                // Size, coordinate and rotation are saved so the old placement can be restored if
                // the new one is blocked.
                var sizeV = construct.Setting.GetCoveredSize();
                var coordV = construct.Coord;
                var rotateV = construct.Rotate;
                // The construct is taken off the map so that CanPlaceConstruct below does not
                // collide with the construct itself.
                Map.RemoveConstruct(construct);

                var newRotCode = construct.Rotate.DirCode;
                // A square footprint turns by one quarter step; any other footprint turns by two
                // steps in one call.
                int Period = (sizeV.x == sizeV.y) ? 1 : 2;

                // -(size - 1) is the far-corner offset. Half the difference between that offset
                // turned by the old code and by the new code moves the anchor so the footprint
                // stays in place. Example: size (2,1,1), code 0: firstV = (-1,0,0), newfV after 2
                // steps = (1,0,0), so Coord moves by (1,0,0).
                var firstV = Rotate2D(-(sizeV - Vector3Int.one), newRotCode);
                var newfV = Rotate2D(-(sizeV - Vector3Int.one), newRotCode + Period);
                construct.Coord = coordV + new CubicGridCoord((newfV - firstV) / 2);
                construct.Rotate = new Utility.Rotation4(newRotCode + Period);

                // If the new spot is blocked, the saved rotation and coordinate are restored and
                // the construct goes back on the map before returning false.
                if (!Map.CanPlaceConstruct(construct))
                {
                    construct.Rotate = rotateV;
                    construct.Coord = coordV;
                    Map.PlaceConstruct(construct);
                    return false;
                }

                Map.PlaceConstruct(construct);
                SetTileDirty(construct);
                return true;
            }

            /// <summary>
            /// 生成绘制用的建筑
            /// </summary>
            /// <param name="setting"></param>
            /// <returns></returns>
            public Construct CreateConstruct(ConstructSetting setting)
            {
                // A turret built here is registered with the battle; DestroyConstruct undoes this,
                // so the two calls should be used as a pair.
                var c = Construct.Spawn(setting);
                if (setting.IsTurret)
                    Battle.Turret_OnAddToBattle(c.Turret);
                return c;
            }

            /// <summary>
            /// 销毁用于绘制用的建筑
            /// </summary>
            /// <param name="construct"></param>
            public void DestroyConstruct(Construct construct)
            {
                // The turret leaves the battle before the construct is despawned, the reverse
                // order of CreateConstruct.
                if (construct.Setting.IsTurret)
                    Battle.Turret_OnRemoveFromBattle(construct.Turret);
                construct.Despawn();
            }

            /// <summary>
            /// 获取-玩家自身拥有的炮塔
            /// </summary>
            /// <param name="result"></param>
            public void GetOwnTurretSettings(ICollection<ConstructSetting> result)
            {
                // The set removes settings that appear both on the map and in the inventory;
                // entries already in result are not checked.
                using var tempSet = Buffers.SpawnSet<ConstructSetting>();
                tempSet.AddRangeOrNull(Constructs.Turrets.Select(c => c.Setting));
                tempSet.AddRangeOrNull(Inventory.Turrets.Select(c => c.Setting));
                result.AddRangeOrNull(tempSet);
            }

            /// <summary>
            /// 获取-除去正在放置的以外拥有的炮塔
            /// </summary>
            public IEnumerable<Construct> GetConstructs_Turret(
                ConstructStates state,
                int levelMin,
                int levelMax,
                bool includeBase,
                bool includeMine
            )
            {
                // A construct passes if it is a turret, its level lies in the inclusive range
                // [levelMin, levelMax], and it is a base turret with includeBase or an advanced
                // turret with includeMine. A turret that is neither base nor advanced never
                // passes.
                bool Pred(Construct c)
                {
                    if (c.Setting.IsTurret)
                    {
                        var tsetting = c.Setting.TurretSetting;
                        if (
                            tsetting.Level >= levelMin && tsetting.Level <= levelMax
                            && ((tsetting.IsBaseTurret() && includeBase) || (tsetting.IsAdvancedTurret() && includeMine))
                        )
                            return true;
                    }
                    return false;
                }

                // Where is lazy, so the predicate runs only when the caller enumerates the result,
                // against the collection as it is at that moment. Any state other than Grid or
                // Inventory throws at once.
                switch (state)
                {
                    case ConstructStates.Grid:
                        return Constructs.Turrets.Where(Pred);
                    case ConstructStates.Inventory:
                        return Inventory.Turrets.Where(Pred);
                    default:
                        throw new ArgumentOutOfRangeException(nameof(state), state, null);
                }
            }

            /// <summary>
            /// 收集自身建筑-炮塔的设置
            /// </summary>
            /// <param name="levelMin"></param>
            /// <param name="levelMax"></param>
            /// <param name="containBase"></param>
            /// <param name="containSpecial"></param>
            /// <param name="result"></param>
            public void CollectOwnConstruct_Turret(
                int levelMin,
                int levelMax,
                bool containBase,
                bool containSpecial,
                ICollection<Construct> result
            )
            {
                //加入地图上的
                foreach (var c in GetConstructs_Turret(ConstructStates.Grid, levelMin, levelMax, containBase, containSpecial))
                    result.Add(c);
                //加入背包里的
                foreach (var c in GetConstructs_Turret(ConstructStates.Inventory, levelMin, levelMax, containBase, containSpecial))
                    result.Add(c);
            }

            /// <summary>
            /// 收集自身拥有的建构中是炮塔的
            /// </summary>
            /// <param name="result"></param>
            /// <param name="pred"></param>
            public void CollectOwnTurretConstruct(ICollection<Construct> result, Predicate<Construct> pred = null)
            {
                //加入Grid里的
                foreach (var c in Constructs.Turrets)
                {
                    // A null predicate takes every turret; map turrets are added first, then
                    // inventory ones, with no duplicate check.
                    if (pred == null || pred(c))
                        result.Add(c);
                }
                //加入背包里的
                foreach (var c in Inventory.Turrets)
                {
                    if (pred == null || pred(c))
                        result.Add(c);
                }
            }

            /// <summary>
            /// 收集自身拥有的建构中is不是maxlevel的
            /// </summary>
            /// <param name="result"></param>
            public void CollectNotMaxLevelConstruct(ICollection<Construct> result)
            {
                // Every collected construct is read through its Turret, which holds because both
                // source lists are turret lists.
                using var tempList = Buffers.SpawnList<Construct>();
                CollectOwnTurretConstruct(tempList);
                foreach (var construct in tempList)
                {
                    if (!construct.Turret.Setting.IsMaxLevel)
                        result.Add(construct);
                }
            }

            /// <summary>
            /// 收集地图上的炮塔
            /// </summary>
            /// <param name="result"></param>
            /// <param name="pred"></param>
            public void CollectTurretOnMap(ICollection<Turret> result, Predicate<Turret> pred = null)
            {
                // The predicate tests the Turret and not the construct, and the Turret is what
                // gets added.
                foreach (var c in Constructs.Turrets)
                {
                    if (pred == null || pred(c.Turret))
                        result.Add(c.Turret);
                }
            }

            /// <summary>
            /// 收集地图上的望远镜炮塔
            /// </summary>
            /// <param name="result"></param>
            /// <param name="pred"></param>
            public void CollectConstruct_TurretTelescopeOnMap(ICollection<Construct> result,
                Predicate<Construct> pred = null)
            {
                foreach (var c in Constructs.Turrets)
                {
                    // The telescope check runs before the caller's predicate, so pred only sees
                    // telescope turrets.
                    if (c.Turret.Setting.IsTurretTelescope)
                        if (pred == null || pred(c))
                            result.Add(c);
                }
            }



            public void CollectAcidTurretOnMap(ICollection<Turret> result)
            {
                CollectTurretOnMap(result, t => t.Setting.IsAcidTurret);
            }

            /// <summary>
            /// These public helpers leave out parents by default, while the private worker includes
            /// them by default.
            /// </summary>
            public void CollectConstructs_Up(Construct construct, ICollection<Construct> result, bool includeParents = false)
            {
                CollectConstructByOffset(construct, CubicGridCoord.PosZ, result, includeParents);
            }

            public void CollectConstructs_Down(Construct construct, ICollection<Construct> result, bool includeParents = false)
            {
                CollectConstructByOffset(construct, CubicGridCoord.NegZ, result, includeParents);
            }

            public void CollectConstructs_Adjacent(Construct construct, ICollection<Construct> result, bool includeParents = false)
            {
                // One visited set is shared by the four side directions, so a cell reached from
                // several items or directions is scanned once. The up and down helpers pass no
                // set.
                using var visitedCoord = Buffers.SpawnSet<CubicGridCoord>();
                CollectConstructByOffset(construct, CubicGridCoord.PosX, result, includeParents, visitedCoord);
                CollectConstructByOffset(construct, CubicGridCoord.PosY, result, includeParents, visitedCoord);
                CollectConstructByOffset(construct, CubicGridCoord.NegX, result, includeParents, visitedCoord);
                CollectConstructByOffset(construct, CubicGridCoord.NegY, result, includeParents, visitedCoord);
            }

            /// <summary>
            /// For each item, the cell at item + offset is scanned, and each construct found there
            /// (not counting this one) goes into a set. With includeParents, each newly added
            /// construct also brings in its parent chain.
            /// </summary>
            private void CollectConstructByOffset(
                Construct construct,
                CubicGridCoord offset,
                ICollection<Construct> result,
                bool includeParents = true,
                ICollection<CubicGridCoord> visitedCoord = null
            )
            {
                using var tempSet = Buffers.SpawnSet<Construct>();
                //邻近格子上的建构
                foreach (var item in construct.Items)
                {
                    var adC = item.WorldCoord + offset;
                    if (visitedCoord != null)
                    {
                        if (visitedCoord.Contains(adC))
                            continue;
                        visitedCoord.Add(adC);
                    }
                    foreach (var c in CellConstructIterator(adC))
                    {
                        // The parent walk stops at the first parent already in the set; that
                        // parent's own ancestors were added when it was added.
                        if (c != construct && tempSet.Add(c) && includeParents)
                        {
                            foreach (var p in ParentConstructIterator(c))
                                if (!tempSet.Add(p))
                                    break;
                        }
                    }
                }

                // This second self-check is needed because a parent walk can reach the construct
                // itself, for example from one of its own sub-constructs.
                foreach (var c in tempSet)
                    if (c != construct)
                        result.Add(c);
            }

            /// <summary>
            /// 格子上的所有建构的迭代器
            /// </summary>
            /// <param name="coord"></param>
            /// <returns></returns>
            public IEnumerable<Construct> CellConstructIterator(CubicGridCoord coord)
            {
                // A missing cell yields nothing; otherwise the building comes first, then each
                // floor in order.
                var cell = Map.GetCell(coord);
                if (cell == null)
                    yield break;
                if (cell.Building != null)
                    yield return cell.Building.Construct;
                foreach (var item in cell.Floors)
                    yield return item.Construct;
            }

            /// <summary>
            /// 建构的唯一性的父建构的迭代器
            /// </summary>
            /// <param name="construct"></param>
            /// <returns></returns>
            private IEnumerable<Construct> ParentConstructIterator(Construct construct)
            {
                // Yields the parents from the nearest up to the root; the construct itself is not
                // yielded.
                var parent = construct.ParentConstruct;
                while (parent != null)
                {
                    yield return parent;
                    parent = parent.ParentConstruct;
                }
            }

            public int CountAcidTurretOnMap()
            {
                using var tempList = Buffers.SpawnList<Turret>();
                CollectAcidTurretOnMap(tempList);
                return tempList.Count;
            }


            /// <summary>
            /// 判定升级逻辑
            /// </summary>
            /// <param name="construct"></param>
            /// <returns></returns>
            public bool Upgrade_AllowMoneyUpgrade(Construct construct)
            {
                // A null construct or a setting with no target one level up can never use money.
                if (construct == null)
                    return false;

                var setting = construct.Setting;
                //一定存在一级及以上的升级选项
                if (!setting.IsExistUpgradeTarget(1))
                    return false;

                if (setting.IsTurret)
                {
                    //允许金钱升级-基础炮塔
                    var tSetting = setting.TurretSetting;
                    // If the matching battle switch is on, a base or advanced turret is allowed.
                    // Otherwise it falls through to the last line and is allowed only if its
                    // setting is also a map object.
                    if (
                        tSetting.IsBaseTurret()
                        && Battle.MoneyUpgradeEnable_BaseTurret
                    )
                        return setting.IsExistUpgradeTarget(1);

                    //允许金钱升级-高级炮塔
                    if (
                        tSetting.IsAdvancedTurret()
                        && Battle.MoneyUpgradeEnable_SpecialTurret
                    )
                        return setting.IsExistUpgradeTarget(1);
                }
                return setting.IsMapObject && setting.IsExistUpgradeTarget(1);
            }

            /// <summary>
            /// 尝试使用金钱升级
            /// </summary>
            /// <param name="construct"></param>
            /// <returns></returns>
            public Construct Upgrade_TryUpgradeWithMoney(Construct construct)
            {
                // Checks run in this order: construction stage, money permission, target exists,
                // then payment. Any failure before Money_TrySpend returns null without trying to
                // spend.
                if (!Battle.IsInStageConstruct)
                {
                    Debug.Log("只能在建设阶段升级");
                    return null;
                }
                if (!Upgrade_AllowMoneyUpgrade(construct))
                {
                    Debug.Log("不允许使用金钱升级该建筑");
                    return null;
                }

                var setting = construct.Setting;
                if (!setting.IsExistUpgradeTarget(1))
                {
                    Debug.Log("已升至最高级");
                    return null;
                }

                if (!Battle.Money_TrySpend(setting.UpgradeCost))
                {
                    Debug.Log("金钱不足");
                    return null;
                }

                return Upgrade_RawUpgrade(construct);
            }

            /// <summary>
            /// 判定升级逻辑
            /// </summary>
            /// <param name="construct"></param>
            /// <returns></returns>
            public bool Upgrade_AllowRawUpgrade(Construct construct, int levelDelta = 1)
            {
                // Only checks that a target exists levelDelta levels up; stage and money are not
                // checked.
                return construct.Setting.IsExistUpgradeTarget(levelDelta);
            }

            /// <summary>
            /// 原始升级
            /// </summary>
            /// <param name="construct"></param>
            /// <param name="levelDelta"></param>
            /// <returns></returns>
            public Construct Upgrade_RawUpgrade(Construct construct, int levelDelta = 1)
            {
                // If the target is a map object it is unlocked in Main.Game first; the setting
                // overload then does the actual replacement.
                var targetSetting = construct.Setting.GetUpgradeTarget(levelDelta);
                if (targetSetting == null)
                    return null;

                if (targetSetting.IsMapObject)
                    Main.Game.MapObject_Unlock(targetSetting);

                return Upgrade_RawUpgrade(construct, targetSetting);
            }

            /// <summary>
            /// 原始升级
            /// </summary>
            /// <param name="construct"></param>
            /// <param name="targetSetting"></param>
            /// <returns></returns>
            public Construct Upgrade_RawUpgrade(Construct construct, ConstructSetting targetSetting, bool forceUpgrade = false)
            {
                // Unless forced, this checks the default one-level target, not the levelDelta used
                // to pick targetSetting.
                if (!forceUpgrade && !Upgrade_AllowRawUpgrade(construct))
                    return null;

                var thisSetting = construct.Setting;
                Debug.Log("升级建筑: " + thisSetting.Key + " to " + targetSetting.Key);

                // The new construct is created through CreateConstruct, so a new turret is already
                // registered with the battle before onConstructUpgrade fires with the old and new
                // constructs.
                var newConstruct = CreateConstruct(targetSetting);
                Battle.onConstructUpgrade?.Invoke(construct, newConstruct);

                //移动装备
                if (thisSetting.IsTurret)
                {
                    var thisTurret = construct.Turret;
                    var newTurret = newConstruct.Turret;
                    // Each equipment is removed from the old turret and then added to the new one;
                    // the loop goes over a pooled list spawned from Equipments instead of the
                    // turret's own collection.
                    using (var tempList = Buffers.SpawnList(thisTurret.Equipments))
                    {
                        foreach (var equipment in tempList)
                        {
                            Debug.Log("移动装备: " + equipment.Setting.GetLocalName());
                            thisTurret.Equipment_Remove(equipment);
                            newTurret.Equipment_Add(equipment);
                        }
                    }
                    using (var tempList = Buffers.SpawnList(thisTurret.Mods))
                    {
                        foreach (var mod in tempList)
                        {
                            thisTurret.Mod_Remove(mod);
                            newTurret.Mod_Add(mod);
                        }
                    }
                    // OnAfterUpgrade fires only after all equipment and mods have moved to the new
                    // turret.
                    newTurret.LocalEvent("OnAfterUpgrade").SetParams(newTurret.Id).Execute();

                    // For key "turret_F1", the old turret's "turret_F_buff" layers move to the new
                    // turret doubled, with infinite lifetime. Example: 3 layers on the first
                    // status become 6.
                    if (thisSetting.Key == "turret_F1")
                    {
                        var thisStatus =
                            thisTurret.StatusGroup.statuses.GroupByKey["turret_F_buff"];
                        if (thisStatus.IsEmpty())
                            Debug.LogWarning("F塔没有毒液层数Buff");
                        else
                        {
                            var len = thisStatus.First().Layer * 2;
                            Debug.Log($"升级后炮塔酸液层数: {len}");
                            newTurret.StatusGroup.Add(
                                "turret_F_buff",
                                newTurret.Id,
                                GameConstants.InfinityLifetime,
                                len
                            );
                        }
                    }
                }
                // ReplaceConstruct swaps the old construct for the new one, and its result is what
                // callers of both upgrade paths receive.
                return ReplaceConstruct(construct, newConstruct);
            }
        }
    }
}
