/*
 * Runs one turret in the tower-defence battle. It acts as a logic-framework entity that answers
 * property queries, carries out actions and raises events. In battle, OnUpdate finds targets and
 * then steps an Idle/Reload state machine. Each shot loads bullets from a magazine, which is
 * ordered by load index, into a chamber. It then stores one ShootContext per target in
 * ShootContextDict. A context is settled later: by OnHit, by a timeout in UpdateShootContext, or
 * by the next Shoot. Equipment lives in an EquipmentSlots object that several turrets can share,
 * and mods and statuses hang off the turret. Create turrets through Spawn, which attaches the
 * slots that the equipment code dereferences.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Utility;
using Utility.DataStruct;
using Utility.DataStructure.SmartCollection;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.LogicFramework.Internal;
using Utility.GameSystem.SaveSystem;
using Utility.GameSystem.StatusSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.Mathematics;
using Utility.PoolSystem;
using Utility.Random;
using Utility.SettingSystem;
using Utility.UpdaterSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;
using Pelrero.PerformSystem;
using MinAttribute = Utility.GameSystem.LogicFramework.Definition.MinAttribute;
using RangeAttribute = Utility.GameSystem.LogicFramework.Definition.RangeAttribute;
namespace Pelrero.TurretSystem
{
    /// <summary>
    /// Registered with the logic framework under the "Turret" category. CustomDefiner adds the
    /// TurretStatus category once the enums are loaded.
    /// </summary>
    [LogicDefinition("Turret", "炮塔")]
    [CustomDefiner(typeof(Turret.CustomDefiner))]
    public class Turret : LogicGeneralObject<Turret>, ISavable, ILogicEntityExtension
    {
        #region Save

        /// <summary>
        /// Tells the save system which save-data class holds this turret's state.
        /// </summary>
        public System.Type SaveDataType => typeof(TurretSaveData);

        /// <summary>
        /// Snapshot of the turret. It holds the logic data (state and statistics), its construct,
        /// its equipment slots, the setting of each mod and the turret's own statuses.
        /// </summary>
        public class TurretSaveData : BaseSaveData<Turret>
        {
            public LogicData data;
            public Construct.ConstructSaveData constructSaveData;
            public EquipmentSlots.EquipmentSlotsSaveData equipmentSlotsSaveData;
            public List<TurretModSetting> modSaveDatas = new List<TurretModSetting>();
            public List<TurretStatus.StatusSaveData> statusSaveDatas = new List<TurretStatus.StatusSaveData>();
            /// <summary>
            /// Every check is ANDed, so one bad part makes the whole save invalid. Empty mod or
            /// status lists add no checks and leave the result true.
            /// </summary>
            public override bool IsValid()
            {
                bool valid = true;
                valid &= data != default;
                valid &= equipmentSlotsSaveData.IsValid();
                foreach (var data in modSaveDatas) valid &= data != default;
                foreach (var s in statusSaveDatas) valid &= s.IsValid();
                return valid;
            }
            /// <summary>
            /// Rebuilds the turret in order. The construct comes first. The equipment slots follow,
            /// then the mods and the statuses. The saved logic data is restored last.
            /// </summary>
            protected override void OnLoadObj(LoadContext context)
            {
                // The construct is loaded through the context, so it is resolved the same way as
                // any other saved object.
                Obj.construct = context.LoadObj<Construct>(constructSaveData);
                // The factory creates fresh slots, assigns them to the turret and attaches the
                // turret before returning. Equipment that the slots' own load adds through
                // TryAddEquip therefore reaches this turret.
                context.LoadObj(equipmentSlotsSaveData, _ =>
                 {
                     var equipSlots = new EquipmentSlots();
                     Obj.EquipSlots = equipSlots;
                     equipSlots.AddTurret(Obj);
                     return equipSlots;
                 });
                // Each mod is spawned from the pool and initialised from its saved setting alone.
                // Mod_Add then connects it to the turret and marks the construct as modified.
                foreach (var modSetting in modSaveDatas)
                {
                    var mod = SimplePools.Spawn<TurretMod>();
                    mod.Init(modSetting);
                    Obj.Mod_Add(mod);
                }
                // Statuses are re-added by setting key with their saved source id, lifetime, layer
                // and four values, not restored as objects.
                foreach (var status in statusSaveDatas)
                {
                    Obj.StatusGroup.Add(status.settingKey, status.data.SourceId.Value, status.data.LifeTime,
                        status.data.Layer, status.data.Value_0, status.data.Value_1, status.data.Value_2, status.data.Value_3);
                }
                // A null saved value keeps the LogicData instance the turret already has.
                if (data != null) Obj.logicData = data;
            }
            /// <summary>
            /// Fills this save object from the live turret. The lists are cleared first, so saving
            /// the same object again does not duplicate entries.
            /// </summary>
            protected override void OnSaveData(SaveContext context)
            {
                // Only statuses that are TurretStatus are saved; other status types in the group
                // are skipped.
                statusSaveDatas.Clear();
                foreach (var status in Obj.StatusGroup.statuses)
                {
                    if (status is TurretStatus ts)
                    {
                        var save = context.SaveData(ts);
                        statusSaveDatas.Add((TurretStatus.StatusSaveData)save);
                    }
                }
                // The slots are saved through the context, so their equipment list and shared flag
                // are written by EquipmentSlotsSaveData.OnSaveData.
                context.SaveData<EquipmentSlots.EquipmentSlotsSaveData>(Obj.EquipSlots, out equipmentSlotsSaveData);

                // Mods are stored by setting only. Loading re-initialises each mod from that
                // setting, so nothing else on a mod is kept.
                modSaveDatas.Clear();
                foreach (var mod in Obj.Mods)
                {
                    modSaveDatas.Add(mod.Setting);
                }
                // The logic data is stored by reference, not copied field by field.
                data = Obj.logicData;
                constructSaveData = (Construct.ConstructSaveData)context.SaveData(Obj.construct);

            }
        }
        #endregion

        #region LogicConfig
        /// <summary>
        /// Hooks category setup for the turret definition once its enums are loaded.
        /// </summary>
        private class CustomDefiner : BaseCustomDefiner
        {
            public override void OnEnumsLoaded(LogicCategorySettingObject category)
            {
                base.OnEnumsLoaded(category);
                // Base processing runs first, then the TurretStatus category is bound to
                // TurretStatusSetting on the turret's category.
                C_BaseStatusGroup.SetupCategory(category, "TurretStatus", typeof(TurretStatusSetting));
            }
        }

        #region Logic方法

        #region Querys

        /// <summary>
        /// Answers local property queries by pushing a base value with TryAdd_Base. Keys with no
        /// case here, such as Attack or MagazineSize, go to the base implementation. Every key
        /// marked IsLocal in Properties has a case in this switch.
        /// </summary>
        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                case Properties.ConstructId:
                    return context.TryAdd_Base(construct.Id);
                case Properties.Bullet:
                    return context.TryAdd_Base(BulletNumber);
                case Properties.BulletUsedInMagazine:
                    // Slots emptied since the magazine was last full, floored at zero. A size of 6
                    // with 2 bullets left gives 4. If the size drops below the bullet count, for
                    // example size 3 with 5 bullets, the result is 0, not -2.
                    return context.TryAdd_Base(System.Math.Max(0, MagazineSize - BulletNumber));
                case Properties.Type_IsBase:
                    return context.TryAdd_Base(Setting.IsBaseTurret());
                case Properties.Type_IsAdvanced:
                    return context.TryAdd_Base(!Setting.IsBaseTurret());
                case Properties.Bullet_NoEffectBulletNumber:
                    // Counts only bullets still in the magazine that report IsNoEffect; chambered
                    // bullets are not included.
                    return context.TryAdd_Base(m_magazine.CountIf(p => p.Value.IsNoEffect()));
                case Properties.Statistic_Level_AttackTimes: return context.TryAdd_Base(logicData.levelStatistic.attackTimes);
                case Properties.Statistic_Level_Damage: return context.TryAdd_Base(logicData.levelStatistic.damage);
                case Properties.Statistic_Level_DamageTimes: return context.TryAdd_Base(logicData.levelStatistic.damageTimes);
                case Properties.Statistic_Level_BulletCost: return context.TryAdd_Base(logicData.levelStatistic.bulletCost);
                case Properties.Statistic_Level_ReloadTimes: return context.TryAdd_Base(logicData.levelStatistic.reloadTimes);
                case Properties.Statistic_Wave_AttackTimes: return context.TryAdd_Base(logicData.waveStatistic.attackTimes);
                case Properties.Statistic_Wave_Damage: return context.TryAdd_Base(logicData.waveStatistic.damage);
                case Properties.Statistic_Wave_DamageTimes: return context.TryAdd_Base(logicData.waveStatistic.damageTimes);
                case Properties.Statistic_Wave_BulletCost: return context.TryAdd_Base(logicData.waveStatistic.bulletCost);
                case Properties.Statistic_Wave_ReloadTimes: return context.TryAdd_Base(logicData.waveStatistic.reloadTimes);
                case Properties.MonsterNumberInAttackRange:
                    return context.TryAdd_Base(MonsterNumberInAttackRange());
                case Properties.EquipmentNumber:
                    return context.TryAdd_Base(m_equipments.Count);
                case Properties.SameLevelAdjacentTurrentNumber:
                    return context.TryAdd_Base(SameLevelAdjacentTurretNumber());
                case Properties.AdjacentTurrentNumber:
                    return context.TryAdd_Base(AdjacentTurretNumber());
                case Properties.SameLevelAdjacentRoadNumber:
                    return context.TryAdd_Base(SameLevelAdjacentRoadNumber());
                case Properties.TimeOfReadyShoot:
                    return context.TryAdd_Base(m_timeOfReadyShoot);
                // Parameter 0 is a monster Guid. The query takes the dot product of the monster's
                // path direction with the vector from the turret centre to the monster. A result
                // of zero or below means the monster is heading toward the turret or across it.
                case Properties.MonsterFace:
                    var monsterForFace = LogicCenter.GetEntity<Monster>(context.Parameters[0].AsGuid());
                    Vector3 towardsVec = monsterForFace.Graphic.transform.position - construct.GetCenterPosition();
                    // Example: turret centre at the origin, monster at (5,0,0) moving along
                    // (-1,0,0). The vector is (5,0,0) and the dot is -5, so the result is true.
                    float dot = Vector3.Dot(monsterForFace.Graphic.PathForward, towardsVec);

                    // A monster moving exactly sideways gives a dot of 0 and also counts as
                    // facing.
                    return context.TryAdd_Base(dot <= 0);
                case Properties.IsMonsterInAttackRange:
                    var monster = LogicCenter.GetEntity<Monster>(context.Parameters[0].AsGuid());
                    return context.TryAdd_Base(InAttackRange(monster));
                // Positive when the monster is on a higher grid layer than the construct. For
                // example, monster z 2 and turret z 0 gives 2.
                case Properties.Monster_RelativeLevel:
                    var mid = LogicCenter.GetEntity<Monster>(context.Parameters[0].AsGuid());
                    return context.TryAdd_Base(mid.GetCoord().z - construct.Coord.z);
                // Parameter 0 is an index into the current Targets list, not a monster id, which
                // matches its Param_Number declaration. With no targets the answer is 0.
                case Properties.Monster_DistancePercentage:
                    if (Targets.IsNullOrEmpty()) return context.TryAdd_Base(0);
                    int mid1 = context.Parameters[0].AsInt();
                    // Out-of-range indices are clamped. Index 5 with 3 targets reads Targets[2];
                    // index -1 reads Targets[0].
                    mid1 = NumberEX.Clamp(mid1, 0, Targets.Count - 1, ClampTypes.Clamp);
                    var monster1 = Targets[mid1];
                    // Fraction of its path the monster has covered. For example, 30 out of a path
                    // length of 120 gives 0.25.
                    return context.TryAdd_Base(monster1.Graphic.MoveDistance / monster1.Graphic.PathLength);
                // Reads the shoot context that UseShootContext installs while it settles a hit and
                // resets to null when it finishes. These two shoot queries are meant to be asked
                // during that settlement.
                case Properties.Shoot_Bullets:
                    return context.TryAdd_Base(Data.New(m_shootContext.bullets));
                case Properties.Shoot_UsedBulletNumber:
                    return context.TryAdd_Base(m_shootContext.bullets.Count);
                // The level is at maximum when the construct setting has no upgrade target one
                // step up.
                case Properties.Level_IsMax:
                    return context.TryAdd_Base(!construct.Setting.IsExistUpgradeTarget(1));
                case Properties.Level_Level:
                    return context.TryAdd_Base(construct.Setting.TurretSetting.Level);
                case Properties.ConstructSize:
                    return context.TryAdd_Base(construct.Items.Count);
                case Properties.IsOnMap:
                    return context.TryAdd_Base(construct.IsOnGrid);
                // Bullets already chambered are fired as they are. Otherwise the next shot takes
                // the per-shot cost, limited by what is in the magazine. For example, cost 3 with
                // 2 in the magazine and none chambered gives 2.
                case Properties.Bullet_NextShootUseNumber:
                    if (m_chamberBullets.Count > 0)
                        return context.TryAdd_Base(m_chamberBullets.Count);
                    else
                        return context.TryAdd_Base(System.Math.Min(BulletCostPerShoot, m_magazine.Count));
                // Base value fixed at 1; the MoneyFactor getter reads this key through LocalQuery.
                case Properties.MoneyFactor:
                    return context.TryAdd_Base(1);
                case Properties.IsInBattle:
                    return context.TryAdd_Base(Main.Battle != default);
                case Properties.AcidEffect_Factor:
                    return context.TryAdd_Base(1);
                case Properties.ConstructLevel:
                    // One-based layer from the construct's z. z 0 gives 1, and a turret with no
                    // construct gives 0.
                    return context.TryAdd_Base((construct?.Coord.z ?? -1) + 1);
            }
            // Any key not handled above falls through to the generic logic-entity handling.
            return base.OnQuery(context);
        }

        #endregion

        #region Actions

        /// <summary>
        /// Carries out the turret's actions, reading arguments by the indices that the Actions
        /// attributes declare. Handled actions return true; unknown keys go to the base.
        /// </summary>
        protected override bool OnAction(OnActionContext context)
        {
            switch (context.LocalKey)
            {
                // Parameter 0 is the number of upgrade steps to attempt. The setting picks the
                // highest available target within that many steps. The construct is upgraded only
                // if that target differs from the current setting. The action reports success
                // either way.
                case Actions.ModifyLevel:
                    Data modifyParams0 = context.Parameters[0];
                    int modifyLevel = modifyParams0.AsInt();
                    var constOriginal = construct.Setting;
                    // If no upgrade is available this returns the current setting, and the
                    // comparison below skips the upgrade.
                    var constTarget = constOriginal.GetMaxAvailableUpgradeTarget(modifyLevel);
                    if (constTarget != constOriginal)
                    {
                        Battle.ConstructLogic.Upgrade_RawUpgrade(construct, constTarget);
                    }
                    return true;
                // Looks up the mod setting by key, spawns a mod through the battle, initialises it
                // and attaches it with Mod_Add, which also marks the construct as modified.
                case Actions.AddMod:
                    var modifyParams1 = context.Parameters[0];
                    var modSetting = SettingCenter.GetSetting<TurretModSetting>(modifyParams1.AsString());
                    var turretMod = Main.Battle.SpawnMod();
                    turretMod.Init(modSetting);
                    Mod_Add(turretMod);
                    return true;
                // Parameter 0 is the source turret's Guid. One new mod is spawned for each source
                // mod, built from that mod's setting. The copies are independent of the originals.
                case Actions.CopyTurretMod:
                    var modifyParams2 = context.Parameters[0];
                    var targetEntity = LogicCenter.GetEntity<Turret>(modifyParams2.AsGuid());
                    // The loop walks a temporary list built from the source's mods. When the
                    // source is this turret, Mod_Add grows m_mods without disturbing the loop.
                    using (targetEntity.m_mods.BuildTempList(out var list))
                    {
                        foreach (var mod in list)
                        {
                            var copiedMod = Battle.SpawnMod();
                            copiedMod.Init(mod.SettingLogic.Setting);
                            Mod_Add(copiedMod);
                        }
                    }
                    return true;
                // Loads the given number of fresh bullets one by one. A count of zero or less
                // loads nothing. This path and the one below go through Bullet_LoadOne directly,
                // so the BulletMax cap that Bullet_FillMagazine applies is not used.
                case Actions.Bullet_Load:
                    {
                        Data data = context.Parameters[0];
                        int loadCount = data.AsInt();
                        for (int i = 0; i < loadCount; i++)
                        {
                            Bullet_LoadOne();
                        }
                    }
                    return true;
                // Tops the magazine up to MagazineSize. For example, size 8 with 5 bullets loads
                // 3. The OnLoadBullet events carry false for both first and last flags here.
                case Actions.Bullet_LoadToMagazineSize:
                    int fillCount = System.Math.Max(0, MagazineSize - BulletNumber);
                    for (int i = 0; i < fillCount; i++)
                    {
                        Bullet_LoadOne();
                    }
                    return true;
                // Parameter 0 is an existing bullet's Guid. Bullet_Load ignores bullets that are
                // not in the New or Consumed state.
                case Actions.Bullet_LoadByBulletId:
                    {
                        Data data = context.Parameters[0];
                        var bullet = LogicCenter.GetEntity<Bullet>(data.AsGuid());
                        Bullet_Load(bullet);
                    }
                    return true;
                // Removes matching entries from the magazine. Remaining bullets keep their index
                // keys and m_magazineNextIndex is unchanged, so later loads still go to the back.
                case Actions.Bullet_RemoveAllNoEffectBullet:
                    m_magazine.RemoveAll((int index, Bullet bullet) => bullet.IsNoEffect());
                    return true;
                // Parameter 0 is a base amount. It is scaled by this turret's MoneyFactor and then
                // handed to the battle's own factor handling.
                case Actions.TurretGainMoney:
                    {
                        Data data = context.Parameters[0];
                        double value = data.AsDouble();
                        // Example: a value of 10 with a MoneyFactor of 1.5 passes 15 to
                        // Money_AddWithFactor.
                        double actualValue = MoneyFactor * value;
                        Battle.Money_AddWithFactor(actualValue);
                    }
                    return true;
                // Parameter 0 is a construct setting key. The turret joins the equipment slots of
                // the first other construct built from that setting, then stops. If none exists,
                // nothing changes.
                case Actions.EquipSlot_ShareBySetting:
                    {
                        Data data = context.Parameters[0];
                        var constSetting = SettingCenter.GetSetting<ConstructSetting>(data.AsString());
                        var group = Battle.ConstructLogic.Constructs.GroupBySetting[constSetting];
                        foreach (var other in group)
                        {
                            // The comparison is with this turret's own construct, so a turret
                            // never shares with itself here.
                            if (construct != other)
                            {
                                Equipment_ReferenceSlots(other.Turret);
                                break;
                            }
                        }
                    }
                    return true;
                // Joins the slots of the first other turret on the field with the same Category.
                // If none is found, the turret keeps its own slots.
                case Actions.EquipSlot_ShareWithSameCategory:
                    foreach (var otherConstruct in Battle.ConstructLogic.Constructs.Turrets)
                    {
                        // Both the category match and the identity check are needed; otherwise the
                        // turret could pick itself and Equipment_ReferenceSlots would ignore it.
                        if (otherConstruct.Turret.Setting.Category == Setting.Category && otherConstruct != construct)
                        {
                            Equipment_ReferenceSlots(otherConstruct.Turret);
                            break;
                        }
                    }
                    return true;
                case Actions.EquipSlot_ShareByTurretId:
                    {
                        Data data = context.Parameters[0];
                        var other = LogicCenter.GetEntity<Turret>(data.AsGuid());
                        Equipment_ReferenceSlots(other);
                    }
                    return true;
                // Only fires the performer's visual event; with no performer the action still
                // reports success.
                case Actions.Performer_MonsterEnter:
                    Performer?.InvokeEvent("OnMonsterEnter");
                    return true;
                // Parameters 0 to 7 are the status key, lifetime, layer, four values and the
                // monster Guid, in the order listed in Actions. A monster that cannot be found is
                // skipped silently.
                case Actions.AddStatus_ToMonster:
                    {
                        var data = context.Parameters;
                        var settingKey = data[0].AsString();
                        var lifeTime = data[1].AsDouble();
                        var layer = data[2].AsDouble();
                        var value0 = data[3].AsDouble();
                        var value1 = data[4].AsDouble();
                        var value2 = data[5].AsDouble();
                        var value3 = data[6].AsDouble();
                        var monsterId = data[7].AsGuid();
                        var monster = LogicCenter.GetEntity<Monster>(monsterId);

                        if (monster != default)
                        {
                            // The status is recorded with this turret's Id as its source. The
                            // layer count is scaled by DealBuff_LayerFactor, so layer 2 with a
                            // factor of 1.5 adds 3 layers.
                            monster.StatusGroup.Add(settingKey, Id, lifeTime,
                                layer * DealBuff_LayerFactor, value0, value1, value2, value3);
                        }
                        return true;
                    }
            }
            // Keys not handled above go to the generic logic-entity actions.
            return base.OnAction(context);
        }

        /// <summary>
        /// Hook that the framework calls for each component value returned by a query. Values are
        /// passed through ProcessTurretAttack under the invoking entity's id, which changes only
        /// Attack components.
        /// </summary>
        Data ILogicEntityExtension.ProcessQueryReturnData(OnQueryContext context, string component, Data raw)
        {
            return ProcessTurretAttack(context.InvokerEntity.Id, context.LocalKey, component, raw);
        }

        #region Actions

        /// <summary>
        /// Action keys for the logic framework. The Param_ attributes give each argument's index
        /// and kind, and OnAction reads context.Parameters by those same indices, so the two must
        /// be changed together.
        /// </summary>
        [ActionEnum]
        public static class Actions
        {
            [Action("等级变化"),
            Param_Number(0, "等级")]
            public const string ModifyLevel = "ModifyLevel";
            [Action("添加Mod"),
            Param_Setting(0, typeof(TurretModSetting), "Mod设定")]
            public const string AddMod = "AddMod";
            [Action("复制炮塔前缀"),
            Param_Guid(0, "前缀来源炮塔Id")]
            public const string CopyTurretMod = "CopyTurretMod";
            [Action("子弹/装填普通子弹"),
            Param_Number(0, "数量")]
            public const string Bullet_Load = "Bullet_Load";
            [Action("子弹/装填满普通子弹(弹匣容量)"),]
            public const string Bullet_LoadToMagazineSize = "Bullet_LoadToMagazineSize";
            [Action("子弹/装填指定子弹"),
            Param_Guid(0, "子弹Id")]
            public const string Bullet_LoadByBulletId = "Bullet_LoadByBulletId";
            [Action("子弹/移除所有无效果子弹")]
            public const string Bullet_RemoveAllNoEffectBullet = "Bullet_RemoveAllNoEffectBullet";
            [Action("炮塔获取金钱"),
            Param_Number(0, "value")
            ]
            public const string TurretGainMoney = "TurretGainMoney";
            [Action("装备栏/共享_与指定类型的塔"),
            Param_Setting(0, typeof(ConstructSetting), "炮塔的建筑Setting")]
            public const string EquipSlot_ShareBySetting = "EquipSlot_ShareBySetting";
            [Action("装备栏/共享_与场上其他同类塔"),]
            public const string EquipSlot_ShareWithSameCategory = "EquipSlot_ShareWithSameCategory";
            [Action("装备栏/共享_与指定炮塔"),
            Param_Guid(0, "炮塔Id")]
            public const string EquipSlot_ShareByTurretId = "EquipSlot_ShareByTurretId";
            [Action("演出/触发怪物进入事件"),]
            public const string Performer_MonsterEnter = "Performer_MonsterEnter";

            [Action("添加状态-对敌人"),
            Param_Setting(0, null, "状态设定"),
            Param_Number(1, "生命时长"),
            Param_Number(2, "层数", 1),
            Param_Number(3, "数值0"),
            Param_Number(4, "数值1"),
            Param_Number(5, "数值2"),
            Param_Number(6, "数值3"),
            Param_Guid(7, "敌人Id")]
            public const string AddStatus_ToMonster = "AddStatus_ToMonster";
        }
        #endregion

        #region Events

        /// <summary>
        /// Event keys raised through LocalEvent. Each Param_ list must match the SetParams order at
        /// the raise site. For example, OnLoadBullet passes index, bullet id, isFirst and isLast,
        /// and OnHit on the target also passes the bullet cost.
        /// </summary>
        [EventEnum]
        public static class Events
        {
            [Event("攻击时")]
            public const string OnShoot = "OnShoot";
            [Event("攻击后")]
            public const string OnAfterShoot = "OnAfterShoot";
            [Event("射击目标时"),
            Param_Guid(0, "目标Id")]
            public const string OnShootTarget = "OnShootTarget";
            [Event("射击目标后"),
            Param_Guid(0, "目标Id")]
            public const string OnAfterShootTarget = "OnAfterShootTarget";
            [Event("击中目标时"),
            Param_Guid(0, "目标Id")]
            public const string OnHit = "OnHit";
            [Event("造成伤害前"),
            Param_Guid(0, "目标Id")]
            public const string OnDealDamageBegin = "OnDealDamageBegin";
            [Event("造成伤害时"),
            Param_Guid(0, "目标Id"),
            Param_Number(1, "damage")]
            public const string OnDealDamage = "OnDealDamage";
            [Event("造成伤害后"),
            Param_Guid(0, "目标Id"),
            Param_Number(1, "damage")]
            public const string OnAfterDealDamage = "OnAfterDealDamage";
            [Event("多重攻击后"),
            Param_Bool(0, "是否击杀了怪物", false)]
            public const string OnMultipleAttackEnd = "OnMultipleAttackEnd";
            [Event("暴击时"),
            Param_Guid(0, "怪物id")]
            public const string OnCrit = "OnCrit";
            [Event("非暴击时"),
            Param_Guid(0, "怪物id")]
            public const string OnNotCrit = "OnNotCrit";
            [Event("击杀时"),]
            public const string OnKill = "OnKill";
            [Event("添加子弹时"),
            Param_Number(0, "index"),
            Param_Guid(1, "子弹Id"),
            Param_Bool(2, "是第一发子弹"),
            Param_Bool(3, "是最后一发子弹"),
            ]
            public const string OnLoadBullet = "OnLoadBullet";
            [Event("使用子弹时"),
            Param_Guid(0, "子弹Id")]
            public const string OnUseBullet = "OnUseBullet";
            [Event("换弹时"),]
            public const string OnReload = "OnReload";
            [Event("换弹结束时"),
            Param_Number(0, "添加的子弹数")]
            public const string OnReloadEnd = "OnReloadEnd";
            [Event("素材炮塔_参与合成前"),]
            public const string Ingredient_OnCraft_Begin = "Ingredient_OnCraft_Begin";
            [Event("升级后"),
            Param_Guid(0, "升级后的炮塔Id")]
            public const string OnAfterUpgrade = "OnAfterUpgrade";
            [Event("放置_结束时")]
            public const string OnPlace_End = "OnPlace_End";
            [Event("从地图上拆除_结束时")]
            public const string OnRemoveFromMap_End = "OnRemoveFromMap_End";
        }

        #endregion

        #region Relations

        /// <summary>
        /// Relation names for LogicUtility.Connect. The string literals "Equipments", "Mods" and
        /// "ChamberBullets" used in this class must match these constants.
        /// </summary>
        [RelationEnum]
        public static class Relations
        {
            [Contains("炮塔", "装备", "Equipment", true)]
            public const string Equipments = "Equipments";
            [Contains("炮塔", "炮塔词缀", "TurretMod", true)]
            public const string Mods = "Mods";
            [Contains("炮塔", "上膛子弹", "Bullet", true)]
            public const string ChamberBullets = "ChamberBullets";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property keys. Configurable ones are read through LocalQuery by the getters further
        /// down, and Min and Range give their allowed bounds. IsLocal ones are computed in OnQuery.
        /// MoneyFactor and AcidEffect_Factor are configurable but also get a base of 1 in OnQuery.
        /// </summary>
        [PropertyEnum]
        public static class Properties
        {
            [Guid("建筑Id"),IsLocal]
            public const string ConstructId = "ConstructId";
            [Bool("沉睡", false), Configurable]
            public const string Sleep = "Sleep";

            [NumberComplex("攻击/攻击力"), Min(0), Configurable]
            public const string Attack = "Attack";
            [NumberStandard("攻击/酸液伤害"), Min(0), Configurable]
            public const string AcidDamage = "AcidDamage";

            [NumberStandard("攻击/暴击率"), Min(0), Configurable]
            public const string CritChance = "CritChance";
            [NumberStandard("攻击/暴击伤害"), Min(0), Configurable]
            public const string CritDamage = "CritDamage";
            [NumberStandard("攻击/暴击判定次数"), Min(0), Configurable]
            public const string CritJudgeTimes = "CritJudgeTimes";
            [NumberComplex("攻击/弹匣大小"), Min(1), Configurable]
            public const string MagazineSize = "MagazineSize";
            [NumberComplex("攻击/射击间隔"), Min(0), Configurable]
            public const string ShootInterval = "ShootInterval";

            [NumberStandard("攻击/最小射击间隔"), Min(0), Configurable]
            public const string MinShootInterval = "MinShootInterval";
            [NumberComplex("攻击/换弹时间"), Configurable]
            public const string ReloadTime = "ReloadTime";
            [NumberComplex("攻击/射击弹药消耗"), Configurable, Min(1)]
            public const string BulletCostPerShoot = "BulletCostPerShoot";
            [NumberStandard("攻击/多重攻击"), Configurable]
            public const string MultipleAttack = "MultipleAttack";

            [NumberStandard("攻击/攻击目标数"), Configurable, Range(0, 999)]
            public const string TargetNumberMax = "TargetNumberMax";

            [Bool("攻击/攻击浮动", false), Configurable]
            public const string AttackFloating_Enable = "AttackFloating_Enable";
            [NumberStandard("攻击/攻击浮动最小值"), Configurable]
            public const string AttackFloating_Min = "AttackFloating_Min";

            [NumberStandard("范围/禁止攻击范围"), Configurable, Min(0)]
            public const string DisableAttackRange = "DisableAttackRange";
            [NumberComplex("范围/可攻击范围"), Configurable, Range(0, 999)]
            public const string CanAttackRange = "CanAttackRange";
            [Bool("范围/溅射启用", true), Configurable]
            public const string Splash_Enable = "Splash_Enable";
            [NumberStandard("范围/溅射半径"), Configurable, Min(0)]
            public const string SplashRadius = "SplashRadius";
            [NumberStandard("范围/溅射比例"), Configurable, Min(0)]
            public const string SplashRatio = "SplashRatio";
            [Enum("范围/攻击范围类型", typeof(AttackRangeTypes)), Configurable, CanOverride]
            public const string AttackRangeType = "AttackRangeType";
            [Bool("范围/可攻击上层", false), Configurable, CanOverride]
            public const string AttackFloorType_Above = "AttackFloorType_Above";
            [Bool("范围/可攻击同层", false), Configurable, CanOverride]
            public const string AttackFloorType_Current = "AttackFloorType_Current";
            [Bool("范围/可攻击下层", false), Configurable, CanOverride]
            public const string AttackFloorType_Below = "AttackFloorType_Below";
            [Bool("范围/可攻击地面怪", false), Configurable, CanOverride]
            public const string AttackMonsterType_Ground = "AttackMonsterType_Ground";
            [Bool("范围/可攻击飞行怪", false), Configurable, CanOverride]
            public const string AttackMonsterType_Flying = "AttackMonsterType_Flying";

            [NumberStandard("装备栏"), Configurable]
            public const string EquipmentSlot = "EquipmentSlot";

            [NumberStandard("施加效果/层数系数"), Configurable]
            public const string DealBuff_LayerFactor = "DealBuff_LayerFactor";
            [Number("施加效果/酸液效果的系数", force: true), Configurable]
            public const string AcidEffect_Factor = "AcidEffect_Factor";

            [Bool("等级/是否满级", false), IsLocal]
            public const string Level_IsMax = "Level_IsMax";
            [Number("等级/等级", force: true), IsLocal]
            public const string Level_Level = "Level_Level";

            [Bool("装填限制/启用", false), Configurable]
            public const string ReloadLimit_Enable = "ReloadLimit_Enable";
            [Bool("类型/是基础塔", false), IsLocal]
            public const string Type_IsBase = "Type_IsBase";
            [Bool("类型/是合成塔", false), IsLocal]
            public const string Type_IsAdvanced = "Type_IsAdvanced";
            [Number("装填限制/数量", force: true), Configurable]
            public const string ReloadLimit_Number = "ReloadLimit_Number";



            [Number("剩余子弹数", force: true), IsLocal]
            public const string Bullet = "Bullet";
            [Number("弹匣已使用的子弹数", force: true), IsLocal]
            public const string BulletUsedInMagazine = "BulletUsedInMagazine";
            [Number("装备/当前的数量", force: true), IsLocal]
            public const string EquipmentNumber = "EquipmentNumber";
            [Number("可攻击状态持续时间", force: true), IsLocal]
            public const string TimeOfReadyShoot = "TimeOfReadyShoot";

            [Number("相邻8格通道数量", force: true), IsLocal]
            public const string SameLevelAdjacentRoadNumber = nameof(SameLevelAdjacentRoadNumber);
            [Number("相邻8格炮塔数量", force: true), IsLocal]
            public const string SameLevelAdjacentTurrentNumber = "SameLevelAdjacentTurrentNumber";
            [Number("相邻26格炮塔数量", force: true), IsLocal]
            public const string AdjacentTurrentNumber = "AdjacentTurrentNumber";
            [Number("攻击范围内的怪物数量", force: true), IsLocal]
            public const string MonsterNumberInAttackRange = "MonsterNumberInAttackRange";
            [Number("建筑体积", force: true), IsLocal]
            public const string ConstructSize = "ConstructSize";
            [Number("当前层数", force: true), IsLocal]
            public const string ConstructLevel = "ConstructLevel";
            [Bool("在场上", false), IsLocal]
            public const string IsOnMap = "IsOnMap";

            [Number("统计/关卡/攻击次数", force: true), IsLocal]
            public const string Statistic_Level_AttackTimes = nameof(Statistic_Level_AttackTimes);
            [Number("统计/关卡/造成伤害次数", force: true), IsLocal]
            public const string Statistic_Level_DamageTimes = nameof(Statistic_Level_DamageTimes);
            [Number("统计/关卡/子弹消耗数", force: true), IsLocal]
            public const string Statistic_Level_BulletCost = nameof(Statistic_Level_BulletCost);
            [Number("统计/关卡/造成伤害", force: true), IsLocal]
            public const string Statistic_Level_Damage = nameof(Statistic_Level_Damage);
            [Number("统计/关卡/换弹次数", force: true), IsLocal]
            public const string Statistic_Level_ReloadTimes = nameof(Statistic_Level_ReloadTimes);


            [Number("统计/波次/攻击次数", force: true), IsLocal]
            public const string Statistic_Wave_AttackTimes = nameof(Statistic_Wave_AttackTimes);
            [Number("统计/波次/造成伤害次数", force: true), IsLocal]
            public const string Statistic_Wave_DamageTimes = nameof(Statistic_Wave_DamageTimes);
            [Number("统计/波次/子弹消耗数", force: true), IsLocal]
            public const string Statistic_Wave_BulletCost = nameof(Statistic_Wave_BulletCost);
            [Number("统计/波次/造成伤害", force: true), IsLocal]
            public const string Statistic_Wave_Damage = nameof(Statistic_Wave_Damage);
            [Number("统计/波次/换弹次数", force: true), IsLocal]
            public const string Statistic_Wave_ReloadTimes = nameof(Statistic_Wave_ReloadTimes);

            [Bool("怪物/是否朝向炮塔", false), IsLocal, Param_Guid(0, "怪物Id")]
            public const string MonsterFace = "MonsterFace";
            [Bool("怪物/是否在攻击范围内", false), IsLocal, Param_Guid(0, "怪物Id")]
            public const string IsMonsterInAttackRange = "IsMonsterInAttackRange";
            [Number("怪物/相对层数", force: true), IsLocal, Param_Guid(0, "怪物Id")]
            public const string Monster_RelativeLevel = "Monster_RelativeLevel";
            /// <summary>
            /// Declared with a number parameter because OnQuery treats it as an index into Targets.
            /// </summary>
            [Number("怪物/距离百分比", force: true), IsLocal, Param_Number(0, "怪物Id")]
            public const string Monster_DistancePercentage = "Monster_DistancePercentage";

            [GuidGroup("射击Context/使用的子弹"), IsLocal]
            public const string Shoot_Bullets = "Shoot_Bullets";
            [Number("射击Context/使用的子弹数量", force: true), IsLocal]
            public const string Shoot_UsedBulletNumber = "Shoot_UsedBulletNumber";

            [Bool("攻击力/启用负面值", true), Configurable]
            public const string Attack_NegativeValueEnable = "Attack_NegativeValueEnable";
            [Number("攻击力/加成的效果强度", force: true), Configurable]
            public const string Attack_BonusEffectIntensityFactor = "Attack_BonusEffectIntensityFactor";

            [Bool("攻击力/保持攻击为最大值", false), Configurable]
            public const string Attack_KeepMaxEnable = "Attack_KeepMaxEnable";
            [Number("子弹/无效果子弹数量", force: true), IsLocal]
            public const string Bullet_NoEffectBulletNumber = "Bullet_NoEffectBulletNumber";
            [Number("子弹/下次射击使用的子弹数", force: true), IsLocal]
            public const string Bullet_NextShootUseNumber = "Bullet_NextShootUseNumber";


            [Number("炮塔金钱获取系数", force: true), Configurable]
            public const string MoneyFactor = "MoneyFactor";

            [Bool("在战斗中", false), IsLocal]
            public const string IsInBattle = "IsInBattle";

            [Bool("伤害覆写/每位为9", false), Configurable]
            public const string DamageOverride_DigitTo9 = "DamageOverride_DigitTo9";
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region  Ilogic


        /// <summary>
        /// Cleared only on a logic reset, unlike the plain Reset fields.
        /// </summary>
        [Reset(ResetTypes.LogicReset)]
        public Construct construct;
        [Reset]
        public LogicData logicData = new LogicData();
        /// <summary>
        /// Seconds since the last shot, advanced each battle frame. It is compared with
        /// RealShootInterval to shoot and with ReloadBackSwingTime to start reloading. Shoot uses
        /// the excess to fire catch-up shots.
        /// </summary>
        [Reset]
        private float m_timeOfLastShoot = default;
        /// <summary>
        /// Time spent in the Reload state; Reload runs once this reaches ReloadTime, and then
        /// resets it to 0.
        /// </summary>
        [Reset]
        private float m_timeOfReloading = default;
        /// <summary>
        /// Monsters chosen by FindTargets this frame, nearest to the core first. The list is
        /// cleared at the start of every search.
        /// </summary>
        [Reset]
        public List<Monster> Targets { get; } = new List<Monster>();

        /// <summary>
        /// Grows by the frame time while the turret is off cooldown in Idle, and is zeroed whenever
        /// a shot actually fires. It measures how long the turret has been ready without firing,
        /// and the TimeOfReadyShoot query returns it.
        /// </summary>
        [Reset]
        private float m_timeOfReadyShoot = 0;
        [Reset]
        private int m_targetInAttackRange;
        /// <summary>
        /// Context being settled right now; the Shoot_Bullets and Shoot_UsedBulletNumber queries
        /// read it.
        /// </summary>
        [Reset]
        private ShootContext m_shootContext = default;
        /// <summary>
        /// Pending damage per target monster. Shoot settles and clears every entry before it
        /// creates new ones, so the dictionary only holds contexts from the latest shot. Entries
        /// are pooled objects and must be despawned when removed.
        /// </summary>
        public Dictionary<Monster, ShootContext> ShootContextDict { get; } = new Dictionary<Monster, ShootContext>();

        #region Bullet
        /// <summary>
        /// Upper bound applied by Bullet_FillMagazine to its target size.
        /// </summary>
        private const int BulletMax = 99;

        /// <summary>
        /// Bullets waiting to be fired, keyed by load order. Being sorted, First() is always the
        /// oldest bullet, so the chamber fills first-in, first-out.
        /// </summary>
        [Reset]
        private readonly SortedDictionary<int, Bullet> m_magazine = new SortedDictionary<int, Bullet>();
        [Reset]
        private readonly List<Bullet> m_chamberBullets = new List<Bullet>();
        /// <summary>
        /// Next magazine key, incremented on every load so keys stay unique. Only
        /// Bullet_ClearMagazine sets it back to 0.
        /// </summary>
        private int m_magazineNextIndex;
        /// <summary>
        /// Counter read by RealBulletCostPerShoot and reduced after each shot. The magazine count
        /// is BulletNumber, not this field.
        /// </summary>
        [Reset]
        private int m_bullet;

        public int BulletNumber => m_magazine.Count;

        /// <summary>
        /// Loads bullets until the magazine holds targetSize, capped at BulletMax, and returns how
        /// many were added. If the magazine already holds more than the target, nothing is removed
        /// and 0 is returned.
        /// </summary>
        public int Bullet_FillMagazine(int targetSize)
        {
            targetSize = System.Math.Min(targetSize, BulletMax);

            int addBullets = 0;
            // Equal sizes are not caught here, but the loop below then runs zero times.
            if (targetSize < BulletNumber)
            {
                return addBullets;
            }

            // Counts up from the next free position. For example, 2 bullets with a target of 5
            // loads positions 3, 4 and 5, adding 3. Only position 5 is flagged as last, and none
            // is first, because first is flagged only when the magazine started empty.
            for (int i = BulletNumber + 1; i <= targetSize; i++)
            {
                bool isFirst = i == 1;
                bool isLast = i == targetSize;
                Bullet_LoadOne(isFirst, isLast);
                addBullets++;
            }

            return addBullets;
        }

        /// <summary>
        /// Moves the oldest magazine bullets into the chamber until it holds chamberSize or the
        /// magazine runs out, and returns how many moved. For example, chamberSize 3 with 1
        /// chambered and 5 in the magazine moves 2.
        /// </summary>
        public int Bullet_LoadFromMagazineToChamber(int chamberSize)
        {
            int loadBullets = 0;
            if (chamberSize < m_chamberBullets.Count)
            {
                return loadBullets;
            }

            var needToLoad = chamberSize - m_chamberBullets.Count;

            // Each moved bullet is taken out of the magazine, linked to the turret under
            // ChamberBullets and marked as Chamber.
            while (!m_magazine.IsEmpty() && loadBullets < needToLoad)
            {
                var pair = m_magazine.First();
                var bullet = pair.Value;
                m_magazine.Remove(pair.Key);
                m_chamberBullets.Add(bullet);
                LogicUtility.Connect(Id, bullet.Id, "ChamberBullets");
                bullet.SetState(BulletStates.Chamber);
                loadBullets++;
            }

            return loadBullets;
        }

        /// <summary>
        /// Forgets every magazine entry and restarts keys at 0. Bullets are not disconnected or
        /// despawned here, unlike in Bullet_ClearChamber.
        /// </summary>
        private void Bullet_ClearMagazine()
        {
            m_magazine.Clear();
            m_magazineNextIndex = 0;
        }

        /// <summary>
        /// Returns chambered bullets to the pool after unlinking them; used when battle ends.
        /// </summary>
        private void Bullet_ClearChamber()
        {
            foreach (var bullet in m_chamberBullets)
            {
                LogicUtility.Disconnect(Id, bullet.Id);
                bullet.Despawn();
            }

            m_chamberBullets.Clear();
        }

        /// <summary>
        /// Fires every chambered bullet at once. It adds their count to both statistics, raises
        /// events, unlinks each bullet and marks it Consumed. Consumed bullets are not despawned,
        /// so Bullet_Load can put them back in the magazine.
        /// </summary>
        private void Bullet_ConsumeChamberBullets()
        {
            var costNumber = m_chamberBullets.Count;
            logicData.waveStatistic.bulletCost += costNumber;
            logicData.levelStatistic.bulletCost += costNumber;
            foreach (var b in m_chamberBullets)
            {
                // The turret's OnUseBullet event, carrying the bullet id, runs before the bullet's
                // own OnUse event, while the relation still exists.
                var context = LocalEvent(Events.OnUseBullet);
                context = context.SetParams(b.Id);
                context.Execute();
                context = b.LocalEvent("OnUse");
                context.Execute();
                LogicUtility.Disconnect(Id, b.Id);
                // Consumed is one of the two states that Bullet_Load accepts.
                b.SetState(BulletStates.Consumed);
            }


            m_chamberBullets.Clear();

        }

        private Bullet Bullet_Spawn()
        {
            return SimplePools.Spawn<Bullet>();
        }

        private void Bullet_Despawn(Bullet bullet)
        {
            SimplePools.Despawn(bullet);
        }

        /// <summary>
        /// Spawns a fresh bullet into the back of the magazine. OnLoadBullet is raised before
        /// insertion with the index the bullet is about to take. The index counter is advanced as
        /// the bullet is stored.
        /// </summary>
        private Bullet Bullet_LoadOne(bool isFirst = false, bool isLast = false)
        {
            var bullet = Bullet_Spawn();
            bullet.SetState(BulletStates.Magazine);
            // Handlers therefore see the bullet before it is counted in BulletNumber.
            var addBulletContext = LocalEvent(Events.OnLoadBullet);
            addBulletContext = addBulletContext.SetParams(m_magazineNextIndex, bullet.Id, isFirst, isLast);
            addBulletContext.Execute();

            m_magazine.Add(m_magazineNextIndex++, bullet);
            return bullet;
        }

        /// <summary>
        /// Loads an existing bullet into the back of the magazine. Bullets in any state other than
        /// New or Consumed, such as those already in a magazine or chamber, are ignored.
        /// </summary>
        private void Bullet_Load(Bullet bullet)
        {
            // This guard stops one bullet from being stored twice under two keys.
            if (bullet.State != BulletStates.New && bullet.State != BulletStates.Consumed)
            {
                return;
            }
            var addBulletContext = LocalEvent(Events.OnLoadBullet);
            addBulletContext = addBulletContext.SetParams(m_magazineNextIndex, bullet.Id, false, false);
            addBulletContext.Execute();
            m_magazine.Add(m_magazineNextIndex++, bullet);
            bullet.SetState(BulletStates.Magazine);

        }
        #endregion Bullet

        #region Equipment
        [Reset]
        private readonly List<Equipment> m_equipments = new List<Equipment>();

        /// <summary>
        /// Decides whether the equipment could be added. It refuses equipment that is already on a
        /// turret or not allowed on this turret's kind. Any turret that is neither base nor
        /// advanced throws. Equipment that auto-merges with an identical setting already equipped
        /// is always accepted.
        /// </summary>
        public bool Equipment_CanAdd(Equipment equipment)
        {
            if (equipment.Turret != null) return false;
            if (Setting.IsBaseTurret())
            {
                if (!equipment.EquipTarget_BaseTurret_Enable)
                {
                    Debug.Log("此装备不能放在基础塔上");
                    return false;
                }
            }
            else if (Setting.IsAdvancedTurret())
            {
                if (!equipment.EquipTarget_SpecialTurret_Enable)
                {
                    Debug.Log("此装备不能放在特殊塔上");
                    return false;
                }
            }
            else throw new System.Exception("Unexpected value.");
            // Merging does not use a new slot, so the slot count is not checked.
            if (equipment.Setting.AutoMerge && Equipments.Any(equip => equip.Setting == equipment.Setting)) return true;
            var oldNumber = EquipmentNumber;
            // A trial attach: the equipment is linked and attached, the slot limit is read, then
            // it is detached again. Any effect the equipment has on slot queries while attached is
            // counted. For example, 3 equipped with 3 slots, and equipment that adds a slot, gives
            // 4 <= 4, which is accepted.
            LogicUtility.Connect(Id, equipment.Id, "Equipments");
            equipment.OnAddToTurret(this, false);
            // EquipmentNumber was read before the trial attach, so this asks whether one more item
            // fits.
            var result = oldNumber + 1 <= EquipmentSlot_Final;
            equipment.OnRemoveFromTurret(false);
            LogicUtility.Disconnect(Id, equipment.Id);
            return result;
        }

        /// <summary>
        /// Adds through the shared slots, which hand the equipment, or a reference to it, to every
        /// turret using them. Then the magazine is emptied and refilled so any change to
        /// MagazineSize takes effect at once.
        /// </summary>
        public void Equipment_Add(Equipment equipment)
        {
            if (EquipSlots.TryAddEquip(equipment))
            {
                Bullet_ClearMagazine();
                Bullet_FillMagazine(MagazineSize);
            }
            // Records the largest equipment count seen in any slots for the battle statistics.
            Battle.Statistic_TakeMax("Battle_Max_TurretEquipNumber", EquipSlots.EquipNumber);
        }

        /// <summary>
        /// A reference copy is mapped back to its original, because the slots list holds originals
        /// only. The magazine is then rebuilt to the possibly changed size.
        /// </summary>
        public void Equipment_Remove(Equipment equipment)
        {
            EquipSlots.RemoveEquip(equipment.IsReference ? equipment.ReferencedEquip : equipment);
            Bullet_ClearMagazine();
            Bullet_FillMagazine(MagazineSize);
        }

        /// <summary>
        /// Makes this turret use another turret's equipment slots. If it was the last turret in its
        /// old slots, the original equipment of those slots goes back to the inventory.
        /// </summary>
        private void Equipment_ReferenceSlots(Turret target)
        {
            // A null target or the turret itself is ignored, which keeps the old slots intact.
            if (target == null || target == this) return;
            if (EquipSlots != null)
            {
                // Leaving the old slots first removes this turret's equipment or references before
                // it joins the new set.
                EquipSlots.RemoveTurret(this);
                if (EquipSlots.TurretCount == 0)
                {
                    EquipSlots.GiveBackOriginalEquips();
                }
                EquipSlots = null;
            }
            // Joining through AddTurret gives this turret references to the target's equipment and
            // turns the set into shared mode if it was not already.
            EquipSlots = target.EquipSlots;
            EquipSlots.AddTurret(this);
        }

        [Reset(ResetTypes.LogicReset)]
        public EquipmentSlots EquipSlots { get; private set; }
        /// <summary>
        /// One set of equipment used by one or more turrets. With a single turret (unshared), the
        /// turret holds the original equipment. Once a second turret joins, every turret swaps to
        /// per-turret reference copies and IsShared turns on. m_equipments always holds the
        /// originals.
        /// </summary>
        public class EquipmentSlots : ISavable
        {
            /// <summary>
            /// Set true when a second turret joins. In the shown code only loading sets it
            /// otherwise.
            /// </summary>
            public bool IsShared { get; private set; }
            private readonly List<Turret> m_turrets = new List<Turret>();
            public int TurretCount => m_turrets.Count;
            private readonly List<Equipment> m_equipments = new List<Equipment>();
            public int EquipNumber => m_equipments.Count;
            public IReadOnlyList<Equipment> Equipments => m_equipments;
            public IReadOnlyList<Turret> Turrets => m_turrets;
            private Battle Battle => Main.Battle;
            public System.Type SaveDataType => typeof(EquipmentSlotsSaveData);
            /// <summary>
            /// Set by SetNumberDirty; Update then has the battle check the equipment once and
            /// clears the flag.
            /// </summary>
            private bool m_numberDirty;
            public void Update()
            {
                if (m_numberDirty)
                {
                    m_numberDirty = false;
                    Battle.Equipment_CheckInvalid(this);
                }
            }
            /// <summary>
            /// Three cases. First turret in unshared slots: it takes the originals directly. A
            /// later turret joining unshared slots: every existing turret swaps its originals for
            /// references, the set becomes shared, and the newcomer gets references. Already
            /// shared: the newcomer just gets references.
            /// </summary>
            public void AddTurret(Turret newTurret)
            {
                if (!IsShared)
                {
                    // An empty turret list here means the newcomer is the first and sole owner.
                    if (m_turrets.Count == 0)
                    {
                        foreach (var equip in m_equipments)
                        {
                            newTurret.Equipment_InternalAdd(equip);
                        }
                    }
                    else
                    {
                        // Each existing owner drops the original and takes a reference to the same
                        // equipment, so no two turrets hold one original object.
                        foreach (var turret in m_turrets)
                        {
                            foreach (var equip in m_equipments)
                            {
                                turret.Equipment_InternalRemove(equip);
                                turret.Equipment_InternalAddReference(equip);
                            }
                        }
                        IsShared = true;
                        foreach (var equip in m_equipments)
                        {
                            newTurret.Equipment_InternalAddReference(equip);
                        }
                    }
                }
                else
                {
                    // In shared mode every turret, including the newcomer, holds its own reference
                    // to each original.
                    foreach (var equip in m_equipments)
                    {
                        newTurret.Equipment_InternalAddReference(equip);
                    }
                }
                m_turrets.Add(newTurret);
            }

            /// <summary>
            /// A turret leaving shared slots drops only its references. In unshared slots the
            /// battle moves the turret's equipment to the inventory. Either way the turret is then
            /// removed from the member list.
            /// </summary>
            public void RemoveTurret(Turret turret)
            {
                if (IsShared)
                {
                    foreach (var equip in m_equipments)
                    {
                        turret.Equipment_InternalRemoveReference(equip);
                    }
                }
                else
                {
                    Battle.Equipment_RemoveAllFromTurretToInventory(turret);
                }
                m_turrets.Remove(turret);
            }

            /// <summary>
            /// Gives each member turret the new equipment, either directly (unshared) or as a
            /// reference (shared), then records the original. It returns true in every case.
            /// </summary>
            public bool TryAddEquip(Equipment equipment)
            {
                if (IsShared)
                {
                    foreach (var turret in m_turrets)
                    {
                        turret.Equipment_InternalAddReference(equipment);
                    }
                }
                else
                {
                    foreach (var turret in m_turrets)
                    {
                        turret.Equipment_InternalAdd(equipment);
                    }
                }
                m_equipments.Add(equipment);
                return true;
            }

            /// <summary>
            /// Mirrors TryAddEquip: each member drops the reference or the original, then the
            /// original is forgotten. It returns true in every case.
            /// </summary>
            public bool RemoveEquip(Equipment equipment)
            {
                if (IsShared)
                {
                    foreach (var turret in m_turrets)
                    {
                        turret.Equipment_InternalRemoveReference(equipment);
                    }
                }
                else
                {
                    foreach (var turret in m_turrets)
                    {
                        turret.Equipment_InternalRemove(equipment);
                    }
                }
                m_equipments.Remove(equipment);
                return true;
            }

            /// <summary>
            /// Returns every original to the battle inventory and empties the list. Callers do this
            /// only once no turret remains in the slots.
            /// </summary>
            public void GiveBackOriginalEquips()
            {
                foreach (var equip in m_equipments)
                {
                    Battle.InventoryAddEquipment(equip);
                }
                m_equipments.Clear();
            }

            /// <summary>
            /// Largest EquipmentSlot value among the member turrets, 0 when there are none. For
            /// example, turrets with 2 and 4 slots give 4, so a shared set gets the biggest
            /// capacity.
            /// </summary>
            public int GetEquipmentSlotMax()
            {
                int max = 0;
                foreach (var turret in m_turrets)
                {
                    max = System.Math.Max(max, turret.EquipmentSlot);
                }
                return max;
            }

            public void SetNumberDirty()
            {
                m_numberDirty = true;
            }

            /// <summary>
            /// Save form of the slots: the shared flag and the saved originals.
            /// </summary>
            public class EquipmentSlotsSaveData : BaseSaveData<EquipmentSlots>
            {
                public bool isShared;
                public List<Equipment.EquipmentSaveData> equipmentSaveDatas = new List<Equipment.EquipmentSaveData>();
                public override bool IsValid()
                {
                    bool valid = true;
                    foreach (var data in equipmentSaveDatas) valid &= data.IsValid();
                    return valid;
                }

                protected override void OnLoadObj(LoadContext context)
                {
                    // The flag is restored before any equipment is added, so TryAddEquip picks
                    // references or originals correctly.
                    Obj.IsShared = isShared;
                    foreach (var s in equipmentSaveDatas)
                    {
                        var equip = context.LoadObj<Equipment>(s);
                        // Each loaded item is re-linked to the battle under BattleEquipments
                        // before it is handed to the member turrets.
                        LogicUtility.Connect(Main.Battle.Id, equip.Id, "BattleEquipments");
                        Obj.TryAddEquip(equip);
                    }
                }

                protected override void OnSaveData(SaveContext context)
                {
                    isShared = Obj.IsShared;
                    context.SaveDatas<Equipment.EquipmentSaveData>(Obj.Equipments, equipmentSaveDatas);
                }
            }
        }

        /// <summary>
        /// Attaches one equipment object (an original or a reference) to this turret. It links the
        /// relation, notifies the equipment, records it and calls onEquipmentAdd on every turret in
        /// the slots. It then raises the equipment's Turret_OnAddToTurret_End event with this
        /// turret's id, and the performer's equip event.
        /// </summary>
        private void Equipment_InternalAdd(Equipment equipment)
        {
            LogicUtility.Connect(Id, equipment.Id, "Equipments");
            equipment.OnAddToTurret(this);
            m_equipments.Add(equipment);
            // Uses the EquipSlots field, so the turret must be assigned its slots before this
            // runs, as Spawn and the load factory do.
            foreach (var turret in EquipSlots.Turrets)
            {
                turret.onEquipmentAdd?.Invoke(equipment);
            }

            {
                // Raised after the equipment is in m_equipments, so handlers see it as already
                // equipped.
                var context = equipment.LocalEvent("Turret_OnAddToTurret_End");
                context = context.SetParams(Id);
                context.Execute();
            }

            Performer?.InvokeEvent("OnEquipEquipment");
        }

        /// <summary>
        /// Maps each original to the reference copy this turret holds, so the copy can be found and
        /// destroyed when the original leaves.
        /// </summary>
        [Reset]
        private readonly Dictionary<Equipment, Equipment> m_referenceEquipDict = new Dictionary<Equipment, Equipment>();
        /// <summary>
        /// Gives this turret a reference copy of an original. An original already mapped is not
        /// added again, so each original yields at most one reference per turret.
        /// </summary>
        public void Equipment_InternalAddReference(Equipment originalEquip)
        {
            var referencedEquip = Battle.Equipment_SpawnReference(originalEquip);
            // The copy is spawned before this check; on a duplicate the new copy is not recorded
            // or attached.
            if (m_referenceEquipDict.ContainsKey(originalEquip))
            {
                return;
            }
            m_referenceEquipDict.Add(originalEquip, referencedEquip);
            Equipment_InternalAdd(referencedEquip);
        }

        /// <summary>
        /// Detaches an equipment object. Turret_OnRemoveFromTurret_Begin is raised first, while the
        /// relation and the list entry still exist. Then the object is unlinked and notified,
        /// removed from the list, and onEquipmentRemoved is invoked on every turret in the slots.
        /// </summary>
        private void Equipment_InternalRemove(Equipment equipment)
        {
            // Handlers of this event can still query the equipment as attached.
            var onRemoveContext = equipment.LocalEvent("Turret_OnRemoveFromTurret_Begin");
            onRemoveContext = onRemoveContext.SetParams(Id);
            onRemoveContext.Execute();
            LogicUtility.Disconnect(Id, equipment.Id);
            equipment.OnRemoveFromTurret();
            m_equipments.Remove(equipment);
            foreach (var turret in EquipSlots.Turrets)
            {
                turret?.onEquipmentRemoved?.Invoke(equipment);
            }
        }

        /// <summary>
        /// Finds this turret's copy of the original, forgets the mapping, detaches the copy and
        /// destroys it. The Dictionary indexer throws KeyNotFoundException if the original was
        /// never referenced by this turret.
        /// </summary>
        private void Equipment_InternalRemoveReference(Equipment originalEquip)
        {
            var equip = Equipment_GetReferenced(originalEquip);
            // The mapping is dropped before detaching, so a later AddReference for the same
            // original creates a fresh copy.
            m_referenceEquipDict.Remove(originalEquip);
            Equipment_InternalRemove(equip);
            Battle.Equipment_Destroy(equip, false);
        }

        private Equipment Equipment_GetReferenced(Equipment originalEquip)
        {
            return m_referenceEquipDict[originalEquip];
        }
        #endregion Equipment

        #region Mod

        [Reset]
        private readonly List<TurretMod> m_mods = new List<TurretMod>();
        /// <summary>
        /// Adds the mod, sets its owner and links it under Mods. onAddModEnd then runs and the
        /// construct is marked as modified.
        /// </summary>
        public void Mod_Add(TurretMod mod)
        {
            m_mods.Add(mod);
            mod.turret = this;
            LogicUtility.Connect(Id, mod.Id, "Mods");
            onAddModEnd?.Invoke(mod);
            construct.SetModified();
        }

        /// <summary>
        /// Only the owning turret may remove a mod; any other turret throws. The owner is cleared
        /// and the link removed before onRemoveModEnd runs.
        /// </summary>
        public void Mod_Remove(TurretMod mod)
        {
            if (mod.turret != this)
            {
                throw new System.Exception("Wrong TurretMod param.");
            }
            m_mods.Remove(mod);
            mod.turret = null;
            LogicUtility.Disconnect(Id, mod.Id);
            onRemoveModEnd?.Invoke(mod);
        }

        #endregion Mod



        /// <summary>
        /// Callbacks for other code; all four are cleared on reset.
        /// </summary>
        [Reset]
        public System.Action<TurretMod> onAddModEnd;
        [Reset]
        public System.Action<TurretMod> onRemoveModEnd;
        [Reset]
        public System.Action<Equipment> onEquipmentAdd;
        [Reset]
        public System.Action<Equipment> onEquipmentRemoved;

        public const string CategoryKey = "Turret";

        [ComponentAttribute]
        public C_LogicSettingLogic<TurretSetting> SettingLogic { get; } = new C_LogicSettingLogic<TurretSetting>();

        [ComponentAttribute]
        public C_TurretStatusGroup StatusGroup { get; } = new C_TurretStatusGroup();

        public float TimeOfReloading => m_timeOfReloading;
        public States State => logicData.state;
        /// <summary>
        /// Delay after the last shot before an empty turret starts reloading. It is capped at 1
        /// second, and since ReloadTime equals ShootInterval it is the shot interval up to 1. An
        /// interval of 0.4 gives 0.4; 2.5 gives 1.
        /// </summary>
        private float ReloadBackSwingTime => System.Math.Min(ReloadTime, 1);
        private Battle Battle => Main.Battle;
        private IRandomSource Rnd => SystemRandom.Inst;

        public TurretPerformer Performer => construct.TurretPerformer;
        /// <summary>
        /// Layer of the first target, or the turret's own layer when there are no targets.
        /// </summary>
        public int TargetFloor => Targets.Count > 0 ? (Targets[0].CurrentFloor) : CurrentFloor;

        public int CurrentFloor => GetCurrentFloor();

        public Category TurretCategory => Setting.Category;

        public TurretSetting Setting => SettingLogic.Setting;

        public IReadOnlyList<Equipment> Equipments => m_equipments;
        public IReadOnlyList<TurretMod> Mods => m_mods;

        public Statistic LevelStatistic => logicData.levelStatistic;
        public Statistic WaveStatistic => logicData.waveStatistic;
        public Statistic LastWaveStatistic => logicData.lastWaveStatistic;

        public double Attack => LocalQuery(Properties.Attack).ExecuteAsDouble();
        public bool Attack_NegativeValueEnable => LocalQuery(Properties.Attack_NegativeValueEnable).ExecuteAsBool();
        public double Attack_BonusEffectIntensityFactor => LocalQuery(Properties.Attack_BonusEffectIntensityFactor).ExecuteAsDouble();
        public double AcidDamage => LocalQuery(Properties.AcidDamage).ExecuteAsDouble();
        public float CritChance => LocalQuery(Properties.CritChance).ExecuteAsFloat();
        public float CritDamage => LocalQuery(Properties.CritDamage).ExecuteAsFloat();
        /// <summary>
        /// Reads only the Multiplier component of CritDamage; a null component means no multiplier
        /// and returns 1.
        /// </summary>
        public float CritDamage_Factor
        {
            get
            {
                var data= LocalQuery(Properties.CritDamage, "Multiplier").Execute();
                if (data.IsNull)
                    return 1;
                else
                    return data.AsFloat();
            }
        }
        public int CritJudgeTimes => LocalQuery(Properties.CritJudgeTimes).ExecuteAsInt();
        public float ShootInterval => LocalQuery(Properties.ShootInterval).ExecuteAsFloat();
        public float MinShootInterval => LocalQuery(Properties.MinShootInterval).ExecuteAsFloat();
        /// <summary>
        /// Reload duration equals the shoot interval; the ReloadTime property key is not read by
        /// this getter.
        /// </summary>
        public float ReloadTime => ShootInterval;
        public float RealShootInterval => GetShootIntervalResult();
        public int TargetNumberMax => LocalQuery(Properties.TargetNumberMax).ExecuteAsInt();
        public int MagazineSize => LocalQuery(Properties.MagazineSize).ExecuteAsInt();
        public int DisableAttackRange => LocalQuery(Properties.DisableAttackRange).ExecuteAsInt();
        /// <summary>
        /// Reading the attack range also records its largest value in the game statistics whenever
        /// a game and a battle exist.
        /// </summary>
        public int CanAttackRange
        {
            get
            {
                int can = LocalQuery(Properties.CanAttackRange).ExecuteAsInt();
                if (Main.Game != null && Main.Battle != null)
                {
                    Main.Game.Statistic_TakeMax("Battle_Max_TurretCanAttackRange", can);
                }
                return can;
            }
        }
        public int BulletCostPerShoot => LocalQuery(Properties.BulletCostPerShoot).ExecuteAsInt();
        /// <summary>
        /// Bullets charged per shot: BulletCostPerShoot limited by the m_bullet counter.
        /// </summary>
        public int RealBulletCostPerShoot => System.Math.Min(m_bullet, BulletCostPerShoot);
        public int MultipleAttack => LocalQuery(Properties.MultipleAttack).ExecuteAsInt();
        public int EquipmentSlot => LocalQuery(Properties.EquipmentSlot).ExecuteAsInt();
        /// <summary>
        /// Slot capacity for add checks: the largest among turrets sharing the slots, or this
        /// turret's own value when it has no slots.
        /// </summary>
        public int EquipmentSlot_Final => EquipSlots?.GetEquipmentSlotMax() ?? EquipmentSlot;
        public int EquipmentNumber => LocalQuery(Properties.EquipmentNumber).ExecuteAsInt();
        public AttackRangeTypes AttackRangeType => LocalQuery(Properties.AttackRangeType).ExecuteAsEnum<AttackRangeTypes>();
        public bool Splash_Enable => LocalQuery(Properties.Splash_Enable).ExecuteAsBool();
        public float SplashRadius => LocalQuery(Properties.SplashRadius).ExecuteAsFloat();
        public float SplashRatio => LocalQuery(Properties.SplashRatio).ExecuteAsFloat();
        public bool Sleep => LocalQuery(Properties.Sleep).ExecuteAsBool();
        public bool AttackFloating_Enable => LocalQuery(Properties.AttackFloating_Enable).ExecuteAsBool();
        public double AttackFloating_Min => LocalQuery(Properties.AttackFloating_Min).ExecuteAsDouble();
        public double DealBuff_LayerFactor => LocalQuery(Properties.DealBuff_LayerFactor).ExecuteAsDouble();
        public double AcidEffect_Factor => LocalQuery(Properties.AcidEffect_Factor).ExecuteAsDouble();
        public bool ReloadLimit_Enable => LocalQuery(Properties.ReloadLimit_Enable).ExecuteAsBool();
        public int ReloadLimit_Number => LocalQuery(Properties.ReloadLimit_Number).ExecuteAsInt();
        public bool AttackFloorType_Above => LocalQuery(Properties.AttackFloorType_Above).ExecuteAsBool();
        public bool AttackFloorType_Current => LocalQuery(Properties.AttackFloorType_Current).ExecuteAsBool();
        public bool AttackFloorType_Below => LocalQuery(Properties.AttackFloorType_Below).ExecuteAsBool();
        public bool AttackMonsterType_Ground => LocalQuery(Properties.AttackMonsterType_Ground).ExecuteAsBool();
        public bool AttackMonsterType_Flying => LocalQuery(Properties.AttackMonsterType_Flying).ExecuteAsBool();
        public double MoneyFactor => LocalQuery(Properties.MoneyFactor).ExecuteAsDouble();
        public bool DamageOverride_DigitTo9 => LocalQuery(Properties.DamageOverride_DigitTo9).ExecuteAsBool();

        /// <summary>
        /// Factory for turrets. It takes a pooled instance, applies the setting and gives it new
        /// slots with itself as the first member. Equipment methods dereference EquipSlots, so
        /// turrets need this setup.
        /// </summary>
        public static Turret Spawn(TurretSetting setting)
        {
            var obj = SimplePools.Spawn<Turret>();
            obj.SettingLogic.SetSetting(setting);
            obj.EquipSlots = new EquipmentSlots();
            obj.EquipSlots.AddTurret(obj);
            return obj;
        }
        #endregion 

        #region API

        public void SetConstruct(Construct _construct)
        {
            construct = _construct;
        }

        /// <summary>
        /// Pending shoot contexts are pooled objects, so they go back to the pool before the turret
        /// itself is despawned.
        /// </summary>
        protected override void OnDespawn(PoolEventContext context)
        {
            foreach (var s in ShootContextDict.Values) SimplePools.Despawn(s);
            ShootContextDict.Clear();
            base.OnDespawn(context);
        }

        /// <summary>
        /// Only turrets placed on the grid get a fresh, full magazine at wave start.
        /// </summary>
        public void OnWaveStart()
        {
            if (construct.IsOnGrid)
            {
                Bullet_ClearMagazine();
                Bullet_FillMagazine(MagazineSize);
            }
        }

        /// <summary>
        /// The placement event runs before the refill, so effects applied by its handlers are
        /// reflected in MagazineSize.
        /// </summary>
        public void OnAfterPlace()
        {
            var context = LocalEvent(Events.OnPlace_End);
            context.Execute();
            Bullet_ClearMagazine();
            Bullet_FillMagazine(MagazineSize);
        }

        /// <summary>
        /// Leaves the current slots, returning the originals to the inventory if no turret is left,
        /// and starts over with new slots of its own. OnRemoveFromMap_End is raised at the end.
        /// </summary>
        public void OnAfterRemove()
        {
            EquipSlots.RemoveTurret(this);
            if (EquipSlots.TurretCount == 0)
            {
                EquipSlots.GiveBackOriginalEquips();
            }
            EquipSlots = null;
            EquipSlots = new EquipmentSlots();
            EquipSlots.AddTurret(this);

            using (Buffers.SpawnList(EquipSlots.Equipments, out var equips))
            {
                foreach (var equip in equips)
                {
                    if (!equip.Setting.DisableRemove)
                        Battle.Equipment_TryMoveFromTurretToInventory(equip);
                }
                var context = LocalEvent(Events.OnRemoveFromMap_End);
                context.Execute();
            }
        }

        #region Battle


        /// <summary>
        /// Prepares for a battle stage. The turret goes to Idle with all timers and the wave
        /// statistic at zero, targets and pending contexts are dropped, and the magazine is
        /// refilled. lastWaveStatistic is left alone; ClearLastWaveStatistic resets it separately.
        /// </summary>
        public void OnStageBattle_Enter()
        {
            if (Performer)
            {
                Performer.IsInBattle = true;
            }
            logicData.state = States.Idle;
            m_timeOfLastShoot = default;
            m_timeOfReloading = default;
            m_timeOfReadyShoot = default;
            logicData.waveStatistic = default;
            Targets.Clear();
            ClearShootContextDict();
            Bullet_ClearMagazine();
            Bullet_FillMagazine(MagazineSize);
        }

        /// <summary>
        /// Zeroes every counter of the previous wave's statistic by assigning the struct default.
        /// </summary>
        public void ClearLastWaveStatistic()
        {
            logicData.lastWaveStatistic = default;
        }

        /// <summary>
        /// Drops targets and pending contexts, despawns chambered bullets and empties the magazine.
        /// </summary>
        public void OnStageBattle_Exit()
        {
            if (Performer)
            {
                Performer.IsInBattle = false;
            }
            Targets.Clear();
            ClearShootContextDict();
            Bullet_ClearChamber();
            Bullet_ClearMagazine();
        }

        public void OnSelect()
        {
        }

        public void OnCancelSelect()
        {
        }

        /// <summary>
        /// Each frame, the performer and slot bookkeeping run even outside battle. The combat part
        /// runs only in battle and when the turret is not asleep. It settles expired contexts,
        /// advances the shot timer and refreshes targets, then steps the Idle/Reload state.
        /// </summary>
        protected override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);
            if (Performer)
            {
                context.Update(Performer);
            }
            EquipSlots?.Update();
            // Everything below needs an active battle; outside it the turret neither shoots nor
            // reloads.
            if (!Main.Battle.StageBattleLogic.inBattle) return;
            if (Sleep) return;

            // Settling runs before the timer and targets change, so expired hits land before any
            // new shot replaces the contexts.
            UpdateShootContext(context.dt);
            m_timeOfLastShoot += context.dt;

            FindTargets();

            switch (logicData.state)
            {
                case States.Idle:
                    // An empty magazine starts a reload at once if the turret has not attacked
                    // this wave, or after the back-swing delay. For example, with an interval of
                    // 0.5 the reload starts 0.5 s after the last shot. Until then control falls
                    // through, and Shoot returns at once because there are no bullets.
                    if (BulletNumber < 1)
                    {
                        if (logicData.waveStatistic.attackTimes == 0 || ReloadBackSwingTime <= m_timeOfLastShoot)
                        {
                            StartReload();
                            break;
                        }
                    }
                    // The first attack of a wave ignores the cooldown. After that a shot needs
                    // RealShootInterval seconds since the last one.
                    if (logicData.waveStatistic.attackTimes == 0 || RealShootInterval <= m_timeOfLastShoot)
                    {
                        m_timeOfReadyShoot += context.dt;
                        Shoot(Targets);
                    }
                    break;
                // A reload lasts ReloadTime seconds of battle frames; Reload refills and may shoot
                // immediately.
                case States.Reload:
                    m_timeOfReloading += context.dt;
                    if (ReloadTime <= m_timeOfReloading)
                    {
                        Reload();
                    }
                    break;
            }

        }

        /// <summary>
        /// Called with the monsters a shot has reached. Each pending context for them is settled,
        /// returned to the pool and removed. Monsters without a context are only removed.
        /// </summary>
        public void OnHit(List<Monster> targets)
        {
            foreach (var monster in targets)
            {
                ShootContext shootContext;
                if (ShootContextDict.TryGetValue(monster, out shootContext))
                {
                    UseShootContext(shootContext);
                    SimplePools.Despawn(shootContext);
                }
                ShootContextDict.Remove(monster);
            }
        }

        /// <summary>
        /// Applies one context's damage to its target context.multiple times. Null or already used
        /// contexts are skipped. The context is installed as current so queries such as
        /// Shoot_Bullets can see it, and it is reset to null afterwards.
        /// </summary>
        private void UseShootContext(ShootContext context)
        {
            var target = context.target;
            var fromTurret = context.source;

            // A null target or a context flagged used is not settled again.
            if (target == null || context.used) return;
            SetCurrentShootContext(context);
            // Life is captured before any hit, so OnMultipleAttackEnd fires only for targets alive
            // when settlement began.
            bool isAlive = target.State == Monster.MonsterStates.Alive;
            int multiple = context.multiple;

            double realDamage;
            EventContext eventContext;
            // Example: multiple 3 and the target dies on the first hit. The remaining two passes
            // take the dead branch and only show damage numbers.
            while (0 < multiple--)
            {
                // A dead target gets no events or damage, only a displayed number. The number is
                // the damage after absorb and reduction, passed through the context's damage
                // override.
                if (target.State == Monster.MonsterStates.Dead)
                {
                    realDamage = context.ProcessDamageOverride(target.GetDamageWithAbsorbRateAndReduction(context.damage));
                    target.AddDamageNumber(realDamage, context.IsCrit, context.type);
                }
                else
                {
                    //命中
                    eventContext = fromTurret.LocalEvent(Events.OnHit);
                    eventContext = eventContext.SetParams(context.target.Id);
                    eventContext.Execute();
                    eventContext = target.LocalEvent(Events.OnHit);
                    eventContext = eventContext.SetParams(context.source.Id, context.bulletCost);
                    eventContext.Execute();

                    context.SettleMainDamage();
                    context.SettleSplashDamage();
                }
            }
            // The event carries whether the context recorded a kill.
            if (isAlive)
            {
                eventContext = fromTurret.LocalEvent(Events.OnMultipleAttackEnd);
                eventContext = eventContext.SetParams(context.isKill);
                eventContext.Execute();
            }

            // The current context is cleared so later queries do not read a settled one.
            SetCurrentShootContext(null);
        }

        #region API

        /// <summary>
        /// Advances each pending context's timer. Those whose CheckTime passes are settled and
        /// pooled. The dictionary cannot be changed while it is enumerated, so keys are collected
        /// in a buffer and removed afterwards.
        /// </summary>
        private void UpdateShootContext(float dt)
        {
            using (Buffers.SpawnList<Monster>(out var toClear))
            {
                foreach (var pair in ShootContextDict)
                {
                    var context = pair.Value;
                    context.shootTime += dt;
                    if (context.CheckTime())
                    {
                        UseShootContext(context);
                        toClear.Add(pair.Key);
                        SimplePools.Despawn(context);
                    }
                }
                // Removal happens here, after enumeration ends.
                foreach (var monster in toClear)
                {
                    ShootContextDict.Remove(monster);
                }
            }
        }

        /// <summary>
        /// Bit flags for which layers a turret may hit; the combined members are ORs of the bits.
        /// For example, ExceptCurrent is Below | Above = 1 | 4 = 5.
        /// </summary>
        [System.Flags]
        public enum AttackFloorTypes
        {
            [InspectorName("下层")]
            Below = 1,
            [InspectorName("当前层")]
            Current = 2,
            [InspectorName("上层")]
            Above = 4,
            [InspectorName("无")]
            None = 0,
            [InspectorName("下层和本层")]
            BelowAndCurrent = 3,
            [InspectorName("非本层")]
            ExceptCurrent = 5,
            [InspectorName("本层和上层")]
            CurrentAndAbove = 6,
            [InspectorName("所有层")]
            All = 7
        }

        /// <summary>
        /// Bit flags for monster kinds; All is Ground | Flying = 3.
        /// </summary>
        [System.Flags]
        public enum AttackMonsterTypes
        {
            [InspectorName("地面怪")]
            Ground = 1,
            [InspectorName("飞行怪")]
            Flying = 2,
            [InspectorName("无")]
            None = 0,
            [InspectorName("所有")]
            All = 3,
        }
        /// <summary>
        /// Builds the layer flags from the three configurable booleans. For example, above and
        /// below without current gives ExceptCurrent (5), and none gives None.
        /// </summary>
        public AttackFloorTypes GetAttackFloorType()
        {
            AttackFloorTypes floorTypes = AttackFloorTypes.None;
            if (AttackFloorType_Above) floorTypes |= AttackFloorTypes.Above;
            if (AttackFloorType_Current) floorTypes |= AttackFloorTypes.Current;
            if (AttackFloorType_Below) floorTypes |= AttackFloorTypes.Below;
            return floorTypes;
        }

        /// <summary>
        /// Builds the monster-kind flags from the two booleans in the same way.
        /// </summary>
        public AttackMonsterTypes GetAttackMonsterType()
        {
            AttackMonsterTypes monsterTypes = AttackMonsterTypes.None;
            if (AttackMonsterType_Ground) monsterTypes |= AttackMonsterTypes.Ground;
            if (AttackMonsterType_Flying) monsterTypes |= AttackMonsterTypes.Flying;
            return monsterTypes;
        }

        /// <summary>
        /// Grid cell under the performer's transform; this needs a performer.
        /// </summary>
        public CubicGridCoord GetCoord()
        {
            return Battle.ConstructLogic.Map.PosToCoord(Performer.transform.position);
        }

        public Vector3 GetPosition()
        {
            return Performer.transform.position;
        }

        /// <summary>
        /// One-based floor: z 0 is floor 1.
        /// </summary>
        public int GetCurrentFloor()
        {
            return GetCoord().z + 1;
        }

        /// <summary>
        /// Post-processing for Attack query components only; other properties, or an id that is not
        /// a live turret, return the raw value. Negative-value filtering runs before the intensity
        /// factor.
        /// </summary>
        public static Data ProcessTurretAttack(System.Guid id, string property, string component, Data raw)
        {
            if (property != Properties.Attack)
                return raw;

            var turret = GeneralObject.Get<Turret>(id);
            if (turret == null) return raw;

            raw = TryFilterAttackNegativeValue(turret, component, raw);
            raw = TryApplyBonusEffectIntensityFactor(turret, component, raw);
            return raw;
        }

        /// <summary>
        /// When negative attack values are disabled, penalties are dropped. Additive components
        /// below 0 and multiplier components below 1 become Null. For example, Added -5 or
        /// Multiplier 0.8 becomes Null, while Added 3 or Multiplier 1.2 pass through.
        /// </summary>
        private static Data TryFilterAttackNegativeValue(Turret turret, string component, Data raw)
        {
            if (turret.Attack_NegativeValueEnable) return raw;
            switch (component)
            {
                case "Base":
                case "ExtraAdded":
                case "ExtraRatio":
                case "Added":
                    if (raw < 0)
                        return Utility.DataStruct.Data.Null;
                    break;
                case "BaseMultiplier":
                case "ExtraAddedMultiplier":
                case "ExtraMultiplier":
                case "Multiplier":
                    if (raw < 1)
                        return Utility.DataStruct.Data.Null;
                    break;
            }
            return raw;
        }

        /// <summary>
        /// Scales bonus strength. Additive components are multiplied by the factor, and multipliers
        /// have only their excess over 1 scaled. For example, factor 2 turns Added 10 into 20 and
        /// Multiplier 1.4 into 1.8. The Base component is left unscaled.
        /// </summary>
        private static Data TryApplyBonusEffectIntensityFactor(Turret turret, string component, Data raw)
        {
            switch (component)
            {
                case "ExtraAdded":
                case "ExtraRatio":
                case "Added":
                    var fa = turret.Attack_BonusEffectIntensityFactor;
                    return raw * fa;
                case "BaseMultiplier":
                case "ExtraAddedMultiplier":
                case "ExtraMultiplier":
                case "Multiplier":
                    var fm = turret.Attack_BonusEffectIntensityFactor;
                    return (raw - 1) * fm + 1;
            }
            return raw;
        }

        /// <summary>
        /// Refills Targets from living monsters, nearest to the core first, up to TargetNumberMax,
        /// and returns whether any were found. A monster must pass the fog check. Then it qualifies
        /// if it is exposed, or if it is visible and inside the attack range group. A cap of 0
        /// yields no targets.
        /// </summary>
        public bool FindTargets()
        {
            Targets.Clear();
            using (Buffers.SpawnList(Battle.MonsterLogic.AliveMonsters, out var list))
            {
                // Sorting a buffer copy keeps the battle's monster list in its own order.
                list.Sort((l, r) => l.Graphic.DistanceToCore.CompareTo(r.Graphic.DistanceToCore));
                int expectTarget = TargetNumberMax;
                var group = AttackRange_GetGroup();

                foreach (var monster in list)
                {
                    // Stops as soon as the cap is reached, so lower-priority monsters further from
                    // the core are never examined.
                    if (expectTarget <= Targets.Count)
                    {
                        break;
                    }
                    if (Battle.StageBattleLogic.FogField_CanAttack(this, monster))
                    {
                        // Exposed monsters are taken even when invisible or out of range.
                        if (monster.Expose || (!monster.Invisible && group.Contains(monster.GetCoord())))
                        {
                            Targets.Add(monster);
                        }
                    }
                }
                return Targets.Count > 0;
            }
        }

        /// <summary>
        /// Counts living monsters inside the range group only. Fog, invisibility, exposure and the
        /// target cap are not considered, so this can differ from the Targets count.
        /// </summary>
        private int MonsterNumberInAttackRange()
        {
            int sum = 0;

            var group = AttackRange_GetGroup();
            foreach (var monster in Battle.MonsterLogic.AliveMonsters)
            {
                if (group.Contains(monster.GetCoord()))
                {
                    sum++;
                }
            }
            return sum;
        }

        /// <summary>
        /// Target list from the previous shot, used by TargetsChanged to detect a new target set.
        /// </summary>
        [Reset]
        private List<Monster> m_cachedTargets = new List<Monster>();

        /// <summary>
        /// Fires one shot at the given targets. It returns at once if the magazine or target list
        /// is empty. Otherwise it tops up the chamber and settles the previous shot's pending
        /// contexts. If the cooldown overran, it fires catch-up shots, then makes one context per
        /// target. Finally the chambered bullets are consumed and the after-shoot events are
        /// raised. showPerform false skips the performer animation for catch-up shots.
        /// </summary>
        public void Shoot(List<Monster> targets, bool showPerform = true)
        {
            // Linear blend. For example, min 5, max 10 and g 0.4 give 7.
            double Lerp(double min, double max, float g)
            {
                return min + (max - min) * g;
            }

            // Order-sensitive comparison with the cached list. Any change in count or position
            // refreshes the cache and reports true; the same monsters in a new order count as
            // changed.
            bool TargetsChanged()
            {
                if (targets.Count != m_cachedTargets.Count)
                {
                    m_cachedTargets.ClearAndAdd(targets);
                    return true;
                }
                for (int i = 0; i < targets.Count; i++)
                {
                    if (targets[i] != m_cachedTargets[i])
                    {
                        m_cachedTargets.ClearAndAdd(targets);
                        return true;
                    }
                }
                return false;
            }

            // The magazine check is made first, so a turret with an empty magazine never reaches
            // the chamber load below.
            if (BulletNumber < 1)
            {
                return;
            }

            if (targets.Count < 1)
            {
                return;
            }

            // Tops the chamber up to the per-shot cost from the magazine. Fewer bullets are
            // chambered if the magazine runs short.
            if (m_chamberBullets.Count < BulletCostPerShoot)
            {
                Bullet_LoadFromMagazineToChamber(BulletCostPerShoot);
            }

            // Counted before the branch below, so the first shot of a wave sees attackTimes equal
            // to 1.
            logicData.waveStatistic.attackTimes++;
            logicData.levelStatistic.attackTimes++;
            // On the first shot of a wave or a new target set, the pending contexts are settled
            // and the cooldown timer restarts from 0 with no catch-up.
            if (logicData.waveStatistic.attackTimes <= 1 || TargetsChanged())
            {
                UseShootContextDict();
                m_timeOfLastShoot = 0;
            }
            else
            {
                // Same targets: the pending contexts are settled first. Then whole extra intervals
                // that built up in the timer are turned into extra shots.
                UseShootContextDict();
                // Example: interval 0.5 and 1.6 s since the last shot give (int)3.2 - 1 = 2 extra
                // shots. The timer keeps the remainder of 0.1. Inside each nested call the timer
                // is below one interval, so the count there is -1 and nothing recurses further.
                var tmp = (int)(m_timeOfLastShoot / ShootInterval) - 1;
                m_timeOfLastShoot %= ShootInterval;
                if (tmp > 0)
                {
                    for (int i = 0; i < tmp; i++)
                    {
                        Shoot(targets, false);
                    }
                }
                // Targets are searched again after the catch-up shots. If none remain, this shot
                // is abandoned, after its attack was already counted.
                if (FindTargets())
                {
                    targets = Targets;
                }
                else
                {
                    return;
                }
            }

            // Marks the turret as no longer waiting, since a shot is being fired now.
            m_timeOfReadyShoot = 0;
            var eventContext = LocalEvent(Events.OnShoot);
            eventContext.Execute();
            using (Buffers.SpawnList(m_chamberBullets, out var bullets))
            {
                // A multiple attack of 0 or less still hits once.
                int multipleAttack = MultipleAttack.Clamp(min: 1);
                foreach (var monster in targets)
                {
                    eventContext = LocalEvent(Events.OnShootTarget);
                    eventContext = eventContext.SetParams(monster.Id);
                    eventContext.Execute();

                    // Attack and the random roll are evaluated per target, so two targets of the
                    // same shot can take different damage.
                    double damage = Attack;
                    if (AttackFloating_Enable)
                    {
                        damage = Lerp(AttackFloating_Min, damage, Rnd.GetFloat());
                    }

                    // Acid damage is scaled by the same layer factor that AddStatus_ToMonster
                    // applies.
                    double acidDamage = AcidDamage * DealBuff_LayerFactor;
                    int critTimes = 0;
                    // Each judge roll is independent, and each success multiplies both damages
                    // again. For example, two successes at CritDamage 2 turn 10 into 40.
                    // CritJudgeTimes 0 means no crit is possible.
                    for (int i = 0; i < CritJudgeTimes; i++)
                    {
                        if (UnityEngine.Random.value < CritChance)
                        {
                            critTimes++;
                            damage *= CritDamage;
                            acidDamage *= CritDamage;
                        }
                    }

                    // The context holds everything the delayed hit needs. The final argument is
                    // 80% of ShootInterval, the same 0.8 ratio given to Performer.Shoot.
                    var t = SimplePools.Spawn<ShootContext>();
                    var splashRadius = Splash_Enable ? SplashRadius : 0;
                    t.Init(this, monster, damage, acidDamage,
                        RealBulletCostPerShoot, multipleAttack, critTimes, DamageTypes.Normal,
                        splashRadius, SplashRatio, ShootInterval * 0.8f);
                    t.damageOverride_digitTo9 = DamageOverride_DigitTo9;
                    // Each target's context gets the chambered bullets as they were before
                    // consumption below, which the Shoot_Bullets query returns.
                    t.bullets.ClearAndAdd(bullets);
                    // The dictionary was emptied by UseShootContextDict above, so each target ends
                    // with exactly this shot's context.
                    ShootContextDict[monster] = t;

                    eventContext = LocalEvent(Events.OnAfterShootTarget);
                    eventContext = eventContext.SetParams(monster.Id);
                    eventContext.Execute();
                }
            }



            // The chamber is consumed once per shot, however many targets were hit.
            Bullet_ConsumeChamberBullets();
            if (Performer && showPerform)
            {
                Performer.Shoot(RealShootInterval, 0.8f);
            }
            // The cost charged here comes from RealBulletCostPerShoot, separately from the chamber
            // count added inside Bullet_ConsumeChamberBullets.
            logicData.waveStatistic.bulletCost += RealBulletCostPerShoot;
            logicData.levelStatistic.bulletCost += RealBulletCostPerShoot;
            m_bullet -= RealBulletCostPerShoot;
            eventContext = LocalEvent(Events.OnAfterShoot);
            eventContext.Execute();
        }

        /// <summary>
        /// Records damage dealt to a target. Wave and level statistics count times and amount. The
        /// last-wave statistic gains only the amount. OnDealDamage is then raised with the target
        /// id and damage.
        /// </summary>
        public void OnDealDamage(Monster target, double damage)
        {
            logicData.waveStatistic.damageTimes++;
            logicData.waveStatistic.damage += damage;
            logicData.lastWaveStatistic.damage += damage;

            logicData.levelStatistic.damageTimes++;
            logicData.levelStatistic.damage += damage;

            var context = LocalEvent(Events.OnDealDamage);
            context = context.SetParams(target.Id, damage);
            context.Execute();
        }


        /// <summary>
        /// Only switches state and starts the animation; OnUpdate times the reload and calls Reload
        /// when it completes.
        /// </summary>
        public void StartReload()
        {
            logicData.state = States.Reload;
            if (Performer)
            {
                Performer.Reload(ReloadTime, 0.8f);
            }
        }

        /// <summary>
        /// Ends a reload. The turret returns to Idle and the reload counters advance. The turret's
        /// OnReload and the battle's Turret_OnReload (with this id) are raised. The magazine is
        /// refilled, OnReloadEnd reports how many bullets were added, and the turret fires at once
        /// if targets exist.
        /// </summary>
        private void Reload()
        {
            logicData.state = States.Idle;
            m_timeOfReloading = 0;

            logicData.waveStatistic.reloadTimes++;
            logicData.levelStatistic.reloadTimes++;


            var eventContext = LocalEvent(Events.OnReload);
            eventContext.Execute();

            var globalEventContext = Battle.LocalEvent("Turret_OnReload");
            globalEventContext = globalEventContext.SetParams(Id);
            globalEventContext.Execute();

            // With a reload limit, the magazine grows by at most the limit. For example, 1 bullet,
            // limit 2 and size 6 fill to 3, adding 2. Without a limit it fills to MagazineSize.
            int loadBulletNumber = ReloadLimit_Enable ?
                Bullet_FillMagazine(System.Math.Min(BulletNumber + ReloadLimit_Number, MagazineSize)) :
                Bullet_FillMagazine(MagazineSize);
            eventContext = LocalEvent(Events.OnReloadEnd);
            eventContext = eventContext.SetParams(loadBulletNumber);
            eventContext.Execute();

            // Resetting the timer makes the immediate shot below start a fresh cooldown.
            m_timeOfLastShoot = 0;
            if (FindTargets())
            {
                Shoot(Targets);
            }
        }

        /// <summary>
        /// Settles pending contexts whose monster is still alive and not yet used, then despawns
        /// and clears all of them. Contexts of dead monsters are discarded without settlement.
        /// </summary>
        public void UseShootContextDict()
        {
            foreach (var pair in ShootContextDict)
            {
                var monster = pair.Key;
                var context = pair.Value;
                if (monster.State == Monster.MonsterStates.Alive && context != null && !context.used)
                {
                    UseShootContext(context);
                }
            }
            ClearShootContextDict();
        }

        /// <summary>
        /// Returns every pending context to the pool and empties the dictionary without applying
        /// damage.
        /// </summary>
        private void ClearShootContextDict()
        {
            foreach (var context in ShootContextDict.Values)
            {
                SimplePools.Despawn(context);
            }
            ShootContextDict.Clear();
        }

        /// <summary>
        /// Builds the range table for the attack shape. The inner radius is DisableAttackRange, and
        /// the outer radius is CanAttackRange capped to the map diagonal. The footprint is the
        /// construct's covered size. Without a battle the default map size is used.
        /// </summary>
        public RangeTable GetRangeTable()
        {
            var mapSize = Battle?.ConstructLogic.MapSize ?? GameConstants.DefaultMapSize;
            // Example: a 10 by 20 map has a diagonal of about 22.36, so any larger CanAttackRange
            // is cut to 23.
            int maxCan = Mathf.CeilToInt(MathUtility.CalcHypotenuse(mapSize.x, mapSize.y));
            var size = construct.Setting.GetCoveredSize();
            return RangeTableData.GetRangeSet(AttackRangeType,
            new Vector2Int(DisableAttackRange, Mathf.Min(CanAttackRange, maxCan)),
            new Vector2Int(size.x, size.y));
        }

        private bool InAttackRange(CubicGridCoord coord)
        {
            return AttackRange_GetGroup().Contains(coord);
        }

        private bool InAttackRange(Monster monster)
        {
            var mCoord = monster.GetCoord();
            return InAttackRange(mCoord);
        }

        /// <summary>
        /// The configured interval cannot go below the minimum. For example, interval 0.3 with
        /// minimum 0.5 gives 0.5.
        /// </summary>
        public float GetShootIntervalResult()
        {
            return Mathf.Max(ShootInterval, MinShootInterval);
        }

        /// <summary>
        /// Pass null to clear; UseShootContext sets the context around its settlement.
        /// </summary>
        public void SetCurrentShootContext(ShootContext context)
        {
            m_shootContext = context;
        }

        #endregion

        #region DataTempQuery

        /// <summary>
        /// Counts turret buildings in the 8 cells around the construct's coord on its own layer.
        /// Cells outside the map are skipped.
        /// </summary>
        public int SameLevelAdjacentTurretNumber()
        {
            int count = 0;
            var coord = construct.Coord;
            var map = Battle.ConstructLogic.Map;
            for (int y = coord.y - 1; y <= coord.y + 1; y++)
            {
                for (int x = coord.x - 1; x <= coord.x + 1; x++)
                {
                    var targetCoord = new CubicGridCoord(x, y, coord.z);
                    if (targetCoord == coord) continue;
                    if (map.ContainsCell(targetCoord))
                    {
                        var targetConst = map.GetCell(targetCoord).Building;
                        if (targetConst != null && targetConst.Construct.Setting.IsTurret)
                        {
                            count++;
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Same count over the 3 by 3 by 3 block around the coord, which gives up to 26 neighbours
        /// across the layers above, below and current.
        /// </summary>
        public int AdjacentTurretNumber()
        {
            int count = 0;
            var coord = construct.Coord;
            var map = Battle.ConstructLogic.Map;
            for (int z = coord.z - 1; z <= coord.z + 1; z++)
                for (int y = coord.y - 1; y <= coord.y + 1; y++)
                {
                    for (int x = coord.x - 1; x <= coord.x + 1; x++)
                    {
                        var targetCoord = new CubicGridCoord(x, y, z);
                        if (targetCoord == coord) continue;
                        if (map.ContainsCell(targetCoord))
                        {
                            var targetConst = map.GetCell(targetCoord).Building;
                            if (targetConst != null && targetConst.Construct.Setting.IsTurret)
                            {
                                count++;
                            }
                        }
                    }
                }

            return count;
        }

        /// <summary>
        /// Counts the 8 same-layer neighbour cells whose ground passability is not None, which
        /// makes them cells monsters can walk on.
        /// </summary>
        public int SameLevelAdjacentRoadNumber()
        {
            int count = 0;
            var coord = construct.Coord;
            var map = Battle.ConstructLogic.Map;
            for (int y = coord.y - 1; y <= coord.y + 1; y++)
            {
                for (int x = coord.x - 1; x <= coord.x + 1; x++)
                {
                    var targetCoord = new CubicGridCoord(x, y, coord.z);
                    if (targetCoord == coord) continue;
                    if (map.ContainsCell(targetCoord) && map.GetCell(targetCoord).GroundPassability != PassabilityUtility.Passability.None)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        #endregion

        #region RangeGroup



        /// <summary>
        /// Shapes that RangeTableData turns into a range table.
        /// </summary>
        public enum AttackRangeTypes
        {
            [InspectorName("圆")]
            Circle,
            [InspectorName("半圆")]
            SemiCircle,
            [InspectorName("直线")]
            Ray,
            [InspectorName("十字")]
            Cross,
            [InspectorName("实心正方形")]
            SolidRect,
            [InspectorName("矩形")]
            Rect
        }

        /// <summary>
        /// Builds a new range group on every call. It holds the turret's own range, the effect
        /// range of every EagleEye construct, and the telescopes reachable by chaining from these
        /// ranges. FindTargets and the range queries recompute it each time they run.
        /// </summary>
        public RangeGroup AttackRange_GetGroup()
        {
            RangeGroup rangeGroup = new RangeGroup();
            rangeGroup.ranges.Add(AttackRange_GetSelf());

            // EagleEye ranges are added unconditionally, wherever those constructs stand.
            foreach (var evesdropping in Battle.ConstructLogic.Constructs.GroupByType[ConstructTypes.EagleEye])
            {
                rangeGroup.ranges.Add(evesdropping.EffectRange_Get());
            }

            // Candidates are Telescope constructs plus turrets that act as telescopes, gathered
            // into one buffer.
            using (Buffers.SpawnList(Battle.ConstructLogic.Constructs.GroupByType[Pelrero.ConstructSystem.ConstructTypes.Telescope], out var telescopes))
            {
                Battle.ConstructLogic.CollectConstruct_TurretTelescopeOnMap(telescopes);


                AttackRange_BFSTelescope(rangeGroup, telescopes);

                return rangeGroup;
            }
        }

        /// <summary>
        /// Adds candidate telescopes in passes. A candidate with any cell inside the group so far
        /// contributes its range, and the rest wait for the next pass. The search stops when a pass
        /// adds nothing or no candidates remain. For example, telescope A inside the turret's range
        /// and B only inside A's range get added in passes 1 and 2.
        /// </summary>
        private void AttackRange_BFSTelescope(RangeGroup rangeGroup, IEnumerable<Construct> candidateTelescopes)
        {
            using (Buffers.SpawnList(candidateTelescopes, out var l0))
            using (Buffers.SpawnList<Construct>(out var l1))
            {
                // l holds this pass's candidates and n collects those deferred to the next pass.
                var l = l0;
                var n = l1;
                while (l.Count > 0)
                {
                    bool needNext = false;

                    foreach (var telescope in l)
                    {
                        if (ContainsConstructItem(rangeGroup, telescope))
                        {
                            needNext = true;
                            if (telescope.Setting.ConstructType == ConstructTypes.Telescope)
                            {
                                rangeGroup.ranges.Add(telescope.EffectRange_Get());
                            }
                            else if (telescope.Turret.Setting.IsTurretTelescope)
                            {
                                rangeGroup.ranges.Add(telescope.Turret.AttackRange_GetSelf());
                            }
                            else
                            {
                                throw new System.Exception("unexpected type.");
                            }
                        }
                        else
                        {
                            n.Add(telescope);
                        }
                    }
                    // A pass that added nothing cannot make any deferred candidate reachable, so
                    // the search ends.
                    if (!needNext)
                    {
                        break;
                    }
                    // The finished list is emptied and swapped, so the deferred candidates become
                    // the next pass and n starts empty.
                    l.Clear();
                    Helper.Swap(ref l, ref n);
                }
            }

            // True when any cell the construct occupies lies inside the group.
            bool ContainsConstructItem(RangeGroup group, Construct targetConstruct)
            {
                foreach (var item in targetConstruct.Items)
                {
                    if (group.Contains(item.WorldCoord)) return true;
                }
                return false;
            }
        }

        /// <summary>获取自身警戒范围</summary>
        public Range AttackRange_GetSelf()
        {
            // The range starts at the construct's coord with its covered size and rotation, uses
            // the shape table from GetRangeTable and limits the layers to the turret's floor
            // flags.
            Range range = new Range();
            var size = construct.Setting.GetCoveredSize();
            var origin = construct.Coord;
            range.origin = origin;
            range.size = size;
            range.rotate = construct.Rotate;
            range.rangeTable = GetRangeTable();
            range.UpdateFloors(GetAttackFloorType());
            return range;
        }
        #endregion

        #endregion

        #endregion

        #region Logic
        //1.logicData的State 表现为几种状态
        //2.可攻击状态是攻击间隔归零时的状态
        public class LogicData : IReset
        {
            /// <summary>
            /// LogicData holds the turret's state machine value and three statistics: the whole
            /// level, the current wave and the previous wave. Reset clears every field marked
            /// Reset.
            /// </summary>
            [Reset]
            public Statistic levelStatistic;
            [Reset]
            public Statistic waveStatistic;
            [Reset]
            public Statistic lastWaveStatistic;
            [Reset]
            public States state;

            /// <summary>
            /// Delegates to ResetUtility, which resets this object's fields.
            /// </summary>
            public void Reset()
            {
                ResetUtility.Reset(this);
            }
        }

        /// <summary>
        /// Idle covers both waiting and shooting; Reload lasts until ReloadTime has passed.
        /// </summary>
        public enum States
        {
            Idle,
            Reload
        }

        /// <summary>
        /// A value type, so assigning default zeroes every counter. Statistic fields inside
        /// LogicData can be incremented in place because LogicData is a class.
        /// </summary>
        public struct Statistic
        {
            public int damageTimes;
            public int attackTimes;
            public int reloadTimes;
            public int bulletCost;
            public double damage;
            public int kills;
        }

        /// <summary>
        /// Turret family; EquipSlot_ShareWithSameCategory compares it to find a turret to share
        /// slots with.
        /// </summary>
        public enum Category
        {
            A,
            B,
            C,
            D,
            E,
            F,
            G,
            H,
            I,
            J,
            K,
            L,
            M,
            N,
            O,
            P,
            Q,
            R,
            S,
            T,
            U,
            V,
            W,
            X,
            Y,
            Z,
            Alpha,
            Beta,
            Gamma,
            Delta,
            Epsilon,
            Zeta,
            Eta,
            Theta,
            Iota
        }

        /// <summary>
        /// Kinds of damage a context can carry; Shoot always creates contexts of kind Normal.
        /// </summary>
        public enum DamageTypes
        {
            [InspectorName("普通伤害")]
            Normal,
            [InspectorName("溅射伤害")]
            Splash,
            [InspectorName("酸液伤害")]
            Acid,
        }
        #endregion
    }
}
