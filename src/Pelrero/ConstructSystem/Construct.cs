/*
 * A pooled building placed on a cubic grid. It owns a collection of ConstructItem pieces, an
 * optional Turret and a pooled GameObject view, and it may carry sub-constructs that sit at an
 * offset and rotation relative to it. Spawn fills the instance through Init and then UObj_Spawn.
 * The lifecycle hooks OnAddToMap, OnRemoveFromMap, OnAddToInventory and OnSetAsExample then move
 * State and show or hide the view. LogicData holds coordinates, rotations, flags and the effect
 * layer, and the Coord and Rotate setters push changes down to sub-constructs. ConstructSaveData
 * stores and rebuilds the whole tree, and OnDespawn returns the turret, items and view to their
 * pools.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using Utility;
using Utility.DataStruct;
using Utility.DataStructure;
using Utility.DataStructure.SmartCollection;
using Utility.DataSystem;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.StatusSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Utility.UpdaterSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;
using Pelrero.PerformSystem;
using Pelrero.TurretSystem;
using Range = Pelrero.TurretSystem.Range;

namespace Pelrero.ConstructSystem
{
    [LogicDefinition("Construct", "建筑")]
    public partial class Construct : LogicGeneralObject<Construct>, IInventoryItem<string>, ISavable, IRangeItem
    {
        public const string CategoryKey = "Construct";

        #region 三件套

        /// <summary>
        /// Takes an instance from the pool, gives it the setting, items and turret through Init,
        /// and builds the view. It then spawns each sub-construct recursively, depth first.
        /// Sub-constructs get only their relative ItemCoord and ItemRotate here. Their world Coord
        /// is computed the next time the parent's Coord or Rotate setter runs.
        /// </summary>
        public static Construct Spawn(ConstructSetting setting)
        {
            var construct = SimplePools.Spawn<Construct>();
            construct.Init(setting);
            // UObj_Spawn names the view after Setting.Key, so Init has to run first.
            construct.UObj_Spawn();

            foreach (var subConstructSetting in setting.SubConstructSettings)
            {
                var subConstruct = Spawn(subConstructSetting.Setting);
                // ItemRotate and ItemCoord have private setters. This static method can set them
                // because it belongs to the same class.
                subConstruct.ItemRotate = subConstructSetting.ItemRotate;
                subConstruct.ItemCoord = new CubicGridCoord(subConstructSetting.ItemCoord);
                construct.AddSubConstruct(subConstruct);
            }

            return construct;
        }

        /// <summary>
        /// Returns a pooled instance without a setting, items or a view. Init is private, so only
        /// this class's own code, such as ConstructSaveData.OnLoadObj, can fill it.
        /// </summary>
        public static Construct Spawn()
        {
            return SimplePools.Spawn<Construct>();
        }

        /// <summary>
        /// Runs the teardown in a fixed order: reset the state, return the view, notify and clear
        /// onDestroy, return the turret, then despawn the items. Clearing the delegates and the
        /// turret field means a reused pooled instance carries no old subscribers, and InitTurret's
        /// guard passes.
        /// </summary>
        protected override void OnDespawn(PoolEventContext context)
        {
            base.OnDespawn(context);

            this.State = ConstructStates.None;
            UObj_Despawn();

            // Handlers run after UObj_Despawn, so they see UObj as null.
            onDestroy?.Invoke(this);
            onDestroy = null;

            if (m_poolItemTurret != null)
            {
                m_poolItemTurret.Despawn();
                m_poolItemTurret = null;
            }

            // This calls the hiding Clear of ConstructItemCollection, which despawns every item
            // before it empties the list.
            Items.Clear();
        }

        /// <summary>
        /// Turns a group of constructs into blueprint data. The first pass finds the minimum Coord,
        /// and the second stores each construct relative to it, so that corner becomes the
        /// blueprint origin. For two constructs at (3,5,0) and (4,6,1), the minimum is (3,5,0) and
        /// the stored offsets are (0,0,0) and (1,1,1). An empty list leaves minCoord null and
        /// returns data with no entries.
        /// </summary>
        public static ConstructSettingData SubConstructsToData(
            IReadOnlyList<Construct> constructs,
            string settingKey,
            bool isCreatedByPlayer)
        {
            CubicGridCoord? minCoord = null;
            foreach (var construct in constructs)
            {
                minCoord = minCoord == null ? construct.Coord : CubicGridCoord.Min(minCoord.Value, construct.Coord);
            }

            var returnData = new ConstructSettingData();
            returnData.settingKey = settingKey;
            returnData.isCreatedByPlayer = isCreatedByPlayer;
            foreach (var construct in constructs)
            {
                var subConstruct = new SubConstructSettingData();
                subConstruct.constructSettingKey = construct.Setting.Key;
                // GetValueOrDefault runs only inside the loop, and there at least one construct
                // has set minCoord.
                subConstruct.itemCoord = (construct.Coord - minCoord.GetValueOrDefault()).ToVector3Int();
                // The stored rotation is each construct's absolute Rotate, not its ItemRotate.
                subConstruct.itemRotate = construct.Rotate;
                returnData.subConstructDatas.Add(subConstruct);
            }

            return returnData;
        }

        /// <summary>
        /// Builds a ConstructSettingObject at runtime from blueprint data. Each entry's key is
        /// resolved to its registered setting object through SettingCenter. The object is always
        /// marked rotatable.
        /// </summary>
        public static ConstructSettingObject DataToNewSettingObject(ConstructSettingData data)
        {
            var returnObj = ScriptableObject.CreateInstance<ConstructSettingObject>();
            returnObj.name = data.settingKey;
            returnObj.canRotate = true;
            returnObj.isCreatedByPlayer = data.isCreatedByPlayer;

            foreach (var subConstruct in data.subConstructDatas)
            {
                var subConstructObj = new SubConstructSettingObject();
                subConstructObj.settingObject =
                    SettingCenter.GetSetting<ConstructSetting>(subConstruct.constructSettingKey).SettingObject;
                subConstructObj.itemCoord = subConstruct.itemCoord;
                // The rotation is stored as its integer DirCode.
                subConstructObj.itemRotate = subConstruct.itemRotate.DirCode;
                returnObj.subConstructSettingObjects.Add(subConstructObj);
            }

            // The setting made from the new object is registered with SettingCenter before the
            // object is returned.
            var w = returnObj.GetSetting();
            SettingCenter.AddSetting(w, true);

            return returnObj;
        }

        /// <summary>
        /// Captures placed constructs as a new blueprint setting in one call. By default the
        /// blueprint is marked as created by the player.
        /// </summary>
        public static ConstructSettingObject SubConstructsToNewSettingObject(
            IReadOnlyList<Construct> constructs,
            string settingKey,
            bool isCreatedByPlayer = true)
        {
            return DataToNewSettingObject(
                SubConstructsToData(
                    constructs,
                    settingKey,
                    isCreatedByPlayer
                )
            );
        }

        #endregion

        #region 生命周期

        #endregion

        #region 属性

        #region 关联对象

        /// <summary>
        /// Items is created once per instance and has only a getter. Pool reuse keeps the same
        /// collection, and OnDespawn empties it.
        /// </summary>
        public Construct()
        {
            Items = new ConstructItemCollection(this);
        }

        /// <summary>
        /// A smart collection that keeps two indexes up to date as items are added or removed. One
        /// is keyed by local coordinate and position type, and the other groups items by position
        /// type.
        /// </summary>
        public class ConstructItemCollection : BaseSmartCollection<ConstructItem>
        {
            private readonly Construct m_construct;
            public Dict<ValueTuple<CubicGridCoord, PositionTypes>> DictByLocalCoord { get; }
            public Grouped<PositionTypes> GroupByType { get; }

            public ConstructItem CoreBuilding
            {
                get => null;
            }

            public ConstructItemCollection(Construct construct)
            {
                m_construct = construct;

                // An item with no Setting is keyed as a Building.
                DictByLocalCoord = DictBy(
                    i => (
                        i.LocalCoord,
                        i.Setting?.PositionType ?? PositionTypes.Building
                    )
                );
                GroupByType = GroupBy(
                    i => i.Setting.PositionType
                );
            }

            public void Add(ConstructItem item)
            {
                base.Add(item);
            }

            /// <summary>
            /// Each AddNew overload spawns an item bound to the owning construct from a different
            /// source (setting data, save data, an item setting, or a setting with a local
            /// position). It adds the item so the indexes update, and returns it.
            /// </summary>
            public ConstructItem AddNew(
                ConstructSetting.ConstructItemData data)
            {
                var constructItem = ConstructItem.Spawn(m_construct, data);
                Add(constructItem);
                return constructItem;
            }

            public ConstructItem AddNew(
                ConstructItem.ConstructItemSaveData data)
            {
                var constructItem = ConstructItem.Spawn(m_construct, data);
                Add(constructItem);
                return constructItem;
            }

            public ConstructItem AddNew(
                ConstructItemSetting setting)
            {
                var constructItem = ConstructItem.Spawn(m_construct, setting);
                Add(constructItem);
                return constructItem;
            }

            /// <summary>
            /// If no rotation is given, the item gets the default Rotation4.
            /// </summary>
            public ConstructItem AddNew(
                ConstructItemSetting setting,
                CubicGridCoord localCoord,
                Rotation4 itemRotation = default)
            {
                var constructItem =
                    ConstructItem.Spawn(m_construct, setting, localCoord, itemRotation);
                Add(constructItem);
                return constructItem;
            }

            /// <summary>
            /// This hides the base Clear rather than overriding it. Items are despawned only when
            /// Clear is called through a ConstructItemCollection reference, and a call through a
            /// base-typed reference would skip the despawn.
            /// </summary>
            public new void Clear()
            {
                foreach (var item in this)
                {
                    item.Despawn();
                }

                base.Clear();
            }

            /// <summary>
            /// Looks up the Building slot at a local coordinate. Contains uses ?. on the result, so
            /// a miss is treated as null.
            /// </summary>
            public ConstructItem GetBuilding(CubicGridCoord localCoord)
            {
                return DictByLocalCoord.TryGetValue((localCoord, PositionTypes.Building));
            }

            public ConstructItem GetFloor(CubicGridCoord localCoord)
            {
                return DictByLocalCoord.TryGetValue((localCoord, PositionTypes.Floor));
            }

            /// <summary>
            /// True only when the exact same setting instance occupies the floor or building slot
            /// at that coordinate. Rail types always give false, and any other position type
            /// throws.
            /// </summary>
            public bool Contains(ConstructItemSetting setting, CubicGridCoord localCoord)
            {
                switch (setting.PositionType)
                {
                    case PositionTypes.Floor:
                        return GetFloor(localCoord)?.Setting == setting;
                    case PositionTypes.Building:
                        return GetBuilding(localCoord)?.Setting == setting;
                    case PositionTypes.Rail:
                    case PositionTypes.RailPlatform:
                        return false;
                }

                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Created in InitTurret and returned to its pool in OnDespawn. Turret exposes it
        /// read-only.
        /// </summary>
        private Turret m_poolItemTurret;

        public Turret Turret => m_poolItemTurret;

        /// <summary>
        /// Set by UObj_Spawn and nulled by UObj_Despawn. Most view methods check it before use.
        /// </summary>
        public GameObject UObj { get; private set; }

        /// <summary>
        /// Assigned directly by ConstructSaveData.OnLoadObj, and OnSaveData stores this same
        /// reference. The save data and the construct therefore share one LogicData instance.
        /// </summary>
        [ResetAttribute]
        public LogicData Data { get; set; } = new LogicData();

        /// <summary>
        /// State reads and writes through this capsule.
        /// </summary>
        [ResetAttribute]
        public DataCapsule<ConstructStates> StateCapsule { get; } =
            new DataCapsule<ConstructStates>("StateCapsule", ConstructStates.None);

        /// <summary>
        /// Set in OnAddToMap and cleared in OnRemoveFromMap, so it is non-null only while placed.
        /// </summary>
        [ResetRef]
        public Map Map { get; private set; }

        /// <summary>
        /// Main.Battle is resolved again on every access.
        /// </summary>
        private Battle Battle => Main.Battle;

        [Component]
        private C_LogicSettingLogic<ConstructSetting> SettingLogic { get; } =
            new C_LogicSettingLogic<ConstructSetting>();

        /// <summary>
        /// Null until Init runs. The hover and range-drawing methods check for null before use.
        /// </summary>
        public ConstructSetting Setting => this.SettingLogic.Setting;

        public bool IsValid => true;

        /// <summary>
        /// One path entry per PathTypes, filled and cleared by SetPath.
        /// </summary>
        [ResetAttribute]
        public Dictionary<PathTypes, PathData> PathDict { get; private set; } = new Dictionary<PathTypes, PathData>();


        public TurretPerformer TurretPerformer
        {
            get => m_turretPerformer;
        }

        /// <summary>
        /// Found under the view in UObj_Update and dropped in UObj_Despawn, because the performer
        /// lives inside the pooled view.
        /// </summary>
        [ResetRef] private TurretPerformer m_turretPerformer;

        [ResetAttribute]
        public Action<Construct> onDestroy;

        /// <summary>
        /// Invoked as the last step of OnRemoveFromMap. It is not cleared there, so it fires on
        /// every removal.
        /// </summary>
        [ResetAttribute]
        public Action<Construct> onAfterRemove;

        #endregion

        #region 状态

        /// <summary>
        /// The setter is private. Only the lifecycle hooks and loading inside this class change the
        /// state.
        /// </summary>
        public ConstructStates State
        {
            get => StateCapsule.Value;
            private set => StateCapsule.Value = value;
        }

        /// <summary>
        /// The setter stores the new rotation, then recomputes each sub-construct. A
        /// sub-construct's rotation becomes parent Rotate plus its ItemRotate, and its Coord
        /// becomes parent Coord plus its ItemCoord rotated about the origin. These assignments go
        /// through the sub-construct's own setters, so deeper levels update recursively. The view's
        /// yaw is updated last.
        /// </summary>
        public Rotation4 Rotate
        {
            get => Data.rotate;
            set
            {
                Data.rotate = value;
                foreach (var subConstruct in this.SubConstructs)
                {
                    subConstruct.Rotate = this.Rotate + subConstruct.ItemRotate;
                    // The Coord update uses the rotation just stored, so the offset follows the
                    // new orientation.
                    subConstruct.Coord = this.Coord
                                         + subConstruct.ItemCoord.RotateAroundOnXY(
                                             this.Rotate, new SquareGridCoord());
                }

                if (UObj != null)
                {
                    UObj.transform.localRotation = Quaternion.Euler(0, Data.rotate.Angle, 0);
                }
            }
        }

        public bool IsOnGrid => State == ConstructStates.Grid;

        public bool IsModified
        {
            get => Data.isModified;
        }

        /// <summary>
        /// Stored as a double, but both effect-layer actions write whole numbers.
        /// </summary>
        public double EffectLayer
        {
            get => Data.effectLayer;
        }

        /// <summary>
        /// Each EffectRange getter is evaluated through LocalQuery on every access rather than
        /// cached, so it reflects the current logic state.
        /// </summary>
        public Turret.AttackFloorTypes EffectRange_Floor =>
            LocalQuery(Properties.EffectRange_Floor).ExecuteAsEnum<Turret.AttackFloorTypes>();

        public Turret.AttackRangeTypes EffectRange_Type =>
            LocalQuery(Properties.EffectRange_Type).ExecuteAsEnum<Turret.AttackRangeTypes>();

        public int EffectRange_Min => LocalQuery(Properties.EffectRange_Min).ExecuteAsInt();

        public int EffectRange_Max => LocalQuery(Properties.EffectRange_Max).ExecuteAsInt();

        #endregion

        #region 位置

        /// <summary>
        /// The setter moves each sub-construct by its ItemCoord rotated with the current Rotate,
        /// recursively through their setters. It then moves the view. Moving the view needs
        /// Main.Battle and its map whenever a view exists.
        /// </summary>
        public CubicGridCoord Coord
        {
            get => Data.coord;
            set
            {
                Data.coord = value;
                foreach (var subConstruct in this.SubConstructs)
                {
                    subConstruct.Coord = this.Coord
                                         + subConstruct.ItemCoord.RotateAroundOnXY(
                                             this.Rotate, new SquareGridCoord());
                }

                // The Unity bool conversion also treats a destroyed GameObject as absent.
                if (UObj)
                {
                    // This uses Map.CoordToPos, while UObj_UpdatePosition uses
                    // Map.Grid.CoordToGridPos for the same purpose.
                    UObj.transform.localPosition = Battle.ConstructLogic.Map.CoordToPos(value);
                }
            }
        }

        #endregion

        #region 父子

        public ConstructItemCollection Items { get; }

        /// <summary>
        /// The offset of a sub-construct inside its parent, set in Spawn. A root construct keeps
        /// whatever Data holds.
        /// </summary>
        [ResetAttribute]
        public CubicGridCoord ItemCoord
        {
            get => Data.itemCoord;
            private set => Data.itemCoord = value;
        }

        [ResetAttribute]
        public Rotation4 ItemRotate
        {
            get => Data.itemRotate;
            private set => Data.itemRotate = value;
        }

        /// <summary>
        /// Set only by AddSubConstruct. Null marks a root construct.
        /// </summary>
        [ResetRef]
        public Construct ParentConstruct { get; private set; }

        public bool IsRootConstruct => ParentConstruct == null;

        public bool IsSubConstruct => !IsRootConstruct;

        public bool HaveSubConstructs => 0 < SubConstructs.Count;

        [ResetAttribute]
        public readonly List<Construct> SubConstructs = new List<Construct>();

        #endregion

        #region 存档

        public Type SaveDataType => typeof(ConstructSaveData);

     

        #endregion

        #endregion

        #region 方法

        /// <summary>
        /// Binds the setting, copies RepeatNumber into Data, spawns one item per setting item and
        /// creates the turret when the setting says so. It has to run before UObj_Spawn. On an
        /// instance that already has a turret, a second call throws in InitTurret.
        /// </summary>
        private void Init(ConstructSetting setting)
        {
            this.SettingLogic.SetSetting(setting);
            Data.repeatItemLengthMax = setting.RepeatNumber;

            // 生成物件实例
            foreach (var item in setting.Items)
            {
                Items.AddNew(item);
            }

            if (setting.IsTurret)
            {
                InitTurret();
            }
        }

        /// <summary>
        /// Throws if a turret is already attached. OnDespawn clears the field, so a reused pooled
        /// instance passes this check.
        /// </summary>
        private void InitTurret()
        {
            if (this.Turret != null)
            {
                throw new Exception("Turret already initialized.");
            }

            var turretSetting = this.Setting.TurretSetting;
            m_poolItemTurret = Turret.Spawn(turretSetting);
            // Links the turret back to this construct so it can reach its owner.
            m_poolItemTurret.SetConstruct(this);
        }

        /// <summary>
        /// Spawns the shared construct prefab from UnityPools and names it after the setting key.
        /// The view starts inactive and is shown only by UObj_SetActive, for example in OnAddToMap.
        /// UObj_Update then positions it and builds the item visuals and the turret performer.
        /// </summary>
        public void UObj_Spawn()
        {
            var phfbConstruct = BattleModelSingletonSetting.Inst.ConstructObject;
            UObj = UnityPools.Spawn(phfbConstruct).gameObject;
            UObj.name = Setting.Key;
            UObj.SetActive(false);
            UObj_Update();
        }

        /// <summary>
        /// Returns the view to its pool. The performer reference is dropped because it was a
        /// component under that view.
        /// </summary>
        public void UObj_Despawn()
        {
            if (UObj)
            {
                UnityPools.Despawn(UObj);
                UObj = null;
            }

            m_turretPerformer = null;
        }

        /// <summary>
        /// Recurses into sub-constructs even when this construct has no view of its own.
        /// </summary>
        public void UObj_SetActive(bool enable)
        {
            if (UObj)
            {
                UObj.SetActive(enable);
            }

            foreach (var subConstruct in SubConstructs)
            {
                subConstruct.UObj_SetActive(enable);
            }
        }

        /// <summary>
        /// Reparents only this construct's view. Sub-construct views are not moved here.
        /// </summary>
        public void UObj_SetParent(Transform parent)
        {
            if (UObj)
            {
                UObj.transform.SetParent(parent);
            }
        }

        /// <summary>
        /// Rebuilds the visuals. It positions the view, asks each item to spawn its own view, then
        /// finds a TurretPerformer among the view's children and binds it to the turret. Without a
        /// turret the performer stays null. OnAdjacentConstructUpdate calls this again for settings
        /// with global adjacency.
        /// </summary>
        public void UObj_Update()
        {
            if (UObj)
            {
                UObj_UpdatePosition(Battle);

                foreach (var item in Items)
                {
                    item.SpawnUObj();
                }

                m_turretPerformer = Turret == null ? null : UObj.GetComponentInChildren<TurretPerformer>();
                if (m_turretPerformer)
                {
                    m_turretPerformer.Init(Turret);
                }
            }
        }

        /// <summary>
        /// Returns without moving the view when no battle exists. The caller has already checked
        /// that UObj is present.
        /// </summary>
        private void UObj_UpdatePosition(Battle battle)
        {
            if (battle == null)
            {
                return;
            }

            var construct = UObj.transform;
            construct.localPosition = battle.ConstructLogic.Map.Grid.CoordToGridPos(Coord);
            construct.localRotation = Quaternion.Euler(0, Rotate.Angle, 0);
        }

        /// <summary>
        /// After the base update, ticks the turret and then every item performer that exists, all
        /// through the same update context.
        /// </summary>
        protected override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);

            if (Turret != null)
            {
                context.Update(Turret);
            }

            foreach (var item in Items)
            {
                if (item.Performer)
                {
                    context.Update(item.Performer);
                }
            }
        }

        #region 事件响应

        /// <summary>
        /// Marks the construct as on the grid and records the map. It parents the view under the
        /// map's construct node and shows it along with sub-construct views. It then registers the
        /// construct as a map object if it has construct effects and notifies the turret. The core
        /// building also plays the performer's revive event.
        /// </summary>
        public void OnAddToMap(Map map)
        {
            State = ConstructStates.Grid;
            Map = map;

            // 添加视图
            UObj_SetParent(map.UObj.ConstructNode);
            UObj_SetActive(true);

            if (Setting.HaveConstructEffect)
            {
                Battle.OnAddMapObject(this);
            }
            
            if (Setting.IsTurret)
            {
                Turret.OnAfterPlace();
            }
            
            // A reference comparison against the configured core construct setting.
            if (Setting == GameConfigSingletonSetting.Inst.ConstructSetting_Core)
            {
                InvokePerformerEvent("OnRevive");
            }
        }

        /// <summary>
        /// Reverses OnAddToMap in the same order. onAfterRemove runs last, so listeners already see
        /// State None and a null Map.
        /// </summary>
        public void OnRemoveFromMap()
        {
            State = ConstructStates.None;
            Map = null;

            UObj_SetActive(false);

            if (Setting.HaveConstructEffect)
            {
                Battle.OnRemoveMapObject(this);
            }

            if (Setting.IsTurret)
            {
                Turret.OnAfterRemove();
            }

            onAfterRemove?.Invoke(this);
        }


        /// <summary>
        /// Parks the view under the inventory root and hides it. Map is not touched, so the caller
        /// must have removed the construct from any map first.
        /// </summary>
        public void OnAddToInventory(ConstructInventory inventory)
        {
            State = ConstructStates.Inventory;

            // 添加视图
            UObj_SetParent(inventory.RootObj);
            UObj_SetActive(false);
        }

        /// <summary>
        /// Only resets the state. The view stays under the inventory root.
        /// </summary>
        public void OnRemoveFromInventory()
        {
            State = ConstructStates.None;
        }

        /// <summary>
        /// A temporary construct used as an example is hidden and kept out of the grid and
        /// inventory states.
        /// </summary>
        public void OnSetAsExample()
        {
            State = ConstructStates.Temporary;
            UObj_SetActive(false);
        }

        public void OnStageBattleStart()
        {
        }

        /// <summary>
        /// Only turrets and map objects show a range on hover. OnGameMouseExit uses the same
        /// condition, so registration and unregistration stay paired.
        /// </summary>
        public void OnGameMouseEnter()
        {
            if (Setting != null)
            {
                if (Setting.IsTurret || Setting.IsMapObject)
                {
                    Battle.RangeIndicator.RegisterRangeItem(this);
                }
            }
        }

        public void OnGameMouseExit()
        {
            if (Setting != null)
            {
                if (Setting.IsTurret || Setting.IsMapObject)
                {
                    Main.Battle.RangeIndicator.UnregisterRangeItem(this);
                }
            }
        }

        public void OnHoverUpdate()
        {
        }

        public void OnSelect()
        {
            if (Setting.IsTurret)
            {
                Turret.OnSelect();
            }
        }

        public void OnCancelSelect()
        {
            if (Setting.IsTurret)
            {
                Turret.OnCancelSelect();
            }
        }

        /// <summary>
        /// Only settings marked for global adjacency rebuild their visuals when a neighbour
        /// changes. UObj_Update spawns the item views again.
        /// </summary>
        public void OnAdjacentConstructUpdate()
        {
            if (this.Setting.IsGlobalAdjacency)
            {
                UObj_Update();
            }
        }

        /// <summary>
        /// Raises the local event with the monster's Id as parameter 0. HaveConstructEffect gates
        /// this, the same flag that decides registration with Battle as a map object. The six other
        /// monster event methods below follow the same pattern with their own keys.
        /// </summary>
        public void Event_OnMonsterEnter(Monster monster)
        {
            if (Setting.HaveConstructEffect)
            {
                LocalEvent(Events.OnMonsterEnter)
                    .SetParams(monster.Id)
                    .Execute();
            }
        }

        public void Event_OnMonsterLeave(Monster monster)
        {
            if (Setting.HaveConstructEffect)
            {
                LocalEvent(Events.OnMonsterLeave)
                    .SetParams(monster.Id)
                    .Execute();
            }
        }

        public void Event_OnMonsterUpdate(Monster monster)
        {
            if (Setting.HaveConstructEffect)
            {
                LocalEvent(Events.OnMonsterUpdate)
                    .SetParams(monster.Id)
                    .Execute();
            }
        }


        /// <summary>
        /// The AboveCell variants report monsters on the cell above the construct, using separate
        /// event keys so logic can tell them apart.
        /// </summary>
        public void Event_AboveCell_OnMonsterEnter(Monster monster)
        {
            if (Setting.HaveConstructEffect)
            {
                LocalEvent(Events.AboveCell_OnMonsterEnter)
                    .SetParams(monster.Id)
                    .Execute();
            }
        }

        public void Event_AboveCell_OnMonsterLeave(Monster monster)
        {
            if (Setting.HaveConstructEffect)
            {
                LocalEvent(Events.AboveCell_OnMonsterLeave)
                    .SetParams(monster.Id)
                    .Execute();
            }
        }

        public void Event_AboveCell_OnMonsterUpdate(Monster monster)
        {
            if (Setting.HaveConstructEffect)
            {
                LocalEvent(Events.AboveCell_OnMonsterUpdate)
                    .SetParams(monster.Id)
                    .Execute();
            }
        }

        public void Event_AboveCell_OnMonsterPassOneCell(Monster monster)
        {
            if (Setting.HaveConstructEffect)
            {
                LocalEvent(Events.AboveCell_OnMonsterPassOneCell)
                    .SetParams(monster.Id)
                    .Execute();
            }
        }

        #endregion

        /// <summary>
        /// Builds the effect range anchored at Coord with the setting's footprint and the current
        /// rotation. The table comes from the configured type, min and max, and the floor filter is
        /// applied last. Every call queries the logic properties again.
        /// </summary>
        public Range EffectRange_Get()
        {
            var range = new Range
            {
                origin = Coord,
                size = Setting.GetCoveredSize(),
                rotate = Rotate,
                rangeTable = EffectRange_GetRangeTable(),
            };
            range.UpdateFloors(EffectRange_Floor);
            return range;
        }

        private RangeTable EffectRange_GetRangeTable()
        {
            var size = Setting.GetCoveredSize();
            // Min and max are packed into one Vector2Int, and only the x and y of the footprint
            // are passed. Height does not affect the table.
            return RangeTableData.GetRangeSet(EffectRange_Type, new Vector2Int(EffectRange_Min, EffectRange_Max),
                new Vector2Int(size.x, size.y));
        }

        /// <summary>
        /// Uses this construct's origin, footprint and rotation, but takes the range type, limits
        /// and floor type from the equipment rather than from this construct's properties.
        /// </summary>
        public Range2DWithFloor EffectRange_SpawnEquipRange(Pelrero.EquipmentSystem.Equipment equip)
        {
            var size = this.Setting.GetCoveredSize();
            return Range2DWithFloor.Spawn(
                this.Coord,
                (size.x, size.y, size.z),
                this.Rotate,
                equip.EffectRange_RangeType,
                equip.EffectRange_Min,
                equip.EffectRange_Max,
                equip.EffectRange_FloorType);
        }

        /// <summary>
        /// Walks up ParentConstruct until it reaches a construct with no parent.
        /// </summary>
        public Construct GetRoot()
        {
            return IsRootConstruct ? this : ParentConstruct.GetRoot();
        }

        /// <summary>
        /// Computes the bounding box over the construct's own item local coordinates and one level
        /// of sub-construct items, each placed at ItemCoord plus its LocalCoord rotated by
        /// ItemRotate. Min and max start at the origin, so the origin is always inside. Adding One
        /// turns inclusive extents into a size. For items at (0,0,0) and (2,1,0), the result is
        /// (3,2,1). With no items, it is (1,1,1).
        /// </summary>
        public CubicGridCoord GetCoveredSize()
        {
            var min = new CubicGridCoord(0, 0, 0);
            var max = new CubicGridCoord(0, 0, 0);
            foreach (var item in Items)
            {
                min = CubicGridCoord.Min(min, item.LocalCoord);
                max = CubicGridCoord.Max(max, item.LocalCoord);
            }

            foreach (var subConstruct in this.SubConstructs)
            {
                foreach (var item in subConstruct.Items)
                {
                    var coord = subConstruct.ItemCoord
                                + item.LocalCoord.RotateAroundOnXY(subConstruct.ItemRotate,
                                    new SquareGridCoord());
                    min = CubicGridCoord.Min(min, coord);
                    max = CubicGridCoord.Max(max, coord);
                }
            }

            return max - min + CubicGridCoord.One;
        }

        /// <summary>
        /// Checks only this construct's own items. Unlike IsPartialInsideRange, it ignores
        /// sub-constructs.
        /// </summary>
        public bool InRange(Range range)
        {
            foreach (var item in this.Items)
            {
                if (range.Contains(item.WorldCoord))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The map position of Coord, the construct's origin cell, not its geometric centre.
        /// </summary>
        public Vector3 GetCenterPosition()
        {
            return Battle.ConstructLogic.Map.CoordToPos(this.Coord);
        }

        /// <summary>
        /// A null edge list removes the entry for that path type. Otherwise the path data for that
        /// type is replaced.
        /// </summary>
        public void SetPath(
            PathTypes type,
            List<(CubicGridCoord from, CubicGridCoord to)> edges,
            float pathLength)
        {
            if (edges == null)
            {
                PathDict.Remove(type);
                return;
            }

            PathDict[type] = new PathData(edges, pathLength);
        }


        #region 关键帧协议数据结构

        /// <summary>
        /// A modified construct is keyed by its own Id. Any unmodified one uses Guid.Empty, the
        /// same as default(Guid), so it shares the key that GetDefaultInventoryKey builds for its
        /// setting.
        /// </summary>
        public string GetKey()
        {
            return $"{Setting.Key}:{(IsModified ? Id : Guid.Empty)}";
        }

        public static string GetDefaultInventoryKey(ConstructSetting setting)
        {
            return GetInventoryKey(setting.Key);
        }

        private static string GetInventoryKey(string settingKey, Guid id = default)
        {
            return $"{settingKey}:{id}";
        }

        #endregion


        #region Layer

        /// <summary>
        /// Adds each own item's world cell and the cell one step up in Z. Sub-construct items are
        /// not collected here.
        /// </summary>
        public void CollectAffectedCellCoords(ISet<CubicGridCoord> affectedCoords)
        {
            foreach (var item in Items)
            {
                var worldCoord = item.WorldCoord;
                affectedCoords.Add(worldCoord);
                affectedCoords.Add(worldCoord + CubicGridCoord.PosZ);
            }
        }

        /// <summary>
        /// Moves the view of each item that has one to the building layer, passing true to
        /// SetLayer, then recurses into sub-constructs. Layer_SetIndicator below does the same for
        /// the indicator layer.
        /// </summary>
        public void Layer_SetBuilding()
        {
            foreach (var item in Items)
            {
                var obj = item.UObj;
                if (obj == null)
                {
                    continue;
                }

                obj.SetLayer(LayerUtility.LayerBuilding, true);
            }

            foreach (var subConstruct in this.SubConstructs)
            {
                subConstruct.Layer_SetBuilding();
            }
        }

        public void Layer_SetIndicator()
        {
            foreach (var item in Items)
            {
                var obj = item.UObj;
                if (obj == null)
                {
                    continue;
                }

                obj.SetLayer(LayerUtility.LayerIndicator, true);
            }

            foreach (var subConstruct in this.SubConstructs)
            {
                subConstruct.Layer_SetIndicator();
            }
        }

        #endregion

        /// <summary>
        /// Returns the first MapObjectPerformer found on an item's view, in item order, or null if
        /// there is none.
        /// </summary>
        public MapObjectPerformer GetMapObjectPerformer()
        {
            foreach (var item in this.Items)
            {
                var performer = item.UObj?.GetComponent<MapObjectPerformer>();
                if (performer != null)
                {
                    return performer;
                }
            }

            return null;
        }

        /// <summary>
        /// Does nothing when no item carries a MapObjectPerformer.
        /// </summary>
        public void InvokePerformerEvent(string eventKey)
        {
            GetMapObjectPerformer()?.InvokeEvent(eventKey);
        }

        #region 方案变更

        /// <summary>
        /// Does nothing once modified. GetKey depends on isModified, so a construct in the
        /// inventory is removed before the flag flips and added back after, under its new key.
        /// </summary>
        public void SetModified()
        {
            if (IsModified)
            {
                return;
            }

            if (State == ConstructStates.Inventory)
            {
                Battle.ConstructLogic.Inventory.Remove(this);
                this.Data.isModified = true;
                Battle.ConstructLogic.Inventory.Add(this);
            }
            else
            {
                this.Data.isModified = true;
            }
        }

        /// <summary>
        /// Shifts Coord by the gap between the wanted centre and the current one. The centre offset
        /// depends only on size and rotation, so GetCenterCoord returns coord exactly afterwards.
        /// </summary>
        public void SetCenterCoord(CubicGridCoord coord)
        {
            var js = GetCenterCoord();
            this.Coord += coord - js;
        }

        /// <summary>
        /// Swaps the x and y size for odd DirCode, as for a quarter turn. It takes the bottom-left
        /// corner plus half the size minus one, and sets z to zero. For size (3,2,1) at DirCode 0,
        /// the corner is (0,0,0) and the offset is (2,1,0)/2, which gives (1,0,0) under
        /// per-component integer division. The result is then Coord + (1,0,0).
        /// </summary>
        public CubicGridCoord GetCenterCoord()
        {
            var size = GetCoveredSize();
            var rotateSize = Rotate.DirCode % 2 == 0 ? size : new CubicGridCoord(size.y, size.x, size.z);

            var local = GetLocalBottomLeftCoord() + (rotateSize - CubicGridCoord.One) / 2;
            local.z = 0;

            return Coord + local;
        }

        /// <summary>
        /// Rotates the far corner (size minus one) about the origin and clamps each axis at zero or
        /// below. The result is the most negative x and y corner the footprint reaches after
        /// rotation, with z always zero.
        /// </summary>
        public CubicGridCoord GetLocalBottomLeftCoord()
        {
            var localBottomLeft = GetCoveredSize() - CubicGridCoord.One;
            var rotateLocalBottomLeft = localBottomLeft.RotateAroundOnXY(Rotate);
            return new CubicGridCoord(
                Math.Min(rotateLocalBottomLeft.x, 0),
                Math.Min(rotateLocalBottomLeft.y, 0),
                0);
        }

        #endregion

        /// <summary>
        /// Only links parent and child. The caller sets ItemCoord and ItemRotate, and the world
        /// Coord follows when the parent's Coord or Rotate is next set.
        /// </summary>
        public void AddSubConstruct(Construct subConstruct)
        {
            SubConstructs.Add(subConstruct);
            subConstruct.ParentConstruct = this;
        }

        /// <summary>
        /// Yields own item world cells first, then each sub-construct's cells recursively, depth
        /// first and lazily.
        /// </summary>
        public IEnumerable<CubicGridCoord> GetItemCoords()
        {
            foreach (var item in Items)
            {
                yield return item.WorldCoord;
            }

            foreach (var subConstruct in this.SubConstructs)
            {
                foreach (var coord in subConstruct.GetItemCoords())
                {
                    yield return coord;
                }
            }
        }

        /// <summary>
        /// Unlike InRange, this covers sub-constructs at every depth through GetItemCoords. It
        /// returns at the first hit.
        /// </summary>
        public bool IsPartialInsideRange(IRange3D range)
        {
            foreach (var coord in GetItemCoords())
            {
                if (range.Contains(coord))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region 功能

        #region 修改属性响应

        #endregion

        #region 事件响应

        #endregion

        #region 行为响应

        #endregion

        #endregion

        #region 行为逻辑

        #region Query

        /// <summary>
        /// Answers five keys from live state and hands every other key to the base class. Rotate is
        /// answered as DirCode and Turret as the turret's Id.
        /// </summary>
        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                case Properties.IsOnGrid:
                    return context.TryAdd_Base(IsOnGrid);
                case Properties.Rotate:
                    return context.TryAdd_Base(Rotate.DirCode);
                case Properties.Turret:
                    return context.TryAdd_Base(Turret.Id);

                #region PlatformExt

                case Properties.IsLuminousCrystal:
                    return context.TryAdd_Base(Setting == GameConfigSingletonSetting.Inst.ConstructSetting_LuminousCrystal
                                               || Setting == GameConfigSingletonSetting
                                                   .Inst.ConstructSetting_LargeLuminousCrystal);
                case Properties.IsSmallLuminousCrystal:
                    return context.TryAdd_Base(Setting == GameConfigSingletonSetting.Inst.ConstructSetting_LuminousCrystal);

                #endregion
            }

            return base.OnQuery(context);
        }

        #endregion

        #region Action

        /// <summary>
        /// Each handled action returns true, including when it does nothing. Unknown keys go to the
        /// base class. Parameter indices follow the attributes on Actions.
        /// </summary>
        protected override bool OnAction(OnActionContext context)
        {
            switch (context.LocalKey)
            {
                case Actions.Effect_Number_Add:
                    EffectLayer_Add(context.Parameters[0].AsInt());
                    return true;
                case Actions.Effect_Number_Set:
                    EffectLayer_Set(context.Parameters[0].AsInt());
                    return true;
                // Sorts the turrets in range by Manhattan distance from this Coord to each
                // turret's construct Coord. With this construct at (0,0,0) and turrets at (2,1,0)
                // and (0,4,0), the distances are 3 and 4, so the first turret gets the status. The
                // status has infinite lifetime and this construct's Id as its source, so
                // EffectRange_RemoveStatusFromSelf can strip it later.
                case Actions.EffectRange_AddStatusForNearestTurret:
                {
                    var status = context.Parameters[0].AsString();
                    var range = EffectRange_Get();
                    // The using block returns the pooled list even on the early return below.
                    using (var turrets = Buffers.SpawnList<Turret>())
                    {
                        Battle.ConstructLogic.Turret_CollectInRange(range, turrets);
                        if (turrets.IsEmpty())
                        {
                            return true;
                        }

                        var coord = Coord;
                        turrets.Sort((l, r)
                            => CubicGridCoord.GetManhattanDistance(coord, l.construct.Coord).CompareTo(
                                CubicGridCoord.GetManhattanDistance(coord, r.construct.Coord)));
                        var turret = turrets[0];
                        turret.StatusGroup.Add(status, this.Id, GameConstants.InfinityLifetime, 1);
                    }

                    return true;
                }
                case Actions.EffectRange_AddStatusForTurrets:
                {
                    var status_ = context.Parameters[0].AsString();
                    var lifeTime = context.Parameters[1].AsFloat();
                    var range_ = EffectRange_Get();
                    using (var turrets = Buffers.SpawnList<Turret>())
                    {
                        Battle.ConstructLogic.Turret_CollectInRange(range_, turrets);
                        foreach (var turret in turrets)
                        {
                            turret.StatusGroup.Add(status_, this.Id, lifeTime, 1);
                        }
                    }

                    return true;
                }
                // Reaches only turrets inside the current range. A turret that has moved out of
                // range keeps any status this construct gave it.
                case Actions.EffectRange_RemoveStatusFromSelf:
                    var range__ = EffectRange_Get();
                    using (var turrets = Buffers.SpawnList<Turret>())
                    {
                        Battle.ConstructLogic.Turret_CollectInRange(range__, turrets);
                        foreach (var turret in turrets)
                        {
                            turret.StatusGroup.RemoveBySource(this.Id);
                        }
                    }

                    return true;

                case Actions.MapObject_03_Effect:
                {
                    // Reads the cost, radius, status key and duration in the order declared on the
                    // action.
                    var effectNumberCost = context.Parameters[0].AsInt();
                    var range = context.Parameters[1].AsInt();
                    var monsterStatusSetting = context.Parameters[2].AsString();
                    var lifeTime = context.Parameters[3].AsDouble();
                    MapObject_03_Effect(effectNumberCost, range, monsterStatusSetting, lifeTime);
                    return true;
                }
                case Actions.MapObject_09_Effect:
                {
                    var monsterStatusSetting = context.Parameters[0].AsString();
                    MapObject_09_Effect(monsterStatusSetting);
                    return true;
                }
            }

            return base.OnAction(context);
        }

        /// <summary>
        /// Adds delta to the effect layer. A negative delta, as MapObject_03_Effect passes, spends
        /// layers.
        /// </summary>
        private void EffectLayer_Add(int delta)
        {
            Data.effectLayer += delta;
        }

        private void EffectLayer_Set(int val)
        {
            Data.effectLayer = val;
        }

        /// <summary>
        /// Needs enough effect layers, then collects monsters in a circle of the given radius
        /// around Coord with a 1x1 footprint. Layers are spent only when at least one monster is
        /// found, and each such monster then gets the status with this construct as its source. For
        /// example, with 5 layers and cost 3, a hit leaves 2 layers, and a miss leaves all 5.
        /// </summary>
        private void MapObject_03_Effect(int effectNumberCost, int range, string monsterStatusSetting, double lifetime)
        {
            if (EffectLayer < effectNumberCost)
            {
                return;
            }

            using (var monsters = Buffers.SpawnList<Monster>())
            {
                var rangeTable = RangeTableData.GetRangeSet(Turret.AttackRangeTypes.Circle,
                    new Vector2Int(0, range), new Vector2Int(1, 1));
                Battle.MonsterLogic.CollectInRange(Coord, rangeTable, monsters);
                if (0 == monsters.Count)
                {
                    return;
                }

                EffectLayer_Add(-effectNumberCost);

                foreach (var monster in monsters)
                {
                    monster.StatusGroup.Add(monsterStatusSetting, this.Id,
                        lifetime, 1);
                }
            }
        }

        /// <summary>
        /// Applies the status with a fixed 0.2 lifetime, so the effect lapses soon unless the
        /// action runs again.
        /// </summary>
        private void MapObject_09_Effect(string monsterStatusSetting)
        {
            using (var monsters = Buffers.SpawnList<Monster>())
            {
                var range = EffectRange_Get();
                Battle.MonsterLogic.CollectInRange(range, monsters);
                foreach (var monster in monsters)
                {
                    monster.StatusGroup.Add(monsterStatusSetting, this.Id,
                        0.2d, 1);
                }
            }
        }

        #endregion

        #endregion

        #region Effect

        #endregion

        #region Connection

        #endregion

        #region Turret

        /// <summary>
        /// Bullets start at the map position of the construct's origin cell.
        /// </summary>
        public Vector3 GetBulletSpawnPosition()
        {
            return this.GetCenterPosition();
        }

        #endregion

        #region 绘制

        /// <summary>
        /// Skips drawing when there is no setting or the view is inactive. Turrets add the tiles of
        /// their attack range group, and map objects with a positive EffectRange_Max add their
        /// effect range. Only the x and y of each tile are sent to the camera.
        /// </summary>
        public void OnCollectRange(GameCamera camera)
        {
            if (Setting == null || !UObj.activeInHierarchy)
            {
                return;
            }

            if (Setting.IsTurret)
            {
                var attackRange = this.Turret.AttackRange_GetGroup();
                using (var range = Buffers.SpawnSet<CubicGridCoord>())
                {
                    attackRange.CollectTile(range);
                    var map = Battle.ConstructLogic.Map;
                    foreach (var coord in range)
                    {
                        // Keeps a tile only when the map has a cell at that x, y on floor zero, so
                        // the tile is drawn on the ground cell of that column.
                        if (map.ContainsCell((coord.x, coord.y, 0)))
                        {
                            camera
                                .AddRangeTile(coord.x, coord.y,
                                    GameCamera.RangeSourceTypes.TurretAttackRange);
                        }
                    }
                }
            }

            if (Setting.IsMapObject && 0 < (EffectRange_Max))
            {
                var range = EffectRange_Get();
                using (var coords = Buffers.SpawnSet<CubicGridCoord>())
                {
                    var map = Battle.ConstructLogic.Map;
                    foreach (var coord in range)
                    {
                        if (map.ContainsCell((coord.x, coord.y, 0)))
                        {
                            camera
                                .AddRangeTile(coord.x, coord.y,
                                    GameCamera.RangeSourceTypes.MapObjectEffectRange);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The mutable per-construct state. Every field is marked for ResetUtility, so Reset
        /// returns it to defaults when the object goes back to the pool. The save data holds the
        /// same instance.
        /// </summary>
        public class LogicData : IReset
        {
            [ResetAttribute]
            public CubicGridCoord coord;

            [ResetAttribute]
            public Rotation4 rotate;

            [ResetAttribute]
            public CubicGridCoord itemCoord;

            [ResetAttribute]
            public Rotation4 itemRotate;

            [ResetAttribute]
            public bool isModified;

            /// <summary>
            /// Copied from the setting's RepeatNumber in Init.
            /// </summary>
            [ResetAttribute]
            public int repeatItemLengthMax;

            [ResetAttribute]
            public bool isFixedItems;

            [ResetAttribute]
            public double effectLayer;

            public void Reset()
            {
                ResetUtility.Reset(this);
            }
        }

        /// <summary>
        /// Saves a construct as a tree: its state, setting, LogicData, dynamic items, turret data
        /// and the save data of each sub-construct.
        /// </summary>
        public class ConstructSaveData : BaseSaveData<Construct>
        {
            public ConstructStates state;
            public ConstructSetting setting;
            public LogicData data;

            public List<ConstructItem.ConstructItemSaveData> itemList =
                new List<ConstructItem.ConstructItemSaveData>();

            public Turret.TurretSaveData turretSaveData;
            public List<ConstructSaveData> subConstructs = new List<ConstructSaveData>();

            /// <summary>
            /// Uses the non-short-circuit &amp;=, so every item and sub-construct is checked even
            /// after a failure. Missing turret data counts as valid.
            /// </summary>
            public override bool IsValid()
            {
                var w = true;
                w &= setting != null;
                w &= data != null;
                foreach (var item in itemList)
                {
                    w &= item.IsValid();
                }

                foreach (var subConstruct in subConstructs)
                {
                    w &= subConstruct.IsValid();
                }

                w &= turretSaveData?.IsValid() ?? true;
                return w;
            }

            /// <summary>
            /// Restores Data before Init, and Init then rewrites repeatItemLengthMax from the
            /// setting. For dynamic items, the items Init made are despawned and replaced from the
            /// saved list. For other settings, itemList is empty because OnSaveData does not fill
            /// it, so the items come from the setting alone. The turret created by Init receives
            /// the saved turret data, and sub-constructs are loaded into fresh pooled instances and
            /// attached.
            /// </summary>
            protected override void OnLoadObj(LoadContext context)
            {
                Obj.State = ConstructStates.None;
                Obj.Data = data;
                Obj.Init(setting);
                if (setting.IsDynamicItems)
                {
                    Obj.Items.Clear();
                }

                Obj.UObj_Spawn();

                foreach (var item in itemList)
                {
                    Obj.Items.AddNew(item);
                }

                if (Obj.Setting.IsTurret && turretSaveData != null)
                {
                    context.LoadObj(turretSaveData, Obj.Turret);
                }

                foreach (var subConstruct in subConstructs)
                {
                    // Each sub-construct brings its own saved Data, so its coordinates come from
                    // the save, not from the parent's setters.
                    var constructSaveData = context.LoadObj(
                            subConstruct,
                            _ => SimplePools.Spawn<Construct>());
                    Obj.AddSubConstruct(constructSaveData);
                }
            }


            /// <summary>
            /// Runs after every object has loaded. It initialises the map, then places again only
            /// root constructs saved in the Grid state. Sub-constructs are skipped because they
            /// belong to their parent.
            /// </summary>
            protected override void OnLateLoadObj(LoadContext context)
            {
                Main.Battle.ConstructLogic.Map.Init();

                switch (state)
                {
                    case ConstructStates.None:
                        break;
                    case ConstructStates.Temporary:
                        break;
                    case ConstructStates.Grid:
                        if (Obj.IsSubConstruct)
                        {
                            break;
                        }

                        Main.Battle.ConstructLogic.PlaceConstruct(Obj, true, false, true);
                        break;
                    case ConstructStates.Inventory:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(Obj.State.ToString());
                }
            }

            /// <summary>
            /// Saves a reference to the live Data. The item list is written only for dynamic-item
            /// settings, because other settings rebuild their items from the setting in Init. The
            /// turret and each sub-construct are saved through the context, so the tree is saved
            /// recursively.
            /// </summary>
            protected override void OnSaveData(SaveContext context)
            {
                state = Obj.State;
                data = Obj.Data;
                setting = Obj.SettingLogic.Setting;

                if (setting.IsDynamicItems)
                {
                    itemList.Clear();
                    foreach (var item in Obj.Items)
                    {
                        itemList.Add(item.ToSaveData());
                    }
                }

                if (setting.IsTurret)
                {
                    turretSaveData = (Turret.TurretSaveData)context.SaveData(Obj.Turret);
                }

                subConstructs.Clear();
                foreach (var subConstruct in Obj.SubConstructs)
                {
                    var subConstructSaveData = (ConstructSaveData)context.SaveData(subConstruct);
                    subConstructs.Add(subConstructSaveData);
                }
            }
        }
    }
}
