/*
 * C_ConstructLogic handles the constructs of a battle as they move between the map, the inventory
 * and the object pool. It also builds the map and its terrain. OnUpdateTile and the removal code
 * mark tiles in m_updatedTileSet. On the next OnUpdate that set drives the path update and the
 * adjacency notifications, and then it is emptied. Every removal from the map ends in
 * Map_InternalRemoveConstruct. That method removes sub-constructs first and raises the connection
 * events. It then plays effects, detaches the construct and re-checks any building whose placement
 * may have become invalid. Last, it can put the construct into the inventory and raises the
 * end-of-removal events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility;
using Utility.GameSystem.SaveSystem;
using Utility.GridSystem;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Utility.UpdaterSystem;
using Pelrero.ConstructSystem;
using Pelrero.PerformSystem;
using Pelrero.TurretSystem;
using static Utility.Buffers;

namespace Pelrero.Gameplay
{
    public partial class Battle
    {
        public partial class C_ConstructLogic : BaseComponent
        {
            public Vector3Int MapSize => Map.Size;

            public Map.ConstructCollection Constructs => Map.Constructs;

            private Battle Battle => Obj;

            /// <summary>
            /// The loop runs over a pooled snapshot of Constructs, so it does not depend on the
            /// live collection staying unchanged while each construct is despawned. The map is
            /// cleared only after every construct has been despawned.
            /// </summary>
            protected override void OnDespawn(PoolEventContext context)
            {
                using (var constructList = SpawnList<Construct>(Constructs))
                {
                    foreach (var construct in constructList)
                        DespawnConstruct(construct);
                }

                Map.Clear();
                base.OnDespawn(context);
            }

            /// <summary>
            /// Map_CanRemoveConstruct allows removal of a NewAdded construct only while it is in
            /// NewAddedSet. Clearing the set when a stage battle starts locks every construct
            /// placed before that point.
            /// </summary>
            public void OnStageBattleStart()
            {
                NewAddedSet.Clear();
            }

            /// <summary>
            /// The tile and each offset in Neighbors8XY are marked. For (3,4) that is the 3x3 block
            /// from (2,3) to (4,5). AddUnique keeps overlapping marks from several calls from
            /// piling up duplicates.
            /// </summary>
            public void OnUpdateTile(int x, int y)
            {
                m_updatedTileSet.AddUnique(new SquareGridCoord(x, y));
                foreach (var dir in CubicGridCoord.Neighbors8XY)
                    m_updatedTileSet.AddUnique(new SquareGridCoord(x + dir.x, y + dir.y));
            }

            /// <summary>
            /// The map is built from the current difficulty's map setting. Noise terrain and
            /// terrain prefabs each depend on their own TerrainSystem flag. The ground and terrain
            /// constructs are placed before any map data or map objects.
            /// </summary>
            public void InitMap()
            {
                Map.Clear();
                var setting = Battle.DifficultyCurrent.Setting.MapSetting;
                Map.Init(setting.Size);
                Map.UObj.transform.SetParent(Battle.RootObject.transform);
                MapBuilder.map = Map;
                if (Battle.TerrainSystem_EnableNoise)
                    MapBuilder.RandomizeTerrainByNoise(setting.TerrainSetting);
                if (Battle.TerrainSystem_EnableTerrainPrefab)
                    MapBuilder.RandomPlaceTerrainPrefabs(setting.TerrainSetting);
                UpdateTerrain();

                // When saved map data is present, the map is loaded from its text. In that case
                // the OnMapGenerated event and the random map-object placement are both skipped.
                if (setting.MapData != null) LoadContext.LoadFromData(Map, setting.MapData.text);
                else
                {
                    Battle.LocalEvent("OnMapGenerated").Execute();

                    // Map objects are placed only when the flag is on and both the terrain setting
                    // and the spawn collection setting exist.
                    if (Battle.TerrainSystem_EnableMapObjects && setting.TerrainSetting != null &&
                        setting.SpawnCollectionSetting != null)
                        MapBuilder.RandomPlaceMapObjects(setting.SpawnCollectionSetting);
                }
            }

            /// <summary>
            /// This overload takes an explicit size and ignores the TerrainSystem flags. A non-null
            /// setting runs both randomisation steps, and a null one leaves the terrain
            /// unrandomised. It never loads map data or places map objects, but it always raises
            /// OnMapGenerated.
            /// </summary>
            public void InitMap(Vector3Int size, TerrainSetting setting)
            {
                Map.Clear();
                Map.Init(size);
                Map.UObj.transform.SetParent(Battle.RootObject.transform);
                MapBuilder.map = Map;
                if (setting != null)
                {
                    MapBuilder.RandomizeTerrainByNoise(setting);
                    MapBuilder.RandomPlaceTerrainPrefabs(setting);
                }

                UpdateTerrain();

                Battle.LocalEvent("OnMapGenerated").Execute();
            }

            /// <summary>
            /// Ground is built and placed before terrain. RefreshTerrain keeps the same order by
            /// rebuilding ground after terrain.
            /// </summary>
            public void UpdateTerrain()
            {
                var groundCon = Map.Terrain.BuildGround();
                PlaceConstruct(groundCon, true, true, false);
                var terrainCon = Map.Terrain.BuildTerrain();
                PlaceConstruct(terrainCon, true, true, false);
            }

            /// <summary>
            /// The existing ground construct is found through its setting group, despawned and
            /// rebuilt. The new ground items' objects are activated explicitly after placement.
            /// </summary>
            public void RefreshGround()
            {
                var groundSetting = SettingCenter.GetSetting<BattleModelSingletonSetting>().GroundSetting;
                DespawnConstruct(Constructs.GroupBySetting[groundSetting].FirstOrDefault());
                var groundCon = Map.Terrain.BuildGround();
                PlaceConstruct(groundCon, true, true, false);
                foreach (var item in groundCon.Items)
                    item.UObj.SetActive(true);
            }

            /// <summary>
            /// Terrain is rebuilt first, and then RefreshGround runs, so ground is always rebuilt
            /// as well.
            /// </summary>
            public void RefreshTerrain()
            {
                var terrainSetting = SettingCenter.GetSetting<BattleModelSingletonSetting>().TerrainSetting;
                DespawnConstruct(Constructs.GroupBySetting[terrainSetting].FirstOrDefault());
                var terrainCon = Map.Terrain.BuildTerrain();
                PlaceConstruct(terrainCon, true, true, false);
                RefreshGround();
            }

            /// <summary>
            /// The steps run in a fixed order. Constructs are updated first. The path update then
            /// reads the same tile set that the adjacency pass reads, and the set is cleared only
            /// after both have used it.
            /// </summary>
            protected override void OnUpdate(UpdateContext context)
            {
                base.OnUpdate(context);
                foreach (var construct in Constructs)
                {
                    context.Update(construct);
                }

                if (Battle.PathLogic.IsActive)
                {
                    Battle.PathLogic.UpdatePath(m_updatedTileSet);
                }

                using (var constructSet = SpawnSet<Construct>())
                {
                    foreach (var coord in m_updatedTileSet)
                    {
                        // Every z level of each marked column is scanned, so buildings and floors
                        // at any height on a changed tile are notified.
                        for (var z = 0; z < Map.Size.z; z++)
                        {
                            var cell = Map.GetCell((coord.x, coord.y, z));
                            if (cell != null)
                            {
                                // The building may be absent, and AddIfNotNull skips that case.
                                // Gathering into a set means a construct spanning several marked
                                // tiles is notified once.
                                constructSet.AddIfNotNull(cell.Building?.Construct);
                                constructSet.AddRange(cell.Floors.Select(item => item.Construct));
                            }
                        }
                    }

                    foreach (var construct in constructSet)
                        construct.OnAdjacentConstructUpdate();

                    m_updatedTileSet.Clear();
                }
            }

            /// <summary>
            /// Creates the construct, stores it in the inventory and raises onGainConstruct. With
            /// raw set, the Construct_OnGain_End logic event is skipped, but the C# event still
            /// fires.
            /// </summary>
            public Construct InventoryAdd(ConstructSetting setting, bool raw = false)
            {
                var construct = CreateConstruct(setting);
                InventoryAdd(construct);
                Battle.onGainConstruct?.Invoke(construct);
                if (!raw)
                {
                    Battle.LocalEvent("Construct_OnGain_End").SetParams(construct.Id).Execute();
                }

                return construct;
            }

            /// <summary>
            /// isNew only triggers the new-building notice in the main battle view. The construct
            /// is added to the inventory either way.
            /// </summary>
            public void InventoryAdd(Construct construct, bool isNew = false)
            {
                Inventory.Add(construct);
                if (isNew) UICenter.View_Battle_Main.OnNewBuilding();
            }

            /// <summary>
            /// Throws when the construct is not in the Inventory state. Otherwise it removes the
            /// construct, raises onConstructDestroy and returns it to the pool.
            /// </summary>
            public void InventoryDestroy(Construct construct)
            {
                if (construct.State != ConstructStates.Inventory)
                    throw new System.Exception("建筑不在背包中: " + construct.Setting.Key);
                Inventory.Remove(construct);
                Battle.onConstructDestroy?.Invoke(construct);
                SimplePools.Despawn(construct);
            }

            public void InventoryClear()
            {
                // A snapshot is needed because InventoryDestroy removes each item from Inventory
                // while the loop runs.
                using (var list = SpawnList<Construct>(Inventory.Items))
                {
                    foreach (var construct in list)
                        InventoryDestroy(construct);
                }
            }

            /// <summary>
            /// The construct leaves the map without going to the inventory. Its turret's equipment
            /// is offered back to the inventory before the construct is despawned.
            /// </summary>
            public void DestroyConstructFromGrid(Construct construct)
            {
                Map_RemoveConstruct(construct, false);
                Turret_TryMoveAllEquipmentToInventory(construct.Turret);
                DespawnConstruct(construct);
            }

            /// <summary>
            /// The building is preferred over the top floor item. The result is null when the cell
            /// is missing or when neither candidate passes Map_CanRemoveConstruct.
            /// </summary>
            public Construct Map_GetFirstRemovableConstruct(CubicGridCoord coord)
            {
                var cell = Map.GetCell(coord);
                if (cell == null) return null;
                var building = cell.Building?.Construct;
                if (building != null && Map_CanRemoveConstruct(building))
                    return building;
                var floor = cell.GetTopFloorItem()?.Construct;
                if (floor != null && Map_CanRemoveConstruct(floor))
                    return floor;
                return null;
            }

            /// <summary>
            /// Always and Cannot are fixed answers, while NewAdded depends on NewAddedSet. Any
            /// other RemoveType value throws.
            /// </summary>
            public bool Map_CanRemoveConstruct(Construct construct)
            {
                var setting = construct.Setting;
                switch (setting.RemoveType)
                {
                    case RemoveTypes.Always: return true;
                    case RemoveTypes.Cannot: return false;
                    case RemoveTypes.NewAdded: return NewAddedSet.Contains(construct);
                    default:
                        throw new System.ArgumentOutOfRangeException(
                            $"RemoveType - {setting.RemoveType}");
                }
            }

            /// <summary> 尝试移除建筑物 </summary>
            public Construct Map_TryRemoveConstruct(CubicGridCoord coord, bool addToInventory,
                bool playEffect = true)
            {
                // Unlike Map_RemoveConstruct, this checks removability first. It returns the
                // removed construct, or null when nothing was removed.
                var construct = Map.GetConstruct(coord);
                if (construct != null && Map_CanRemoveConstruct(construct))
                {
                    Map_RemoveConstruct(construct, addToInventory, playEffect);
                    return construct;
                }

                return null;
            }

            /// <summary> 移除建筑物与地块 </summary>
            public void Map_RemoveConstruct(CubicGridCoord coord, bool addToInventory, bool playEffect = true)
            {
                // No removability check is made here, so even a Cannot construct is removed. The
                // construct must still be in the Grid state, or the internal removal throws.
                var construct = Map.GetConstruct(coord);
                if (construct != null)
                {
                    Map_InternalRemoveConstruct(construct, addToInventory, playEffect);
                }
            }

            public void Map_RemoveConstruct(Construct construct, bool addToInventory, bool playEffect = true)
            {
                // Removal always starts from the root, so asking to remove a part takes the whole
                // composite off the map.
                construct = construct.GetRoot();
                Map_InternalRemoveConstruct(construct, addToInventory, playEffect);
            }

            private void Map_InternalRemoveConstruct(Construct construct, bool addToInventory,
                bool playEffect = true)
            {
                if (construct.State != ConstructStates.Grid)
                    throw new System.Exception($"Invalid construct state : {construct.State} while remove construct from map.");
                construct.LocalEvent("OnRemoveFromMap_Begin").Execute();
                // Sub-constructs are removed before the parent and never go to the inventory. Only
                // the construct passed in can be stored.
                foreach (var subConstruct in construct.SubConstructs)
                    Map_InternalRemoveConstruct(subConstruct, false, playEffect);
                NewAddedSet.Remove(construct);
                // Connection events fire only for constructs that have a construct effect or are
                // turrets, and only when they have no sub-constructs.
                if (construct.Setting.HaveConstructEffect || construct.Setting.IsTurret)
                {
                    if (construct.SubConstructs.IsEmpty())
                    {
                        using (var connectedConstructs = SpawnSet<Construct>())
                        {
                            using (var list = SpawnList<Construct>())
                            {
                                // Each pair gets mirrored events. The removed construct sees its
                                // up-neighbour through Connection_Up, and that neighbour sees the
                                // removed construct through Connection_Down. The down pass below
                                // mirrors the other way, while the adjacent pass sends the same
                                // event name to both sides.
                                CollectConstructs_Up(construct, list, false);
                                foreach (var item in list)
                                {
                                    construct.LocalEvent("Connection_Up_OnRemove_Begin")
                                        .SetParams(item.Id).Execute();
                                    item.LocalEvent("Connection_Down_OnRemove_Begin")
                                        .SetParams(construct.Id).Execute();
                                }

                                connectedConstructs.AddRange(list);
                            }

                            using (var list = SpawnList<Construct>())
                            {
                                CollectConstructs_Down(construct, list, false);
                                foreach (var item in list)
                                {
                                    construct.LocalEvent("Connection_Down_OnRemove_Begin")
                                        .SetParams(item.Id).Execute();
                                    item.LocalEvent("Connection_Up_OnRemove_Begin")
                                        .SetParams(construct.Id).Execute();
                                }

                                connectedConstructs.AddRange(list);
                            }

                            using (var list = SpawnList<Construct>())
                            {
                                CollectConstructs_Adjacent(construct, list, false);
                                foreach (var item in list)
                                {
                                    construct.LocalEvent("Connection_Adjacent_OnRemove_Begin")
                                        .SetParams(item.Id).Execute();
                                    item.LocalEvent("Connection_Adjacent_OnRemove_Begin")
                                        .SetParams(construct.Id).Execute();
                                }

                                connectedConstructs.AddRange(list);
                            }

                            // connectedConstructs is a set, so a neighbour found by more than one
                            // of the three passes gets the 6-direction event only once.
                            foreach (var item in connectedConstructs)
                            {
                                construct.LocalEvent("Connection_6DirAdjacent_OnRemove_Begin")
                                    .SetParams(item.Id).Execute();
                                item.LocalEvent("Connection_6DirAdjacent_OnRemove_Begin")
                                    .SetParams(construct.Id).Execute();
                            }
                        }
                    }
                }

                var setting = construct.Setting;
                if (playEffect)
                {
                    if (setting.IsTurret)
                    {
                        // For a turret with several items, each item's TurretPerformer is told
                        // OnRemove. The second check uses Unity's object boolean, which is false
                        // for destroyed components.
                        if (construct.Items.Count > 1)
                        {
                            foreach (var item in construct.Items)
                            {
                                var performer = item?.UObj?.GetComponent<TurretPerformer>();
                                if (performer != null && performer)
                                {
                                    performer.InvokeEvent("OnRemove");
                                }
                            }
                        }
                        else
                        {
                            construct.Turret.Performer?.InvokeEvent("OnRemove");
                        }
                    }
                    else
                    {
                        foreach (var item in construct.Items)
                            item.OnPlayerRemoveConstruct();
                    }
                }

                // The turret's equipment slots are read before the construct is detached. The last
                // step uses them to check whether the equipment is still valid.
                var equSlots = construct.Turret?.EquipSlots;
                Map.RemoveConstruct(construct);
                Battle.StageConstructLogic.OnRemoveConstruct(construct);
                construct.OnRemoveFromMap();

                // Each vacated tile is marked so that the next OnUpdate recomputes paths and
                // notifies neighbouring constructs.
                foreach (var item in construct.Items)
                {
                    var coord = item.WorldCoord;
                    Battle.ConstructLogic.OnUpdateTile(coord.x, coord.y);
                }

                {
                    // Each building on an affected cell, except Cannot ones, is lifted and tested
                    // for re-placement, and then put back. A building that no longer fits is
                    // removed to the inventory without an effect. Its own affected cells are
                    // queued, and the visited set is cleared, because that removal can invalidate
                    // buildings already checked. For example, if A loses support and is removed, a
                    // building B that was accepted earlier but relies on A is checked again and
                    // removed too.
                    var affectedCoordSet = new HashSet<CubicGridCoord>();
                    construct.CollectAffectedCellCoords(affectedCoordSet);
                    using (var tempConstructSet = SpawnSet<Construct>())
                        while (0 < affectedCoordSet.Count)
                        {
                            var coord = affectedCoordSet.First();
                            affectedCoordSet.Remove(coord);
                            var cell = Map.GetCell(coord);
                            if (cell?.Building != null)
                            {
                                var building = cell.Building.Construct;
                                if (!tempConstructSet.Contains(building))
                                {
                                    tempConstructSet.Add(building);
                                    if (building.Setting.RemoveType != RemoveTypes.Cannot)
                                    {
                                        Map.RemoveConstruct(building);
                                        var okayPlace = Map.CanPlaceConstruct(building);
                                        Map.PlaceConstruct(building);
                                        if (!okayPlace)
                                        {
                                            building.CollectAffectedCellCoords(affectedCoordSet);
                                            tempConstructSet.Clear();
                                            Map_RemoveConstruct(building, true, false);
                                        }
                                    }
                                }
                            }
                        }
                }

                // Only the construct passed in reaches the inventory, with its object hidden.
                // Removed sub-constructs do not.
                if (addToInventory)
                {
                    construct.UObj_SetActive(false);
                    Inventory.Add(construct);
                }

                // The turret event fires before the general onRemoveConstruct event and the logic
                // events that follow. Turret_RemoveFromMap_End is raised only when a Turret is
                // attached.
                if (setting.IsTurret)
                {
                    Battle.E_OnRemoveTurret?.Invoke(this,
                        new TurretBaseEventArgs(construct.Turret));
                }

                Battle.onRemoveConstruct?.Invoke(construct);
                LocalEvent("Construct_OnRemoveFromMap_End")
                    .SetParams(construct.Id).Execute();
                if (construct.Turret != null)
                {
                    LocalEvent("Turret_RemoveFromMap_End")
                        .SetParams(construct.Turret.Id).Execute();
                }

                // Equipment validity is checked only when the removed turret had slots that still
                // list turrets.
                if (equSlots != null && 0 < equSlots.Turrets.Count)
                    Battle.Equipment_CheckInvalid(equSlots);
            }

            /// <summary>
            /// The loop runs over a snapshot of the spawners because each removal changes
            /// Constructs. Every spawner goes to the inventory with its effect played.
            /// </summary>
            public void RemoveAllSpawnerFromGrid()
            {
                using (var list = SpawnList<Construct>(Constructs.Spawners))
                {
                    foreach (var construct in list)
                        Map_RemoveConstruct(construct, true);
                }
            }
        }
    }
}
