/*
 * Extension helpers for collections: bulk adding, emptiness checks, counting by predicate,
 * resizing a list in place, copying a nested list into read-only rows, and index bounds checks.
 */
namespace Pelrero
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Utility;

    public static class CollectionHelper
    {
        /// <summary>
        /// The HashSet overload wins over the ICollection one for sets, and HashSet.Add skips
        /// duplicates without throwing.
        /// </summary>
        public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                set.Add(item);
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// Any stops at the first element, so the sequence is not fully walked; a null src throws,
        /// unlike IsNullOrEmpty.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> src)
        {
            return !src.Any();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> src)
        {
            return src == null || src.IsEmpty();
        }

        public static int CountIf<T>(this IEnumerable<T> enumerable, Predicate<T> pred)
        {
            int count = 0;
            foreach (T v in enumerable)
            {
                if (pred(v))
                {
                    ++count;
                }
            }

            return count;
        }

        /// <summary>
        /// Pads with creater() results, or default(T) when creater is null, or trims from the end,
        /// until Count equals size; a negative size clears the list. Example: 5 items with size 3
        /// removes the last two.
        /// </summary>
        public static void Resize<T>(this IList<T> list, int size, Func<T> creater = null)
        {
            size = Math.Max(0, size);
            while (list.Count < size)
            {
                list.Add(creater != null ? creater() : default(T));
            }

            while (size < list.Count)
            {
                list.RemoveAt(list.Count - 1);
            }
        }

        public static IReadOnlyList<IReadOnlyList<T>> AsReadOnly2D<T>(this List<List<T>> mat)
        {
            var list = new List<IReadOnlyList<T>>();
            foreach (List<T> v in mat)
            {
                // Each row is copied with ToList, so later edits to mat's rows don't show through
                // the result.
                list.Add(v.ToList());
            }

            return list;
        }

        public static bool ValidIndex<T>(this IReadOnlyList<T> list, int index)
        {
            // Non-short-circuit & evaluates both sides; true only for 0 <= index < Count.
            return 0 <= index & index < list.Count;
        }
    }
}
