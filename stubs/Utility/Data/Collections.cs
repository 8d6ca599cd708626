// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Utility.DataStructure
{
    public class Set<T> : HashSet<T>
    {
    }

    // A dictionary of sets that makes a key's set on the first item added to it.
    public class AutoSetDictionary<TKey, TItem> : Dictionary<TKey, Set<TItem>>
    {
        // The key's set; null when it has none and create is false.
        public Set<TItem> Get(TKey key, bool create)
        {
            if (!TryGetValue(key, out var set) && create)
            {
                set = new Set<TItem>();
                Add(key, set);
            }
            return set;
        }

        public void AddItem(TKey key, TItem item) => Get(key, true).Add(item);

        public bool RemoveItem(TKey key, TItem item, bool removeEmptySet)
        {
            var set = Get(key, false);
            if (set == null || !set.Remove(item))
                return false;
            if (removeEmptySet && set.Count == 0)
                Remove(key);
            return true;
        }

        public int GetItemCount(TKey key) => TryGetValue(key, out var set) ? set.Count : 0;
    }
}

namespace Utility.DataStructure.SmartCollection
{
    // A list of items that keeps its groupings (GroupBy) and lookups (DictBy) up to date as items are added and removed;
    // SetDirty re-files an item whose keys changed.
    public class BaseSmartCollection<T> : IReadOnlyCollection<T>
    {
        private interface IIndex
        {
            void Add(T item);
            void Remove(T item);
            void Clear();
        }

        private readonly List<T> m_items = new List<T>();
        private readonly List<IIndex> m_indexes = new List<IIndex>();

        public int Count => m_items.Count;

        public bool IsEmpty() => m_items.Count == 0;

        public bool Contains(T item) => m_items.Contains(item);

        public void Add(T item)
        {
            m_items.Add(item);
            foreach (var index in m_indexes)
                index.Add(item);
        }

        public bool Remove(T item)
        {
            if (!m_items.Remove(item))
                return false;
            foreach (var index in m_indexes)
                index.Remove(item);
            return true;
        }

        public void Clear()
        {
            m_items.Clear();
            foreach (var index in m_indexes)
                index.Clear();
        }

        public void SetDirty(T item)
        {
            if (!Contains(item))
                return;
            foreach (var index in m_indexes)
            {
                index.Remove(item);
                index.Add(item);
            }
        }

        public List<T>.Enumerator GetEnumerator() => m_items.GetEnumerator();
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        protected Grouped<TKey> GroupBy<TKey>(Func<T, TKey> keyOf) => AddIndex(new Grouped<TKey>(keyOf));

        protected Dict<TKey> DictBy<TKey>(Func<T, TKey> keyOf) => AddIndex(new Dict<TKey>(keyOf));

        private TIndex AddIndex<TIndex>(TIndex index) where TIndex : IIndex
        {
            foreach (var item in m_items)
                index.Add(item);
            m_indexes.Add(index);
            return index;
        }

        // The items split by a key; a key without items gives an empty group.
        public class Grouped<TKey> : IIndex
        {
            private readonly Func<T, TKey> m_keyOf;
            private readonly Dictionary<TKey, Group> m_groups = new Dictionary<TKey, Group>();
            private readonly Group m_nullKeyGroup = new Group();
            private readonly Dictionary<T, TKey> m_itemKeys = new Dictionary<T, TKey>();

            internal Grouped(Func<T, TKey> keyOf)
            {
                m_keyOf = keyOf;
            }

            public Group this[TKey key]
            {
                get
                {
                    if (key == null)
                        return m_nullKeyGroup;
                    if (!m_groups.TryGetValue(key, out var group))
                        m_groups.Add(key, group = new Group());
                    return group;
                }
            }

            void IIndex.Add(T item)
            {
                var key = m_keyOf(item);
                m_itemKeys[item] = key;
                this[key].items.Add(item);
            }

            void IIndex.Remove(T item)
            {
                if (m_itemKeys.TryGetValue(item, out var key))
                {
                    m_itemKeys.Remove(item);
                    this[key].items.Remove(item);
                }
            }

            void IIndex.Clear()
            {
                m_itemKeys.Clear();
                m_nullKeyGroup.items.Clear();
                foreach (var group in m_groups.Values)
                    group.items.Clear();
            }

            public class Group : IReadOnlyCollection<T>
            {
                internal readonly List<T> items = new List<T>();

                public int Count => items.Count;

                public List<T>.Enumerator GetEnumerator() => items.GetEnumerator();
                IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();
                IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            }
        }

        // The items by a key (one item per key; when two share it the later added one is found).
        public class Dict<TKey> : IIndex
        {
            private readonly Func<T, TKey> m_keyOf;
            private readonly Dictionary<TKey, T> m_dict = new Dictionary<TKey, T>();
            private readonly Dictionary<T, TKey> m_itemKeys = new Dictionary<T, TKey>();

            internal Dict(Func<T, TKey> keyOf)
            {
                m_keyOf = keyOf;
            }

            // The item under the key, default when none.
            public T TryGetValue(TKey key) => m_dict.TryGetValue(key, out var item) ? item : default;

            void IIndex.Add(T item)
            {
                var key = m_keyOf(item);
                m_itemKeys[item] = key;
                m_dict[key] = item;
            }

            void IIndex.Remove(T item)
            {
                if (!m_itemKeys.TryGetValue(item, out var key))
                    return;
                m_itemKeys.Remove(item);
                if (!EqualityComparer<T>.Default.Equals(m_dict[key], item))
                    return;
                m_dict.Remove(key);
                foreach (var pair in m_itemKeys)
                {
                    if (EqualityComparer<TKey>.Default.Equals(pair.Value, key))
                        m_dict[key] = pair.Key;
                }
            }

            void IIndex.Clear()
            {
                m_itemKeys.Clear();
                m_dict.Clear();
            }
        }
    }
}

namespace Utility.Serializable
{
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }

    // A width x height grid of values kept in one flat array.
    public class SerializableArray2D<T>
    {
        public int width;
        public int height;
        public T[] items;

        public SerializableArray2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            items = new T[width * height];
        }

        public T this[int x, int y]
        {
            get => items[y * width + x];
            set => items[y * width + x] = value;
        }
    }
}
