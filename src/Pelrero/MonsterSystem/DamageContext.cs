/*
 * Damage calculation shares one static stack of contexts. New builds a context and pushes it, and
 * the static helpers such as ApplyDamageFactor and CanKillTarget act on whichever context is on
 * top. Dispose pops the top entry whatever instance it is called on, so contexts must be disposed
 * in reverse order of creation. Reading with nothing pushed throws from Stack.Peek.
 */
namespace Pelrero.MonsterSystem
{
    using System;
    using System.Collections.Generic;


    public class DamageContext : IDisposable
    {
        public Guid sourceId;

        public Monster target;

        public double damage;

        public Pelrero.TurretSystem.Turret.DamageTypes damageType;

        public bool isCrit = false;


        private DamageContext() { }

        private static Stack<DamageContext> ContextStack { get; } = new();


        public void Dispose()
        {
            ContextStack.Pop();
        }


        public static DamageContext New(Guid _sourceId, Monster _target, double _damage,
            Pelrero.TurretSystem.Turret.DamageTypes _damageType, bool _isCrit)
        {
            DamageContext res = new();

            res.sourceId = _sourceId;
            res.target = _target;
            res.damage = _damage;
            res.damageType = _damageType;
            res.isCrit = _isCrit;

            ContextStack.Push(res);

            return res;
        }


        public static DamageContext GetContext()
        {
            return ContextStack.Peek();
        }

        public static void ApplyDamageFactor(double factor)
        {
            // Scales the top context's damage in place, so later readers see the new value; for
            // example, 100 damage with factor 1.5 becomes 150.
            GetContext().damage *= factor;
        }

        public static bool CanKillTarget()
        {
            DamageContext context = GetContext();
            Monster monster = context.target;
            double damage = context.damage;
            return monster.CanKillByDamage(damage);
        }
    }
}
