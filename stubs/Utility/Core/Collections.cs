// Replacement of the in-house Utility framework (not available), written from this game's callers: pooled buffers, collection helpers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility.PoolSystem;

namespace Utility
{
    // Pooled collections (SimplePools): Spawn* takes one from the pool, Dispose (use `using`) clears it and gives it back.
    public static class Buffers
    {
        public sealed class List<T> : System.Collections.Generic.List<T>, IDisposable
        {
            internal bool m_pooled;

            public void Dispose() => Return(this, ref m_pooled, Clear);
        }

        public sealed class Set<T> : HashSet<T>, IDisposable
        {
            internal bool m_pooled;

            public void Dispose() => Return(this, ref m_pooled, Clear);
        }

        public sealed class Dict<TKey, TValue> : Dictionary<TKey, TValue>, IDisposable
        {
            internal bool m_pooled;

            public void Dispose() => Return(this, ref m_pooled, Clear);
        }

        // Gives a buffer back to its pool once, however often it is disposed.
        private static void Return(object buffer, ref bool pooled, Action clear)
        {
            if (pooled)
                return;
            clear();
            pooled = true;
            SimplePools.Despawn(buffer);
        }

        // A pooled list holding the items (if any).
        public static List<T> SpawnList<T>(IEnumerable<T> items = null)
        {
            var list = SimplePools.Spawn<List<T>>();
            list.m_pooled = false;
            if (items != null)
                list.AddRange(items);
            return list;
        }

        public static List<T> SpawnList<T>(out List<T> list) => list = SpawnList<T>();

        public static List<T> SpawnList<T>(IEnumerable<T> items, out List<T> list) => list = SpawnList(items);

        public static Set<T> SpawnSet<T>(IEnumerable<T> items = null)
        {
            var set = SimplePools.Spawn<Set<T>>();
            set.m_pooled = false;
            if (items != null)
                set.UnionWith(items);
            return set;
        }

        public static Dict<TKey, TValue> SpawnDict<TKey, TValue>()
        {
            var dict = SimplePools.Spawn<Dict<TKey, TValue>>();
            dict.m_pooled = false;
            return dict;
        }
    }

    // Extension methods on lists and other collections.
    public static class ListEX
    {
        public enum ClampOption
        {
            NonNegative
        }

        public static bool IsNullOrEmpty<T>(this ICollection<T> items) => items == null || items.Count == 0;

        // Adds the item unless the collection holds it; true if added.
        public static bool AddUnique<T>(this ICollection<T> collection, T item)
        {
            if (collection.Contains(item))
                return false;
            collection.Add(item);
            return true;
        }

        public static void AddRangeUnique<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.AddUnique(item);
        }

        public static void AddIfNotNull<T>(this ICollection<T> collection, T item) where T : class
        {
            if (item != null)
                collection.Add(item);
        }

        // Adds the items; a null sequence adds nothing.
        public static void AddRangeOrNull<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (items == null)
                return;
            foreach (var item in items)
                collection.Add(item);
        }

        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Remove(item);
        }

        // Removes the first item matching the predicate; true if one was removed.
        public static bool RemoveFirst<T>(this IList<T> list, Predicate<T> match)
        {
            for (var i = 0; i < list.Count; i++)
                if (match(list[i]))
                {
                    list.RemoveAt(i);
                    return true;
                }
            return false;
        }

        // A pooled copy of the items (to iterate while the source changes), also given out; dispose it after use.
        public static Buffers.List<T> BuildTempList<T>(this IEnumerable<T> items, out Buffers.List<T> list) => list = Buffers.SpawnList(items);

        public static void ClearAndAdd<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            collection.Clear();
            collection.AddRangeOrNull(items);
        }

        // A read-only view of the list.
        public static ReadOnlyCollection<T> ToReadOnly<T>(this IList<T> list) => new ReadOnlyCollection<T>(list);

        public static T First<T>(this IList<T> list) => list[0];

        public static T TryGetFirst<T>(this IList<T> list) => list.Count > 0 ? list[0] : default;

        public static T TryGetLast<T>(this IList<T> list) => list.Count > 0 ? list[list.Count - 1] : default;

        // The item at the index, or the default value when the index is out of range.
        public static T TryGet<T>(this IList<T> list, int index) => index >= 0 && index < list.Count ? list[index] : default;

        // As TryGet; NonNegative first raises a negative index to 0.
        public static T TryGetItem<T>(this IList<T> list, int index, ClampOption option) => list.TryGet(Math.Max(index, 0));

        public static void Swap<T>(this IList<T> list, int i, int j)
        {
            var item = list[i];
            list[i] = list[j];
            list[j] = item;
        }
    }

    public static class DictionaryEX
    {
        // The value of the key, or the default value when absent (then added to the dictionary if addDefault).
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, bool addDefault = false)
        {
            if (dict.TryGetValue(key, out var value))
                return value;
            if (addDefault)
                dict.Add(key, value);
            return value;
        }

        // Removes the entries matching the predicate; returns how many.
        public static int RemoveAll<TKey, TValue>(this IDictionary<TKey, TValue> dict, Func<TKey, TValue, bool> predicate)
        {
            var keys = new System.Collections.Generic.List<TKey>();
            foreach (var pair in dict)
                if (predicate(pair.Key, pair.Value))
                    keys.Add(pair.Key);
            foreach (var key in keys)
                dict.Remove(key);
            return keys.Count;
        }

        public static ReadOnlyDictionary<TKey, TValue> ToReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dict) =>
            new ReadOnlyDictionary<TKey, TValue>(dict);

        // A read-only dictionary of the items, keyed and valued by the selectors.
        public static ReadOnlyDictionary<TKey, TValue> ToReadOnlyDictionary<T, TKey, TValue>(this IEnumerable<T> items, Func<T, TKey> key, Func<T, TValue> value) =>
            new ReadOnlyDictionary<TKey, TValue>(System.Linq.Enumerable.ToDictionary(items, key, value));
    }
}
