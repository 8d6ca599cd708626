/*
 * Models one monster in a battle, from pooled spawn to death. Init binds a setting, spawns a
 * hidden graphic and fills HP and shield from their queried maxima. Release then puts the monster
 * on a path and makes it Alive, and OnUpdate moves it along that path each frame. ApplyDamage and
 * SetDeath carry damage through shield, HP and death events. Most stats are read on demand through
 * LocalQuery with a property key, and OnQuery, OnAction and OnEvent answer the framework's string
 * keys declared in the nested Actions, Events and Properties classes. Monsters link to each other
 * as bodies of a Primary (sharing its HP and dying with it) or as summons kept by a summoner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.StatusSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Utility.UpdaterSystem;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero.PerformSystem;
using Pelrero.TurretSystem;
using PelreroBattleUI;
using MinAttribute = Utility.GameSystem.LogicFramework.Definition.MinAttribute;
namespace Pelrero.MonsterSystem
{
/// <summary>
/// Registers Monster as a logic category; the attached CustomDefiner adds a monster-status category
/// once enum definitions are loaded.
/// </summary>
[LogicDefinition("Monster", "怪物")]
[CustomDefiner(typeof(Monster.CustomDefiner))]
public class Monster: LogicGeneralObject<Monster>
{
    public const string CategoryKey = "Monster";
    
    /// <summary>
    /// Lifecycle of a monster: NotPresent from Init until Release, Alive while on the path, Dead
    /// after SetDeath or OnPathEnd. Release throws unless the state is NotPresent, and no method
    /// here moves a monster out of Dead.
    /// </summary>
    public enum MonsterStates
    {
        [InspectorName("未出场")]
        NotPresent,
        [InspectorName("存活")]
        Alive,
        [InspectorName("死亡")]
        Dead,
    }
    
    /// <summary>
    /// Kill is the default for SetDeath, Link is used for bodies killed because their primary died,
    /// and Swallow is passed when a servant is consumed by the elite effect in OnAction.
    /// </summary>
    public enum DeathTypes
    {
        Kill,
        Link,
        Swallow,
    }
    
    private class CustomDefiner: BaseCustomDefiner
    {
        /// <summary>
        /// Calls the base first, then sets up the "MonsterStatus" category so statuses on monsters
        /// use MonsterStatusSetting.
        /// </summary>
        public override void OnEnumsLoaded(global::Utility.GameSystem.LogicFramework.Internal.LogicCategorySettingObject category)
        {
            base.OnEnumsLoaded(category);
            C_BaseStatusGroup.SetupCategory(category, "MonsterStatus", typeof(MonsterStatusSetting));
        }
    }
    
    /// <summary>
    /// Holds the MonsterSetting passed to Init; Setting reads through it, so anything using Setting
    /// is only meaningful after Init.
    /// </summary>
    [ComponentAttribute]
    public C_LogicSettingLogic<MonsterSetting> SettingLogic { get; } = new C_LogicSettingLogic<MonsterSetting>();
    public MonsterSetting Setting => SettingLogic.Setting;
    [ComponentAttribute]
    public C_MonsterStatusGroup StatusGroup { get; } = new C_MonsterStatusGroup();
    
    
    /// <summary>
    /// Cached performer; the Performer getter fills it lazily from Graphic's children and gives it
    /// a back-reference to this monster, so Graphic must already exist when Performer is first
    /// read.
    /// </summary>
    [Utility.ResetRef]
    MonsterPerformer m_performer;
    public MonsterPerformer Performer
    {
        get
        {
            if (m_performer == null)
            {
                m_performer = Graphic.GetComponentInChildren<MonsterPerformer>();
                m_performer.Monster = this;
            }
            return m_performer;
        }
    }
    
    /// <summary>
    /// A free counter changed only by EffectLevel_Add and EffectLevel_Set and exposed through the
    /// "EffectLevel" query.
    /// </summary>
    [ResetAttribute]
    public double EffectLevel { get; private set; }
    [ResetAttribute]
    public MonsterStates State { get; private set; }
    /// <summary>
    /// Backing store for HP; reads go through the HP property, which hides this value once the
    /// monster is dead.
    /// </summary>
    [ResetAttribute]
    double m_hp;
    
    [ResetAttribute]
    public double HP
    {
        get => IsDead ? 0.0 : m_hp;
        set 
        {
            m_hp = Math.Max(0.0, value);
        }
    }
    [ResetAttribute]
    public Guid SourceId { get; set; }
    
    /// <summary>
    /// Changed only through ApplyDamage, Shield_Set and the recovery methods; Init fills it to
    /// Shield_Max.
    /// </summary>
    [ResetAttribute]
    public double Shield { get; private set; }
    
    /// <summary>
    /// Path segments given to Release; Schizogenesis, Generate_Body, Summon and Summon_ReleaseNext
    /// reuse it to release new monsters on the same route.
    /// </summary>
    [ResetAttribute(ResetTypes.ReleaseReference)] public IReadOnlyList<(CubicGridCoord origin, CubicGridCoord dir)> path;
    
    /// <summary>
    /// Set to the map's invalid coordinate in OnReset.
    /// </summary>
    [ResetAttribute]
    public CubicGridCoord PrevFrameCoord { get; set; }
    
    /// <summary>
    /// When set, this monster is a body of Primary: ApplyDamage forwards all damage to it, the "HP"
    /// query reports its HP, and OnUpdate kills this monster once Primary is dead.
    /// </summary>
    [Utility.ResetRef]
    public Monster Primary { get; private set; }
    /// <summary>
    /// Set only by Summon; read by the "Relation_Summoner" query.
    /// </summary>
    [ResetAttribute(ResetTypes.ReleaseReference)] Monster m_summoner;
    
    /// <summary>
    /// Monsters created by Summon or Summon_New, in creation order; the index and setting lookups
    /// search this list, and SetDeath sends each entry an OnSummonerDeath event.
    /// </summary>
    [ResetAttribute]
    List<Monster> m_summonedMonsters = new List<Monster>();
    [ResetAttribute] List<Monster> m_primaryChildren = new List<Monster>();
    /// <summary>
    /// Monsters that named this one as Primary through SetPrimaryMonster; SetDeath kills each of
    /// them with DeathTypes.Link.
    /// </summary>
    [ResetAttribute]
    List<Monster> m_children { get; } = new List<Monster>();
    /// <summary>
    /// Accumulated per-monster figures; currently only acid damage, read by the
    /// "Statistic_AcidDamage_Ratio" query.
    /// </summary>
    [ResetAttribute]
    private MonsterStatistic m_statistic;
    public MonsterStatistic Statistic => m_statistic;
    public IReadOnlyList<Monster> Children => m_children;
    private Battle Battle => Main.Battle;
    private Game Game => Main.Game;
    /// <summary>
    /// Recomputed on each read from the graphic's grid coordinate.
    /// </summary>
    public int CurrentFloor => GetCurrentFloor();
    public bool IsDead => State == MonsterStates.Dead;
    [ResetAttribute]
    public bool IsAutoRelease { get; set; }
    [ResetAttribute]
    Guid m_specSpawnerId;

    public Construct SpecSpawner => Get<Construct>(m_specSpawnerId);
    
    public void SetReleaseSpawner(Construct spawner)
    {
        m_specSpawnerId = spawner.Id;
    }
    
    /// <summary>
    /// OnSummon receives (summoner, summoned) at the end of Summon. OnDeath fires after the OnDeath
    /// logic events in SetDeath. OnApplyDamage fires only when damage remains after the shield.
    /// OnShieldBreak fires when the shield drops to zero during ApplyDamage. OnRelease fires in
    /// Release before the OnRelease logic event.
    /// </summary>
    [ResetAttribute] public Action<Monster, Monster> OnSummon;
    [ResetAttribute] public Action<Monster, DeathTypes> OnDeath;
    [ResetAttribute] public Action<Monster> OnApplyDamage; // 包括扣除护盾和HP
    [ResetAttribute] public Action<Monster> OnShieldBreak;
    [ResetAttribute] public Action<Monster> OnRelease;
    
    /// <summary>
    /// Queried afresh on each read. While the monster is NotPresent, reading it also resets HP to
    /// the new maximum, so statuses added before Release are reflected in HP the next time HP_Max
    /// is read.
    /// </summary>
    public double HP_Max 
    { 
        get
        {
            double value = LocalQuery("HP_Max").ExecuteAsDouble();
            if (State == MonsterStates.NotPresent)
            {
                HP_Set(value);
            }
            return value;
        }
    }

    public double Shield_Max => LocalQuery("Shield_Max").ExecuteAsDouble();
    /// <summary>
    /// DisableMove forces 0 without querying. Otherwise the queried speed is returned, and for an
    /// Elite whose speed equals 0.1 this also unlocks the achievement with the key shown, provided
    /// a Game exists.
    /// </summary>
    public float MoveSpeed_Value
    { 
        get
        {
            if (Setting.DisableMove)
                return 0;
            var speed = LocalQuery("MoveSpeed").ExecuteAsFloat();
            if (Setting.Type == MonsterTypes.Elite && speed.FloatEqual(0.1f) && Main.Game != null) 
                Main.Game.Achievements.Unlock("68");
            return speed;
        }
    }
    
    /// <summary>
    /// Stun zeroes movement unless the setting disables stun; for example, a stunned monster with
    /// DisableStun false moves at 0, and with DisableStun true it moves at MoveSpeed_Value.
    /// </summary>
    public float MoveSpeed_Real => Setting.DisableStun || !Stun ? MoveSpeed_Value : 0;
    /// <summary>
    /// Each of these stats is queried on every access with no caching, so changes from statuses
    /// take effect on the next read.
    /// </summary>
    public double MoveSpeed_NegativeEffectFactor => LocalQuery("MoveSpeed_NegativeEffectFactor").ExecuteAsDouble();
    public bool Stun => LocalQuery("Stun").ExecuteAsBool();
    public bool HurtCore => LocalQuery("HurtCore").ExecuteAsBool();
    public bool ApplyDamageToHP => LocalQuery("ApplyDamageToHP").ExecuteAsBool();
    public double AcidLevel => LocalQuery("AcidLevel").ExecuteAsDouble();
    public float DamageAbsorbRate => LocalQuery("DamageAbsorbRate").ExecuteAsFloat();
    public double DamageReduction_Value => LocalQuery("DamageReduction_Value").ExecuteAsDouble();
    public double DamageImmune_Max => LocalQuery("DamageImmune_Max").ExecuteAsDouble();
    public bool Expose => LocalQuery("Expose").ExecuteAsBool();
    public bool Invisible => LocalQuery("Invisible").ExecuteAsBool();
    public bool DamageLink_Enable => LocalQuery("DamageLink_Enable").ExecuteAsBool();
    public double DamageLink_Factor => LocalQuery("DamageLink_Factor").ExecuteAsDouble();
    
    /// <summary>
    /// Order matters here. The setting is stored first because Setting and every query depend on
    /// it. The prefab is spawned from the pool under the battle root, given a MonsterBehaviour and
    /// hidden until Release. Only then are HP and shield filled, and OnSpawn fires last.
    /// </summary>
    public void Init(MonsterSetting setting, double levelHP = 0)
    {
        if (setting == null)
        {
            throw new Exception("Setting is null.");
        }
        SettingLogic.SetSetting(setting);
        State = MonsterStates.NotPresent;
        Transform parent = Battle.RootObject.transform;
        GameObject instance = UnityPools.Spawn(setting.Prefab).gameObject;
        instance.transform.SetParent(parent);
        Graphic = instance.AddComponent<MonsterBehaviour>();
        Graphic.HideMonster();
        // The level HP status is added only for a positive levelHP, so the default 0 adds nothing.
        // It is added before HP is filled so that its effect on HP_Max is included.
        if (0 < levelHP)
        {
            // 使用等级设置HP生成的简易BUFF，
            StatusGroup.Add("LevelSetting_HPMax", Id, GameConstants.InfinityLifetime, 1, levelHP);
        }
        // The state is NotPresent here, so reading HP_Max has already set HP; the assignment sets
        // the same value again.
        HP = HP_Max;
        Shield = Shield_Max;
        LocalEvent("OnSpawn").Execute();
    }
    
    /// <summary>
    /// Null before Init and again after OnDespawn.
    /// </summary>
    public MonsterBehaviour Graphic { get; private set; }

    /// <summary>
    /// Destroys the graphic object outright instead of returning it to the pool, clears every
    /// status, and then lets the base class finish despawning.
    /// </summary>
    protected override void OnDespawn(PoolEventContext context)
    {
        UnityEngine.Object.Destroy(Graphic.gameObject);
        Graphic = null;
        StatusGroup.Clear();
        base.OnDespawn(context);
    }
    
    /// <summary>
    /// Requires a non-empty path and the NotPresent state; otherwise it throws, so a second Release
    /// on the same monster fails. The state becomes Alive before the graphic is initialised. The C#
    /// OnRelease callback runs before the OnRelease logic event.
    /// </summary>
    public void Release(IReadOnlyList<(CubicGridCoord origin, CubicGridCoord dir)> monsterPath)
    {
        if (monsterPath.Count == 0)
        {
            throw new Exception("Monster have no path.");
        }
        if (State != MonsterStates.NotPresent)  
            throw new Exception("Invalid monster states.");
        State = MonsterStates.Alive;
        path = monsterPath;
        Graphic.Init(this, monsterPath);
        Graphic.ShowMonster();
        Graphic.RotateToPathForward();
        OnRelease?.Invoke(this);
        LocalEvent("OnRelease").Execute();
    }
    
    /// <summary>
    /// The base reset runs first, then PrevFrameCoord is marked invalid so the first real
    /// coordinate compares as a change.
    /// </summary>
    protected override void OnReset()
    {
        base.OnReset();
        PrevFrameCoord = GameConstants.Map_InvalidCoord;
    }
    /// <summary>
    /// Updates the performer first; the Unity bool check also triggers its lazy lookup. A body
    /// whose primary has died is killed and skips movement for this frame. Movement distance is dt
    /// × MoveSpeed_Real (dt 0.5 at speed 2 gives 1 unit), rotation is limited to 2π radians per
    /// second, and status lifetimes tick by dt.
    /// </summary>
    protected override void OnUpdate(UpdateContext context)
    {
        base.OnUpdate(context);
        if (Performer)
            context.Update(Performer);
        if (Primary != null && Primary.IsDead)
        {
            SetDeath(DeathTypes.Kill);
            return;
        }
        float rotateSpeed = 2 * Mathf.PI;
        Graphic.MoveAlongPath(context.dt * MoveSpeed_Real);
        Graphic.UpdateRotate(context.dt * rotateSpeed);
        StatusGroup.UpdateLifeTime(context.dt);
    }
    
    #region 逻辑
    /// <summary>
    /// Marks the monster Dead directly without SetDeath, so no OnDeath events or callbacks fire and
    /// no bodies or summons are notified. Only OnArriveCore and the battle's arrival handler run.
    /// </summary>
    public void OnPathEnd()
    {
        State = MonsterStates.Dead;
        Graphic.HideMonster();
        LocalEvent("OnArriveCore").Execute();
        Battle.MonsterLogic.OnMonsterArriveCore(this);
    }
    
    /// <summary>
    /// Performer.OnHide runs even for an already dead monster. Everything after the early return
    /// runs once. HP is zeroed while still alive so the setter stores 0. Bodies die recursively
    /// with Link, and summons only receive OnSummonerDeath with this Id. The state becomes Dead
    /// before the local OnDeath, the battle's Monster_OnDeath and the OnDeath callback run, in that
    /// order.
    /// </summary>
    public void SetDeath(DeathTypes deathType = DeathTypes.Kill)
    {
        if (Performer != null)
            Performer.OnHide();
        if (State == MonsterStates.Dead)    
            return;
        HP_Set(0);
        foreach (var monster in m_children)
        {
            monster.SetDeath(DeathTypes.Link);
        }
        foreach (var monster in m_summonedMonsters)
        {
            var evt = monster.LocalEvent("OnSummonerDeath");
            evt = evt.SetParams(Id);
            evt.Execute();
        }
        State = MonsterStates.Dead;
        Graphic.HideMonster();
        var eventContext = LocalEvent("OnDeath");
        eventContext.Execute();
        var globalEvent = Battle.LocalEvent("Monster_OnDeath");
        globalEvent = globalEvent.SetParams(Id);
        globalEvent.Execute();
        OnDeath?.Invoke(this, deathType);
    }
    
    /// <summary>
    /// Scales damage by the absorb rate, subtracts the flat reduction and floors the result at 0.
    /// Any result at or below DamageImmune_Max becomes 0. For example, 100 damage at rate 0.8 with
    /// reduction 10 gives 70, which becomes 0 if DamageImmune_Max is 70 or more.
    /// </summary>
    public double GetDamageWithAbsorbRateAndReduction(double damage)
    {
        double res = Math.Max(0, damage * DamageAbsorbRate - DamageReduction_Value);
        if (res <= DamageImmune_Max)
        {
            return 0;
        }
        return res;
    }
    
    /// <summary>
    /// Returns true only when this call killed the monster. A body forwards everything to its
    /// primary and returns the primary's result. Damage is rounded up first, so 12.1 becomes 13.
    /// The damage number appears only for positive damage, but the damage statistics are updated
    /// even for zero.
    /// </summary>
    public bool ApplyDamage(double damage, bool isCrit = false, Turret.DamageTypes damageType = Turret.DamageTypes.Normal)
    {
        if (Primary != null)
        {
            return Primary.ApplyDamage(damage, isCrit, damageType);
        }
        damage = Math.Ceiling(damage);
        if (damage > 0)
            AddDamageNumber(damage, isCrit, damageType); // 展示最初值-量化后
        double damage_Sum = damage;
        Game.Statistic_Add("Battle_Sum_Damage", damage_Sum);
        Game.Statistic_TakeMax("Battle_Max_Damage", damage_Sum);
        if (damageType == Turret.DamageTypes.Acid)
        {
            Game.Statistic_Add("Battle_Sum_AcidDamage", damage_Sum);
            Game.Statistic_TakeMax("Battle_Max_AcidDamage", damage_Sum);
        }
        
        // The shield absorbs first. With shield 30 and damage 50, the shield drops to 0, remainder
        // is 20 and the break callback and event fire. The break check sits inside the Shield > 0
        // branch, so it fires only on the hit that empties the shield.
        double remainder = damage;
        if (Shield > 0)
        {
            double delta = Math.Min(Shield, damage);
            Shield -= delta;
            remainder = damage - delta;
            Debug.Log($"护盾伤害: {delta}, 剩余护盾值: {Shield}");
            if (Shield == 0)
            {
                OnShieldBreak?.Invoke(this);
                var evt = LocalEvent("OnShieldBreak");
                evt.Execute();
            }
        }
        // With ApplyDamageToHP false, the shield is still consumed but HP is left untouched.
        if (ApplyDamageToHP)
        {
            HP -= remainder;
        }
        // End-of-damage hooks run only if something passed the shield, and the event carries the
        // full rounded damage, not the remainder.
        if (remainder > 0)
        {
            // 执行伤害收尾阶段逻辑，不因为是01区间数值而有修改
            OnApplyDamage?.Invoke(this);
            var evt = LocalEvent("OnApplyDamageEnd");
            evt = evt.SetParams(damage, damageType, isCrit);
            evt.Execute();
        }
        // A monster that is dead or not yet released returns here, so death events cannot fire
        // twice; HP already reads 0 for a dead monster.
        if (State != MonsterStates.Alive) return false;
        // Type-specific death events are chosen by damage type, and any other type goes straight
        // to SetDeath.
        if (HP <= 0)
        {
            EventContext evt;
            switch (damageType)
            {
                case Turret.DamageTypes.Normal:
                    evt = LocalEvent("OnDeathNormal");
                    evt.Execute();
                    evt = Battle.LocalEvent("Monster_OnDeathNormal");
                    evt.Execute();
                    break;
                case Turret.DamageTypes.Splash:
                    evt = LocalEvent("OnDeathSplash");
                    evt.Execute();
                    evt = Battle.LocalEvent("Monster_OnDeathSplash");
                    evt.Execute();
                    break;
                case Turret.DamageTypes.Acid:
                    evt = LocalEvent("OnDeathAcid");
                    evt.Execute();
                    evt = Battle.LocalEvent("Monster_OnDeathAcid");
                    evt.Execute();
                    break;
            }
            SetDeath(DeathTypes.Kill);
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Compares raw damage with shield plus HP and ignores absorb, reduction and rounding; for
    /// example, shield 10 and HP 40 are killed by 50.
    /// </summary>
    public bool CanKillByDamage(double damage) => Shield + HP <= damage;
    
    // 激活一次酸液伤害
    public bool TryActiveAcid()
    {
        // Only an Alive monster with a positive acid level takes acid damage. The damage applied
        // is the acid level passed through absorb and reduction, and that reduced value is what
        // the statistic records. Linked monsters are settled with the raw level before this
        // monster takes its own damage. The return value says whether the acid killed it.
        if (State != MonsterStates.Alive)
            return false;
        double accidLevel = AcidLevel;
        if (accidLevel <= 0)
            return false;
        double dmg = GetDamageWithAbsorbRateAndReduction(accidLevel);
        var acidEvent = LocalEvent("OnApplyAcidDamage");
        acidEvent = acidEvent.SetParams(dmg);
        acidEvent.Execute();
        Statistic_AddAcidDamage(dmg);
        TrySettleDamageLink(accidLevel);
        return ApplyDamage(dmg, false, Turret.DamageTypes.Acid);
    }
    
    /// <summary>
    /// Runs only if this monster has linking enabled. Every other alive monster with linking
    /// enabled takes damage × its own factor, passed through this monster's absorb and reduction.
    /// For example, level 10 at factor 0.5 gives 5 before reduction. Linked hits use plain
    /// ApplyDamage, so they do not link onward.
    /// </summary>
    public void TrySettleDamageLink(double damage)
    {
        if (!DamageLink_Enable) return;
        foreach (var m in Battle.MonsterLogic.AliveMonsters)
        {
            if (m != this && m.DamageLink_Enable)
                m.ApplyDamage(GetDamageWithAbsorbRateAndReduction(damage * m.DamageLink_Factor));
        }
    }
    
    /// <summary>
    /// Acid is checked last, so an acid hit shows the acid style even when it is also a crit.
    /// </summary>
    public void AddDamageNumber(double damage, bool isCrit, Turret.DamageTypes damageType)
    {
        var damageNumberType = UI_View_BattleMainUI.DamageNumberTypes.Default;
        if (isCrit)
            damageNumberType = UI_View_BattleMainUI.DamageNumberTypes.Critical;
        if (damageType == Turret.DamageTypes.Acid)
            damageNumberType = UI_View_BattleMainUI.DamageNumberTypes.Acid;
        UICenter.View_Battle_Main.DamageNumber_Add(
            GetPosition(),
            damage,
            damageNumberType
        );
    }
    
    // 生命恢复
    public void HP_Heal_ByValue(double value)
    {
        // Negative amounts heal nothing. The outer Max keeps HP from dropping when it already
        // exceeds HP_Max. For example, HP 80 with max 100 healed by 30 gives 100, and HP 120 with
        // max 100 stays at 120.
        value = Math.Max(0, value);
        HP = Math.Max(HP, Math.Min(HP + value, HP_Max));
    }
    // 生命恢复，按最大生命值比例
    public void HP_Heal_ByRatio(double ratio)
    {
        HP_Heal_ByValue(HP_Max * ratio);
    }
    // 生命恢复，按已损失生命值比例
    public void HP_Heal_ByLossRatio(double ratio)
    {
        // Heals a share of the missing HP; for example, HP 60 with max 100 at ratio 0.5 heals 20.
        HP_Heal_ByValue((HP_Max - HP) * ratio);
    }
    
    // 生命伤害，生命最多扣除HP，确保>=0
    public void HP_Damage_ByValue(double value)
    {
        // Bypasses the shield, absorb and reduction. Reaching 0 here does not call SetDeath.
        value = Math.Max(0, value);
        HP -= value;
    }
    
    // 生命伤害比例，
    public void HP_Damage_ByRatio(double ratio)
    {
        HP_Damage_ByValue(HP_Max * ratio);
    }
    // 设置生命值
    public void HP_Set(double value)
    {
        // Goes through the HP setter, so negatives become 0 and there is no upper cap.
        HP = value;
    }
    
    /// <summary>
    /// Sets the shield without clamping to either 0 or Shield_Max.
    /// </summary>
    public void Shield_Set(double value)
    {
        Shield = value;
    }
    
    // 护盾增益
    public void Shield_Recover_ByValue(double value)
    {
        // A negative value can lower the shield but not below 0, and the result is capped at
        // Shield_Max; for example, shield 5 with max 20 recovering 30 gives 20.
        Shield = Math.Max(0, Shield + value);
        Shield = Math.Min(Shield, Shield_Max);
    }
    
    // 护盾增益，按照Max增益
    public void Shield_Recover_ByRatio(float ratio)
    {
        double max = Shield_Max;
        // A negative ratio yields no gain instead of reducing the shield.
        double value = Math.Max(0, max * ratio);
        Shield_Recover_ByValue(value);
    }
    
    public void EffectLevel_Add(double delta)
    {
        EffectLevel += delta;
    }
    public void EffectLevel_Set(double val)
    {
        EffectLevel = val;
    }
    /// <summary>
    /// Links both ways: this monster records its primary, and the primary lists it among the
    /// children it kills on death.
    /// </summary>
    public void SetPrimaryMonster(Monster primary)
    {
        Primary = primary;
        Primary.m_children.Add(this);
    }

    /// <summary>
    /// Each clone copies every current status of this monster, is released on the same path and
    /// placed behind this monster. Its "schizogenesis_unit" status is then replaced with one
    /// carrying the given HP, and HP is set directly. The battle's onSchizogenesis runs once after
    /// all clones are made.
    /// </summary>
    public void Schizogenesis(MonsterSetting setting, int num, double HP)
    {
        var battle = Battle;
        // Clone i is placed at this monster's distance plus (i + 1) × offset, floored at 0. At
        // distance 3, clone 0 sits at 2.9 and clone 1 at 2.8.
        float offset = -0.1f;
        
        for (int i = 0; i < num; ++i)
        {
            var monster = battle.MonsterLogic.GenerateMonster(setting);
            foreach(var status in StatusGroup)
            {
                monster.StatusGroup.Add(status.SettingLogic.Setting.Key, (Guid)status.SourceId, status.LifeTime, status.Layer, status.Value_0, status.Value_1, status.Value_2, status.Value_3);
            }
            monster.Release(path);
            monster.Graphic.RawMoveAlongPath(Math.Max(0f, Graphic.DistanceToOrigin + (i + 1) * offset));
            monster.Graphic.RotateToPathForward();
            monster.StatusGroup.RemoveByKey("schizogenesis_unit");
            monster.StatusGroup.Add("schizogenesis_unit", monster.Id, GameConstants.InfinityLifetime, 1, HP);
            // The clone is already Alive, so later reads of HP_Max do not reset HP; this value
            // stands.
            monster.HP_Set(HP); // 数值直接设置
        }  
        battle.onSchizogenesis?.Invoke();
    }
    
    /// <summary>
    /// The body is released on this monster's path, bound to this monster as its primary and
    /// returned to the caller.
    /// </summary>
    public Monster Generate_Body(MonsterSetting setting)
    {
        var body = Battle.MonsterLogic.GenerateMonster(setting);
        body.Release(path);
        body.SetPrimaryMonster(this);
        return body;
    }
    
    /// <summary>
    /// Only records the new monster as a summon; it is neither released nor given a summoner link.
    /// </summary>
    private Monster Summon_New(MonsterSetting setting)
    {
        var entity = Battle.MonsterLogic.GenerateMonster(setting);
        m_summonedMonsters.Add(entity);
        return entity;
    }
    
    // 获取指定Setting类型的召唤物
    public Monster Summon_GetSummonedBySetting(MonsterSetting setting)
    {
        // Returns the first summon whose setting is the same object, or null if none matches.
        return m_summonedMonsters.Find(monster => monster.Setting == setting);
    }
    
    // 按顺序获取召唤物
    public Monster Summon_GetSummonedByIndex(int index)
    {
        // Out-of-range indexes return null instead of throwing.
        if (index < 0 || index >= m_summonedMonsters.Count)
            return null;
        return m_summonedMonsters[index];
    }
    
    // 进场下一个未进场的召唤物
    private Monster Summon_ReleaseNext()
    {
        // Releases the earliest summon still NotPresent on this monster's path; returns null when
        // none is left.
        var result = m_summonedMonsters.Find(monster => monster.State == MonsterStates.NotPresent);
        result?.Release(path);
        return result;
    }
    
    /// <summary>
    /// The summon is recorded before anything else. A positive HPMax_Base adds a permanent base-HP
    /// status. With release, it enters at this monster's current distance along the path. With
    /// asBody, it becomes a body after release. OnSummon fires last. A summon that is not released
    /// waits for Summon_ReleaseNext.
    /// </summary>
    public Monster Summon(MonsterSetting setting, bool asBody = false, bool release = false, double HPMax_Base = 0)
    {
        var entity = Battle.MonsterLogic.GenerateMonster(setting);
        entity.m_summoner = this;
        m_summonedMonsters.Add(entity);
        if (0 < HPMax_Base)
        {
            entity.StatusGroup.Add("HPMax_Base", entity.Id, GameConstants.InfinityLifetime, 1, HPMax_Base, 0, 0, 0);
        }
        if (release)
        {
            entity.Release(path);
            entity.Graphic.RawMoveAlongPath(Graphic.DistanceToOrigin);
        }
            
        if (asBody)
        {
            entity.SetPrimaryMonster(this);
        }
        OnSummon?.Invoke(this, entity);
        return entity;
    }
    
    public CubicGridCoord GetCoord()
    {
        // Converts the graphic's world position to a grid coordinate through the construct map.
        return Battle.ConstructLogic.Map.PosToCoord(Graphic.transform.position);
    }
    
    public Vector3 GetPosition()
    {
        return Graphic.transform.position;
    }
    
    public int GetCurrentFloor()
    {
        // Floors are 1-based, so grid z 0 is floor 1.
        return GetCoord().z + 1;
    }
    #endregion
    #region Statistic
    public void Statistic_AddAcidDamage(double damage)
    {
        m_statistic.acidDamage += damage;
    }
    
    #endregion
    #region 逻辑框架
    /// <summary>
    /// Each handled key adds its value as the base and returns that result; unhandled keys fall
    /// through to the base class. A body reports its primary's HP. DistancePercentage is
    /// MoveDistance divided by PathLength, and the setting-based relation queries match the string
    /// parameter against each summon's Setting.Key in creation order.
    /// </summary>
    protected override bool OnQuery(OnQueryContext context)
    {
        switch (context.LocalKey)
        {
            case "HP":
                return context.TryAdd_Base((Data)(Primary == null ? HP : Primary.HP));
            case "RestDistance":
                return context.TryAdd_Base((Data)Graphic.GetRestDistance());
            case "DistancePercentage":
                return context.TryAdd_Base((Data)(Graphic.MoveDistance / Graphic.PathLength));
            case "HPRatio":
                return context.TryAdd_Base((Data)(HP / HP_Max));
            case "Move_Distance":
                return context.TryAdd_Base((Data)Graphic.MoveDistance);
            case "Move_DistanceToOrigin":
                return context.TryAdd_Base((Data)Graphic.DistanceToOrigin);
            case "Move_Orientation":
                return context.TryAdd_Base((Data)Graphic.GetForawrdDirCode());
            case "CurrentFloor":
                return context.TryAdd_Base((Data)GetCurrentFloor());
            case "Relation_Summoner":
                return context.TryAdd_Base(m_summoner == null ? Data.DefaultGuid : (Data)m_summoner.Id);
            case "Relation_Summoned":
                return context.TryAdd_Base(Data.New((IEnumerable<IGuid>)m_summonedMonsters));
            case "Relation_Summoned_FirstBySetting":
            {
                string key = context.Parameters[0].AsString();
                foreach (var monster in m_summonedMonsters)
                {
                    if (monster.Setting.Key == key)
                        return context.TryAdd_Base(Data.New((IGuid)monster));
                }
                return context.TryAdd_Base(Data.DefaultGuid);
            }
            case "Relation_Summoned_ContainsBySetting":
            {
                string key = context.Parameters[0].AsString();
                foreach (var monster in m_summonedMonsters)
                {
                    if (monster.Setting.Key == key)
                        return context.TryAdd_Base((Data)true);
                }
                return context.TryAdd_Base((Data)false);
            }
            case "Statistic_AcidDamage_Ratio":
                // Accumulated acid damage over the current maximum; for example, 50 acid against
                // HP_Max 200 gives 0.25.
                return context.TryAdd_Base((Data)(m_statistic.acidDamage / HP_Max));
            case "EffectLevel":
                return context.TryAdd_Base((Data)EffectLevel);
        }
        return base.OnQuery(context);
    }
    
    protected override bool OnAction(OnActionContext context)
    {
        // Among alive servants with the given setting, the first whose distance is below this
        // monster's distance plus 0.5 is swallowed. At distance 10, a servant at 10.4 qualifies
        // and one at 10.6 does not. This monster then heals 5% of its lost HP, the given monster
        // summons and releases a replacement, and the search stops.
        void Special_Elite_6_Effect(Monster monster, MonsterSetting servantSetting)
        {
            double healRatio = 0.05;
            double swallowRange = 0.5;
            var servants = Battle.MonsterLogic.AliveMonsters.Where(m => m.Setting == servantSetting);
            if (CollectionHelper.IsEmpty(servants))
                return;
            double distance = Graphic.DistanceToOrigin;
            foreach (var servant in servants)
            {
                if (servant.Graphic.DistanceToOrigin < distance + swallowRange)
                {
                    Battle.MonsterLogic.KillMonster(servant, DeathTypes.Swallow);
                    HP_Heal_ByLossRatio(healRatio);
                    monster.Summon(servantSetting, false, true);
                    return;
                }
            }
        }
        
        switch (context.LocalKey)
        {
            case "ActiveAcid":
            {
                // Runs count times; a count of 0 or less does nothing, and 3 gives three acid
                // activations.
                int count = context.Parameters[0].AsInt();
                while (0 < count--)
                    TryActiveAcid();
                return true;
            }
            case "ApplyIndirectDamage":
                // Applied as normal, non-crit damage with no absorb or reduction.
                ApplyDamage(context.Parameters[0].AsDouble());
                return true;
            case "Kill":
                SetDeath(DeathTypes.Kill);
                return true;
            case "HP_Heal_ByValue":
                HP_Heal_ByValue(context.Parameters[0].AsDouble());
                return true;
            case "HP_Heal_ByRatio":
                HP_Heal_ByRatio(context.Parameters[0].AsDouble());
                return true;
            case "HP_Damage_ByValue":
                HP_Damage_ByValue(context.Parameters[0].AsDouble());
                return true;
            case "HP_Damage_ByRatio":
                HP_Damage_ByRatio(context.Parameters[0].AsDouble());
                return true;
            case "Schizogenesis":
            {
                var setting = SettingCenter.GetSetting<MonsterSetting>(context.Parameters[0].AsString(), false);
                int num = context.Parameters[1].AsInt();
                double hp = context.Parameters[2].AsDouble();
                Schizogenesis(setting, num, hp);
                return true;
            }
            case "SetPrimaryMonster":
            {
                // Looks up the primary by the Guid parameter and binds this monster to it as a
                // body.
                var primary = LogicCenter.GetEntity<Monster>(context.Parameters[0].AsGuid(), false);
                SetPrimaryMonster(primary);
                return true;
            }
            case "Generate_Body":
            {
                var setting = SettingCenter.GetSetting<MonsterSetting>(context.Parameters[0].AsString(), false);
                Generate_Body(setting);
                return true;
            }
            case "Shield_Recover_ByRatio":
                Shield_Recover_ByRatio(context.Parameters[0].AsFloat());
                return true;
            case "Summon_Monster":
            {
                var setting = SettingCenter.GetSetting<MonsterSetting>(context.Parameters[0].AsString(), false);
                Summon(setting, context.Parameters[1].AsBool(), context.Parameters[2].AsBool(), context.Parameters[3].AsDouble());
                return true;
            }
            case "Summon_ReleaseNext":
                Summon_ReleaseNext();
                return true;
            case "EffectLevel_Add":
                EffectLevel_Add(context.Parameters[0].AsDouble());
                return true;
            case "EffectLevel_Set":
                EffectLevel_Set(context.Parameters[0].AsDouble());
                return true;
            case "RawMoveAlongPath":
                // Moves only an Alive monster, but the action counts as handled either way.
                if (State == MonsterStates.Alive)
                    Graphic.RawMoveAlongPath(context.Parameters[0].AsFloat());
                return true;
            case "Special_Elite_6_Effect":
            {
                // The swallower comes from the first parameter; this monster's own distance and HP
                // are the ones used inside the effect.
                var swallower = Get<Monster>(context.Parameters[0].AsGuid());
                var servantSetting = SettingCenter.GetSetting<MonsterSetting>(context.Parameters[1].AsString(), false);
                Special_Elite_6_Effect(swallower, servantSetting);
                return true;
            }
        }
        return base.OnAction(context);
    }
    
    protected override bool OnEvent(OnEventContext context)
    {
        // The battle's per-second tick and each grid step trigger acid only when the matching
        // battle flag is set. Both events are treated as handled even when the flag is off.
        if (context.IsCategory("Battle") && context.LocalKey == "Time_PerSecond")
        {
            if (Battle.Acid_ActivePerSecond)
                TryActiveAcid();
            return true;
        }
        if (context.LocalKey == "OnMoveOneGrid")
        {
            if (Battle.Acid_ActivePerGrid)
                TryActiveAcid();
            return true;
        }
        return base.OnEvent(context);
    }
    
    /// <summary>
    /// Keys handled by OnAction; each Param attribute's index matches the position read from
    /// context.Parameters there.
    /// </summary>
    [ActionEnumAttribute]
    public static class Actions
    {
        [ActionAttribute("激活酸液伤害"), Param_Number(0, "次数")]
        public const string ActiveAcid = "ActiveAcid";
        
        [ActionAttribute("接受间接伤害"), Param_Number(0, "val")]
        public const string ApplyIndirectDamage = "ApplyIndirectDamage";
        
        [ActionAttribute("杀死自身")]
        public const string Kill = "Kill";
        
        [ActionAttribute("HP/治疗/数值"), Param_Number(0, "value")]
        public const string HP_Heal_ByValue = "HP_Heal_ByValue";
        
        [ActionAttribute("HP/治疗/最大生命值比例"), Param_Number(0, "ratio")]
        public const string HP_Heal_ByRatio = "HP_Heal_ByRatio";
        
        [ActionAttribute("HP/伤害/最大生命值比例"), Param_Number(0, "ratio")]
        public const string HP_Damage_ByRatio = "HP_Damage_ByRatio";
        
        [ActionAttribute("HP/伤害/数值"), Param_Number(0, "value")]
        public const string HP_Damage_ByValue = "HP_Damage_ByValue";
        
        [ActionAttribute("分裂"), Param_Setting(0, typeof(MonsterSetting), "怪物Setting"), Param_Number(1, "数量"), Param_Number(2, "HP")]
        public const string Schizogenesis = "Schizogenesis";
        
        [ActionAttribute("设置主体(共享主体HP)"), Param_Guid(0, "怪物Id")]
        public const string SetPrimaryMonster = "SetPrimaryMonster";
        
        [ActionAttribute("生成躯体"), Param_Setting(0, typeof(MonsterSetting), "怪物Setting")]
        public const string Generate_Body = "Generate_Body";
        
        [ActionAttribute("护盾/恢复/最大护盾值比例"), Param_Number(0, "ratio [0, 1]")]
        public const string Shield_Recover_ByRatio = "Shield_Recover_ByRatio";
        
        [ActionAttribute("召唤/召唤新怪物"), Param_Setting(0, typeof(MonsterSetting), "怪物Setting"), Param_Bool(1, "作为身体"), Param_Bool(2, "直接入场"), Param_Number(3, "基础HP")]
        public const string Summon_Monster = "Summon_Monster";
        
        [ActionAttribute("召唤/使下一个召唤物入场")]
        public const string Summon_ReleaseNext = "Summon_ReleaseNext";
        
        [ActionAttribute("效果层数/增加"), Param_Number(0, "delta")]
        public const string EffectLevel_Add = "EffectLevel_Add";
        
        [ActionAttribute("效果层数/设置"), Param_Number(0, "value")]
        public const string EffectLevel_Set = "EffectLevel_Set";
        
        [ActionAttribute("直接移动"), Param_Number(0, "距离")]
        public const string RawMoveAlongPath = "RawMoveAlongPath";

        [ActionAttribute("特殊/精英怪 吞噬者效果"), Param_Guid(0, "吞噬者Id"), Param_Setting(1, typeof(MonsterSetting), "仆从设定")]
        public const string Special_Elite_6_Effect = "Special_Elite_6_Effect";

    }
    /// <summary>
    /// Event keys; OnSpawn, OnRelease, OnDeath, the three typed death events, OnArriveCore,
    /// OnSummonerDeath, OnShieldBreak, OnApplyAcidDamage and OnApplyDamageEnd are raised in this
    /// class.
    /// </summary>
    [EventEnumAttribute]
    public static class Events
    {
        [EventAttribute("怪物移动时"), Param_Number(0, "distance")]
        public const string OnMove = "OnMove";
        
        [EventAttribute("经过一格中心，移动一格时触发"), Param_Number(0, "总移动格数"), Param_Bool(1, "是否转向")]
        public const string OnMoveOneGrid = "OnMoveOneGrid";
        
        [EventAttribute("被击中时"), Param_Guid(0, "炮塔Id"), Param_Number(1, "消耗子弹数")]
        public const string OnHit = "OnHit";
        
        [EventAttribute("受到酸液伤害时"), Param_Number(0, "酸液伤害")]
        public const string OnApplyAcidDamage = "OnApplyAcidDamage";
        
        [EventAttribute("受到来自炮塔伤害时"), Param_Guid(0, "来源Id"), Param_Number(1, "原始伤害数值"), Param_Enum(2, typeof(Turret.DamageTypes), "伤害类型"), Param_Bool(3, "是否暴击")]
        public const string OnApplyDamage = "OnApplyDamage";
        
        [EventAttribute("受到伤害后"), Param_Number(0, "伤害数值"), Param_Enum(1, typeof(Turret.DamageTypes), "伤害类型"), Param_Bool(2, "是否暴击")]
        public const string OnApplyDamageEnd = "OnApplyDamageEnd";
        
        [EventAttribute("生成时")]
        public const string OnSpawn = "OnSpawn";
        
        [EventAttribute("入场时")]
        public const string OnRelease = "OnRelease";
        
        [EventAttribute("死亡时")]
        public const string OnDeath = "OnDeath";
        
        [EventAttribute("死亡时普通")]
        public const string OnDeathNormal = "OnDeathNormal";
        
        [EventAttribute("死亡时溅射")]
        public const string OnDeathSplash = "OnDeathSplash";
        
        [EventAttribute("死亡时酸液")]
        public const string OnDeathAcid = "OnDeathAcid";
        
        [EventAttribute("到达核心时")]
        public const string OnArriveCore = "OnArriveCore";

        [EventAttribute("召唤者死亡时"), Param_Guid(0, "召唤者Id")]
        public const string OnSummonerDeath = "OnSummonerDeath";

        [EventAttribute("打破护盾时")]
        public const string OnShieldBreak = "OnShieldBreak";
        
        [EventAttribute("召唤怪物时"), Param_Guid(0, "召唤物Id")]
        public const string OnSummonMonster = "OnSummonMonster";
    }
    
    /// <summary>
    /// Configurable keys are read through LocalQuery. IsLocal keys such as HP, HPRatio and the
    /// movement, position and relation keys are answered in OnQuery. Min sets configured lower
    /// bounds: HP_Max at least 1, MoveSpeed at least 0.1 and Shield_Max at least 0.
    /// </summary>
    [PropertyEnumAttribute]
    public static class Properties
    {
        [NumberStandardAttribute("最大生命值", true), Configurable, Min(1)] public const string HP_Max = "HP_Max";
        [NumberComplexAttribute("移动速度"), Configurable, Min(0.1f)] public const string MoveSpeed = "MoveSpeed";
        [NumberAttribute("减速效果系数"), Configurable] public const string MoveSpeed_NegativeEffectFactor = "MoveSpeed_NegativeEffectFactor";
        [BoolAttribute("眩晕"), Configurable, CanOverride] public const string Stun = "Stun";
        [NumberStandardAttribute("酸液层数"), Configurable] public const string AcidLevel = "AcidLevel";
        [NumberStandardAttribute("伤害吸收率"), Configurable] public const string DamageAbsorbRate = "DamageAbsorbRate";
        [BoolAttribute("到达核心时造成伤害", true), Configurable] public const string HurtCore = "HurtCore";
        [NumberAttribute("伤害减轻", true), Configurable] public const string DamageReduction_Value = "DamageReduction_Value";
        [NumberAttribute("伤害免疫最大值", true), Configurable] public const string DamageImmune_Max = "DamageImmune_Max";
        [BoolAttribute("应用伤害到HP", true), Configurable] public const string ApplyDamageToHP = "ApplyDamageToHP";
        [NumberAttribute("最大护盾值", true), Configurable, Min(0)] public const string Shield_Max = "Shield_Max";
        [NumberAttribute("当前护盾值"), IsLocal] public const string Shield = "Shield";
        [BoolAttribute("暴露"), Configurable] public const string Expose = "Expose";
        [BoolAttribute("隐身"), Configurable] public const string Invisible = "Invisible";
        [NumberAttribute("当前生命值"), IsLocal] public const string HP = "HP";

        [NumberAttribute("剩余距离"), IsLocal] public const string RestDistance = "RestDistance";
        [NumberAttribute("距离百分比"), IsLocal] public const string DistancePercentage = "DistancePercentage";
        [NumberAttribute("HP比例"), IsLocal] public const string HPRatio = "HPRatio";
        [NumberAttribute("效果层数"), IsLocal] public const string EffectLevel = "EffectLevel";
        
        // Moving
        [NumberAttribute("移动/移动距离"), IsLocal] public const string Move_Distance = "Move_Distance";
        [NumberAttribute("移动/距起点距离"), IsLocal] public const string Move_DistanceToOrigin = "Move_DistanceToOrigin";
        [NumberAttribute("移动/当前朝向 [0, 3]"), IsLocal] public const string Move_Orientation = "Move_Orientation";
        
        // Position
        [NumberAttribute("位置/所在层数 [1, ?]"), IsLocal] public const string CurrentFloor = "CurrentFloor";

        // Relations
        [GuidAttribute("关系/召唤者"), IsLocal] public const string Relation_Summoner = "Relation_Summoner";
        [GuidGroupAttribute("关系/召唤物"), IsLocal] public const string Relation_Summoned = "Relation_Summoned";
        [GuidAttribute("关系/召唤物/指定Setting的第一个"), IsLocal, Param_Setting(0, typeof(MonsterSetting), "怪物Setting")] public const string Relation_Summoned_FirstBySetting = "Relation_Summoned_FirstBySetting"; 
        [BoolAttribute("关系/召唤物/是否包含指定Setting"), IsLocal, Param_Setting(0, typeof(MonsterSetting), "怪物Setting")] public const string Relation_Summoned_ContainsBySetting = "Relation_Summoned_ContainsBySetting"; 

        // Damage  
        [BoolAttribute("伤害连锁/生效"), Configurable] public const string DamageLink_Enable = "DamageLink_Enable";
        [NumberAttribute("伤害连锁/系数"), Configurable] public const string DamageLink_Factor = "DamageLink_Factor";

        // Statistic
        [NumberAttribute("统计/受到的酸液伤害比例")] public const string Statistic_AcidDamage_Ratio = "Statistic_AcidDamage_Ratio";
    }
    
    /// <summary>
    /// A struct held by value in m_statistic, so updates must go through that field directly.
    /// </summary>
    public struct MonsterStatistic
    {
        public double acidDamage;
    }
    /// <summary>
    /// Scales only slowing parts of MoveSpeed by MoveSpeed_NegativeEffectFactor. An additive part
    /// of -2 with factor 0.5 becomes -1. A multiplier of 0.6 becomes (0.6 - 1) × 0.5 + 1 = 0.8.
    /// Factor 0 cancels slows and factor 1 leaves them unchanged. Positive additions, multipliers
    /// of at least 1, other components and other properties pass through unchanged.
    /// </summary>
    public static Data TryProcessMoveSpeed(Monster monster, string property, string component, Data raw)
    {
        if (property == "MoveSpeed")
        {
            switch (component)
            {
                case "ExtraAdded":
                case "ExtraRatio":
                case "Added":
                {
                    double factor = monster.MoveSpeed_NegativeEffectFactor;
                    if (raw.AsDouble() < 0)
                        return raw * factor;
                    break;
                }
                case "BaseMultiplier":
                case "ExtraAddedMultiplier":
                case "ExtraMultiplier":
                case "Multiplier":
                {
                    double factor = monster.MoveSpeed_NegativeEffectFactor;
                    if (raw.AsDouble() < 1)
                        return (raw - 1) * factor + 1;
                    break;
                }
            }
        }
        return raw;
    }
    #endregion
}
}
