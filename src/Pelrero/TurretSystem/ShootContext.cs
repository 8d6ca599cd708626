/*
 * Records one turret shot and settles its damage. Init fills in the shot's figures from a pooled
 * instance. SettleMainDamage applies the shot to the target, and SettleSplashDamage applies a
 * reduced share to other living monsters near it. Both go through EvalDamage, which raises the
 * damage events inside a DamageContext and then applies the digit override. OnDespawn resets every
 * field, so each shot starts clean when taken from the pool again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.PoolSystem;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;

namespace Pelrero.TurretSystem
{
    public class ShootContext : IPoolItem, IReset
    {
        /// <summary>
        /// Source and target are marked RemainLast, unlike the other fields, which use the default
        /// reset.
        /// </summary>
        [Reset(ResetTypes.RemainLast)]
        public Turret source;

        [Reset(ResetTypes.RemainLast)]
        public Monster target;

        [Reset]
        public double damage;

        [Reset]
        public double acidDamage;

        [Reset]
        public int bulletCost;

        [Reset]
        public int multiple;

        [Reset]
        public int critTimes;

        [Reset]
        public float splashRadius;

        [Reset]
        public float splashRatio;

        [Reset]
        public Turret.DamageTypes type;

        [Reset]
        public readonly List<Bullet> bullets = new List<Bullet>();

        [Reset]
        public bool used;

        [Reset]
        public float shootInterval;

        [Reset]
        public float shootTime;

        [Reset]
        public bool isKill;

        [Reset]
        public bool damageOverride_digitTo9;

        private Battle Battle => Main.Battle;

        /// <summary>
        /// Any positive crit count makes the main hit a crit; splash hits are never crits.
        /// </summary>
        public bool IsCrit => 0 < critTimes;
        
        /// <summary>
        /// 记录射击上下文
        /// </summary>
        /// <param name="_source"></param>
        /// <param name="_target"></param>
        /// <param name="_damage"></param>
        /// <param name="_acidDamage"></param>
        /// <param name="_bulletCost"></param>
        /// <param name="_multiple"></param>
        /// <param name="_critTimes"></param>
        /// <param name="_type"></param>
        /// <param name="_splashRadius"></param>
        /// <param name="_splashRatio"></param>
        /// <param name="_shootInterval"></param>
        public void Init(
            Turret _source,
            Monster _target,
            double _damage,
            double _acidDamage,
            int _bulletCost,
            int _multiple,
            int _critTimes,
            Turret.DamageTypes _type,
            float _splashRadius,
            float _splashRatio,
            float _shootInterval = 1f)
        {
            // bullets, used, shootTime, isKill and damageOverride_digitTo9 are not set here and
            // must be filled in separately.
            source = _source;
            target = _target;
            damage = _damage;
            acidDamage = _acidDamage;
            bulletCost = _bulletCost;
            multiple = _multiple;
            critTimes = _critTimes;
            
            type = _type;
            splashRadius = _splashRadius;
            splashRatio = _splashRatio;
            shootInterval = _shootInterval;
        }

        public void OnDespawn(PoolEventContext context)
        {
            Reset();
        }

        public void OnSpawn(PoolEventContext context)
        {

        }

        public void Reset()
        {
            ResetUtility.Reset(this);
        }

        /// <summary>
        /// 结算主要伤害
        /// </summary>
        private double EvalDamage(Turret turret, Monster target, double damage, Turret.DamageTypes type, bool isCrit)
        {
            double res;
            
            using (var ctx = DamageContext.New(turret.Id, target, damage, type, isCrit))
            {
                // Events fire in order: the damage begins, then crit or non-crit, then the
                // monster's apply-damage event with the context's values.
                turret.LocalEvent(Turret.Events.OnDealDamageBegin).Execute();
                turret.LocalEvent(isCrit ? Turret.Events.OnCrit : Turret.Events.OnNotCrit).SetParams(target.Id).Execute();
                target.LocalEvent(Monster.Events.OnApplyDamage).SetParams(ctx.sourceId, ctx.damage, ctx.damageType, ctx.isCrit).Execute();
                // Reads ctx.damage after the events have run, so the value the context holds at
                // that point is used, not the damage argument.
                res = ProcessDamageOverride(ctx.damage);
            }
            
            // 伤害统计
            turret.OnDealDamage(target, res);
            
            // 最终伤害
            return res;
        }
        
        public void SettleMainDamage()
        {
            used = true;
            
            var monster = target;
            var turret = source;
        
            // The monster's absorb rate and reduction are applied before any events see the
            // damage.
            var absorbedDamage = monster.GetDamageWithAbsorbRateAndReduction(damage);
            var accDamage = EvalDamage(turret, monster, absorbedDamage, Turret.DamageTypes.Normal, IsCrit);

            // ApplyDamage's boolean result is treated as the kill flag below.
            var res = monster.ApplyDamage(accDamage, IsCrit, Turret.DamageTypes.Normal);
            
            turret.LocalEvent(Turret.Events.OnAfterDealDamage)
                .SetParams(monster.Id, accDamage)
                .Execute();

            // Every bullet of the shot is told that the main damage has ended, with the
            // main-damage flag set to true.
            foreach (var bullet in bullets)
                bullet.LocalEvent(Bullet.Events.OnDealDamage_End)
                    .SetParams(monster.Id, true)
                    .Execute();
            
            // The damage link gets the shot's raw damage, before absorption and overrides.
            monster.TrySettleDamageLink(damage);
            
            if (res)
            {
                isKill = true;
                turret.LocalEvent(Turret.Events.OnKill).Execute();
            }
            else
            {
                // 什么？让我来看看你的血量
                if (0 < acidDamage)
                {
                    // The acid status is added only when the target survives the main hit.
                    monster.StatusGroup.Add("acid_buff", monster.Id, GameConstants.InfinityLifetime, acidDamage, 0, 0, 0, 0);
                }
            }
        }
        
        public void SettleSplashDamage()
        {
            used = true;
            
            // used is set even when there is no splash.
            if (splashRadius <= 0)
                return;
            
            // Adds half a unit of reach. For example, radius 2 hits monsters whose positions are
            // at most 2.5 apart from the target's.
            var splashRealMaxRange = splashRadius + 0.5f;

            var turret = source;
            // Splash is a fixed share of the shot's base damage. For example, 100 damage with
            // ratio 0.3 gives 30 before each monster's absorption.
            var resultSplashDamage = damage * splashRatio;
            var resultAcidSplashDamage = acidDamage * splashRatio;
            var target_pos = target.GetPosition();
            foreach (var monster in Battle.MonsterLogic.AliveMonsters)
            {
                if (monster == target) continue;
                var mp = monster.GetPosition();
                var distance = Vector3.Distance(mp, target_pos);
                if (splashRealMaxRange < distance)
                    continue;
                
                var absorbedDamage = monster.GetDamageWithAbsorbRateAndReduction(resultSplashDamage);
                var accDamage = EvalDamage(turret, monster, absorbedDamage, Turret.DamageTypes.Splash, false);

                var res = monster.ApplyDamage(accDamage, false, Turret.DamageTypes.Splash);
                
                turret.LocalEvent(Turret.Events.OnAfterDealDamage)
                    .SetParams(monster.Id, accDamage)
                    .Execute();

                // 什么？让我来看看你的血量
                if (0 < resultAcidSplashDamage)
                {
                    // Unlike the main hit, splash acid is added whether or not the monster dies,
                    // and it is added before the damage link is settled.
                    monster.StatusGroup.Add("acid_buff", monster.Id, GameConstants.InfinityLifetime, resultAcidSplashDamage, 0, 0, 0, 0);
                }
                
                monster.TrySettleDamageLink(resultSplashDamage);
                
                if (res)
                {
                    isKill = true;
                    turret.LocalEvent(Turret.Events.OnKill).Execute();
                }
            }
        }

        public double ProcessDamageOverride(double damage)
        {
            var result = damage;
            
            if (damageOverride_digitTo9)
            {
                result = MathHelper.DigitTo9(result);
            }
            
            return result;
        }

        /// <summary>
        /// 检测时间
        /// </summary>
        /// <returns></returns>
        public bool CheckTime()
        {
            // The threshold is capped at 1. For example, interval 0.4 needs shootTime 0.4, while
            // interval 3 needs only 1.
            return shootTime >= Math.Min(1, shootInterval);
        }
    }
}
