// Replacement of the in-house Utility framework (not available), written from this game's callers: object pools.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Utility.PoolSystem
{
    public class PoolEventContext
    {
    }

    // Told when it leaves (OnSpawn) and returns to (OnDespawn) its pool.
    public interface IPoolItem
    {
        void OnSpawn(PoolEventContext context);
        void OnDespawn(PoolEventContext context);
    }

    public abstract class PoolItem : IPoolItem
    {
        protected virtual void OnSpawn(PoolEventContext context) { }

        protected virtual void OnDespawn(PoolEventContext context) { }

        void IPoolItem.OnSpawn(PoolEventContext context) => OnSpawn(context);

        void IPoolItem.OnDespawn(PoolEventContext context) => OnDespawn(context);
    }

    // Pools of plain objects by type. Despawning resets the object's [Reset] members (ResetUtility); a new object starts with
    // the values of its [Reset(value)] members.
    public static class SimplePools
    {
        private static readonly Dictionary<Type, Stack<object>> s_pools = new Dictionary<Type, Stack<object>>();

        public static T Spawn<T>(PoolEventContext context = null) where T : class => (T)Spawn(typeof(T), context);

        // Takes a pooled object of the type (or creates one) and tells it with the context (a new one if null).
        public static object Spawn(Type type, PoolEventContext context = null)
        {
            var obj = s_pools.TryGetValue(type, out var pool) && pool.Count > 0 ? pool.Pop() : Create(type);
            (obj as IPoolItem)?.OnSpawn(context ?? new PoolEventContext());
            return obj;
        }

        private static object Create(Type type)
        {
            var obj = Activator.CreateInstance(type, true);
            ResetUtility.SetValues(obj);
            if (obj is GeneralObject.GeneralObject general)
                foreach (var component in general.Components)
                    ResetUtility.SetValues(component);
            return obj;
        }

        public static void Despawn(object obj)
        {
            if (obj == null)
                return;
            (obj as IPoolItem)?.OnDespawn(new PoolEventContext());
            if (obj is GeneralObject.GeneralObject general)
                general.Reset();
            else
                ResetUtility.Reset(obj);
            if (!s_pools.TryGetValue(obj.GetType(), out var pool))
                s_pools[obj.GetType()] = pool = new Stack<object>();
            pool.Push(obj);
        }
    }

    // Spawns copies of prefabs, keeping despawned copies inactive for reuse; the IPoolItem components of a copy are told.
    public static class UnityPools
    {
        private static readonly Dictionary<GameObject, Stack<GameObject>> s_free = new Dictionary<GameObject, Stack<GameObject>>();
        private static readonly Dictionary<GameObject, GameObject> s_prefabOf = new Dictionary<GameObject, GameObject>();

        public static Transform Spawn(GameObject prefab)
        {
            GameObject obj = null;
            if (s_free.TryGetValue(prefab, out var free))
                while (!obj && free.Count > 0)
                    obj = free.Pop();
            if (!obj)
                obj = Create(prefab);
            obj.SetActive(true);
            foreach (var item in obj.GetComponentsInChildren<IPoolItem>(true))
                item.OnSpawn(new PoolEventContext());
            return obj.transform;
        }

        // Takes a GameObject or one of its components; an object not made here is destroyed.
        public static void Despawn(Object target)
        {
            var obj = target as GameObject ?? (target as Component)?.gameObject;
            if (!obj)
                return;
            foreach (var item in obj.GetComponentsInChildren<IPoolItem>(true))
                item.OnDespawn(new PoolEventContext());
            if (!s_prefabOf.TryGetValue(obj, out var prefab))
            {
                Object.Destroy(obj);
                return;
            }
            obj.SetActive(false);
            obj.transform.SetParent(null);
            Free(prefab).Push(obj);
        }

        // Makes `count` inactive copies ready for later spawns.
        public static void PreLoad(GameObject prefab, int count)
        {
            for (var i = 0; i < count; i++)
            {
                var obj = Create(prefab);
                obj.SetActive(false);
                Free(prefab).Push(obj);
            }
        }

        private static GameObject Create(GameObject prefab)
        {
            var obj = Object.Instantiate(prefab);
            s_prefabOf[obj] = prefab;
            return obj;
        }

        private static Stack<GameObject> Free(GameObject prefab)
        {
            if (!s_free.TryGetValue(prefab, out var free))
                s_free[prefab] = free = new Stack<GameObject>();
            return free;
        }
    }

    // A dictionary whose values are taken from SimplePools on demand and given back on Clear.
    public class PooledAutoItemDictionary<TKey, TValue> where TValue : class
    {
        private readonly Dictionary<TKey, TValue> m_dict = new Dictionary<TKey, TValue>();

        public TValue this[TKey key] => m_dict[key];

        public bool TryGetValue(TKey key, out TValue value) => m_dict.TryGetValue(key, out value);

        // The value of the key; when absent, a pooled one is added if autoCreate, else null.
        public TValue Get(TKey key, bool autoCreate)
        {
            if (!m_dict.TryGetValue(key, out var value) && autoCreate)
                m_dict[key] = value = SimplePools.Spawn<TValue>();
            return value;
        }

        public void Clear()
        {
            foreach (var value in m_dict.Values)
                SimplePools.Despawn(value);
            m_dict.Clear();
        }
    }
}
