// Replacement of the in-house Utility framework (not available), written from this game's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Utility.Random
{
    // A source of random numbers: GetInt and GetFloat, and picks from collections built on them.
    public interface IRandomSource
    {
        // Uniform integer in [min, max], both ends included.
        int GetInt(int min, int max);

        // Uniform float in [0, 1].
        float GetFloat();

        // Random index into the items, -1 when there are none.
        int GetIndex<T>(IEnumerable<T> items);

        // Random item, default when there are none.
        T GetItem<T>(IEnumerable<T> items);

        int GetIndex_Weighted(IEnumerable<float> weights);

        // Index picked with probability proportional to its weight (weights <= 0 are never picked), -1 when no weight is positive.
        int GetIndex_Weighted<T>(IEnumerable<T> items, Func<T, float> weight);

        T GetItem_Weighted<T>(IEnumerable<T> items, Func<T, float> weight);

        // Adds `count` distinct random items (fewer if there are not enough) to result; items is left as it is.
        void GetCombination_Item<T>(IEnumerable<T> items, int count, ICollection<T> result);
    }

    // IRandomSource over System.Random; setting Seed restarts the sequence.
    public class SystemRandom : IRandomSource
    {
        public static SystemRandom Inst { get; } = new SystemRandom();

        private int m_seed;
        private System.Random m_random;

        public SystemRandom()
        {
            Seed = Environment.TickCount;
        }

        public int Seed
        {
            get => m_seed;
            set
            {
                m_seed = value;
                m_random = new System.Random(value);
            }
        }

        public int GetInt(int min, int max)
        {
            if (max <= min)
                return min;
            return (int)(min + (long)(m_random.NextDouble() * ((long)max - min + 1)));
        }

        public float GetFloat() => (float)m_random.NextDouble();

        public int GetIndex<T>(IEnumerable<T> items)
        {
            int count = items.Count();
            return count > 0 ? GetInt(0, count - 1) : -1;
        }

        public T GetItem<T>(IEnumerable<T> items)
        {
            int index = GetIndex(items);
            return index < 0 ? default : items.ElementAt(index);
        }

        public int GetIndex_Weighted(IEnumerable<float> weights) => GetIndex_Weighted(weights, w => w);

        public int GetIndex_Weighted<T>(IEnumerable<T> items, Func<T, float> weight)
        {
            float total = 0f;
            foreach (var item in items)
                total += Math.Max(0f, weight(item));
            float r = GetFloat() * total;
            int index = 0, last = -1;
            foreach (var item in items)
            {
                float w = weight(item);
                if (w > 0f)
                {
                    last = index;
                    if (r < w)
                        return index;
                    r -= w;
                }
                index++;
            }
            return last;
        }

        public T GetItem_Weighted<T>(IEnumerable<T> items, Func<T, float> weight)
        {
            int index = GetIndex_Weighted(items, weight);
            return index < 0 ? default : items.ElementAt(index);
        }

        public void GetCombination_Item<T>(IEnumerable<T> items, int count, ICollection<T> result)
        {
            var pool = items.ToList();
            for (int i = 0; i < count && i < pool.Count; i++)
            {
                int j = GetInt(i, pool.Count - 1);
                (pool[i], pool[j]) = (pool[j], pool[i]);
                result.Add(pool[i]);
            }
        }

        // Shuffles list[start..end] in place; end is inclusive, a negative end counts from the back (-1 = last).
        public void Shuffle<T>(IList<T> list, int start, int end)
        {
            if (end < 0)
                end += list.Count;
            for (int i = end; i > start; i--)
            {
                int j = GetInt(start, i);
                (list[i], list[j]) = (list[j], list[i]);
            }
        }
    }

    public static class RandomExtension
    {
        // Each component uniform between min and max.
        public static Vector2 GetVector2(this IRandomSource rnd, Vector2 min, Vector2 max)
        {
            return new Vector2(min.x + (max.x - min.x) * rnd.GetFloat(), min.y + (max.y - min.y) * rnd.GetFloat());
        }
    }

    public static class RandomHelper
    {
        // Removes a random item from the list and returns it (default when the list is empty).
        public static T RandomTake<T>(IRandomSource rnd, IList<T> list)
        {
            return TakeAt(list, rnd.GetIndex(list));
        }

        // Removes an item picked by weight from the list and returns it.
        public static T RandomTakeByWeight<T>(IRandomSource rnd, IList<T> list, Func<T, float> weight)
        {
            return TakeAt(list, rnd.GetIndex_Weighted(list, weight));
        }

        private static T TakeAt<T>(IList<T> list, int index)
        {
            if (index < 0)
                return default;
            var item = list[index];
            list.RemoveAt(index);
            return item;
        }
    }
}
