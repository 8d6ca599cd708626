// Replacement of the in-house Utility framework (not available), written from this game's callers: pooled game objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using Utility.FSMSystem;
using Utility.PoolSystem;
using Utility.UpdaterSystem;

namespace Utility.GeneralObject
{
    // A pooled object with an Id (new on each spawn, findable with Get while spawned), a time scale for its updates and
    // components: the values of its members marked [Component], created when it is first spawned.
    public abstract class GeneralObject : IPoolItem, IUpdateTarget
    {
        private static readonly Dictionary<Guid, GeneralObject> s_spawned = new Dictionary<Guid, GeneralObject>();
        private static readonly Dictionary<Type, MemberInfo[]> s_componentMembers = new Dictionary<Type, MemberInfo[]>();

        private List<BaseComponent> m_components;

        public Guid Id { get; private set; }

        public IReadOnlyList<BaseComponent> Components => m_components ??= CreateComponents();

        // Multiplies the dt of this object's updates (and its components').
        protected virtual float TimeScale => 1f;

        public static GeneralObject Get(Guid id) => s_spawned.TryGetValue(id, out var obj) ? obj : null;

        public static T Get<T>(Guid id) where T : GeneralObject => Get(id) as T;

        protected static Buffers.List<T> SpawnList<T>(IEnumerable<T> items = null) => Buffers.SpawnList(items);

        public void Despawn() => SimplePools.Despawn(this);

        // An inactive component is not updated, until the object is spawned again.
        public void SetComponentActive(BaseComponent component, bool active) => component.IsActive = active;

        // Sets the [Reset] members of the object and its components back (ResetUtility), then calls OnReset.
        public void Reset()
        {
            ResetUtility.Reset(this);
            foreach (var component in Components)
                ResetUtility.Reset(component);
            OnReset();
        }

        protected virtual void OnSpawn(PoolEventContext context) { }

        protected virtual void OnDespawn(PoolEventContext context) { }

        protected virtual void OnUpdate(UpdateContext context) { }

        protected virtual void OnReset() { }

        void IPoolItem.OnSpawn(PoolEventContext context)
        {
            Id = Guid.NewGuid();
            s_spawned[Id] = this;
            foreach (var component in Components)
            {
                component.IsActive = true;
                component.Spawn(context);
            }
            OnSpawn(context);
        }

        void IPoolItem.OnDespawn(PoolEventContext context)
        {
            OnDespawn(context);
            foreach (var component in Components)
                component.Despawn(context);
            s_spawned.Remove(Id);
        }

        void IUpdateTarget.Update(UpdateContext context)
        {
            var dt = context.dt;
            context.dt = dt * TimeScale;
            OnUpdate(context);
            foreach (var component in Components)
                if (component.IsActive)
                    component.Update(context);
            context.dt = dt;
        }

        private List<BaseComponent> CreateComponents()
        {
            var type = GetType();
            if (!s_componentMembers.TryGetValue(type, out var members))
            {
                var found = new List<MemberInfo>();
                for (var t = type; t != typeof(GeneralObject); t = t.BaseType)
                    foreach (var member in t.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((member is FieldInfo || member is PropertyInfo) && member.IsDefined(typeof(ComponentAttribute), true))
                            found.Add(member);
                s_componentMembers[type] = members = found.ToArray();
            }
            var components = new List<BaseComponent>();
            foreach (var member in members)
            {
                var value = member is FieldInfo f ? f.GetValue(this) : ((PropertyInfo)member).GetValue(this);
                if (value is BaseComponent component)
                {
                    component.Obj = this;
                    components.Add(component);
                }
            }
            m_components = components;
            foreach (var component in components)
                component.Create(this);
            return components;
        }

        [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
        public sealed class ComponentAttribute : Attribute
        {
        }

        // A part of a general object, spawned, despawned and updated with it.
        public abstract class BaseComponent
        {
            public GeneralObject Obj { get; internal set; }

            public bool IsActive { get; internal set; } = true;

            protected static Buffers.List<T> SpawnList<T>(IEnumerable<T> items = null) => Buffers.SpawnList(items);

            protected static Buffers.Set<T> SpawnSet<T>(IEnumerable<T> items = null) => Buffers.SpawnSet(items);

            protected static Buffers.Dict<TKey, TValue> SpawnDict<TKey, TValue>() => Buffers.SpawnDict<TKey, TValue>();

            protected virtual void OnCreate(GeneralObject obj) { }

            protected virtual void OnSpawn(PoolEventContext context) { }

            protected virtual void OnDespawn(PoolEventContext context) { }

            protected virtual void OnUpdate(UpdateContext context) { }

            internal void Create(GeneralObject obj) => OnCreate(obj);

            internal void Spawn(PoolEventContext context) => OnSpawn(context);

            internal void Despawn(PoolEventContext context) => OnDespawn(context);

            internal void Update(UpdateContext context) => OnUpdate(context);
        }
    }

    // The setting component of a logic object, seen without its setting type.
    public abstract class C_SettingLogic : GeneralObject.BaseComponent
    {
        public abstract string Key { get; }
    }

    // A component running an FSM: Start enters it (the param reaches the root's OnEnter), Stop exits it, and so does the
    // despawning of its object; it is updated with its object, or directly when put in an Updater.
    public abstract class C_BaseFSMLogic : GeneralObject.BaseComponent, IUpdateTarget
    {
        protected FSM fsm;

        public void Start(object param = null) => FSMUtility.EnterFSM(fsm, param);

        public void Stop() => FSMUtility.ExitFSM(fsm);

        public void SendSignal(string signal, object param = null) => fsm.SendSignal(signal, param);

        protected override void OnDespawn(PoolEventContext context) => Stop();

        protected override void OnUpdate(UpdateContext context) => ((IUpdateTarget)fsm).Update(context);

        void IUpdateTarget.Update(UpdateContext context) => OnUpdate(context);
    }

    public abstract class C_BaseFSMLogic<TSelf, TFSM> : C_BaseFSMLogic
        where TSelf : C_BaseFSMLogic<TSelf, TFSM>
        where TFSM : FSM, new()
    {
        protected C_BaseFSMLogic()
        {
            fsm = FSMUtility.SpawnFSM<TFSM>();
        }
    }
}
