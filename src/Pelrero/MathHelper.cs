/*
 * Small numeric helpers: parity tests, half-open integer ranges held in a Vector2Int as (start,
 * end), and reducing a number to all nines at its magnitude.
 */
namespace Pelrero
{
    using System;
    using UnityEngine;

    public static class MathHelper
    {
        public static bool IsOdd(int n)
        {
            // In C#, n % 2 is -1 for negative odd numbers, so testing != 0 keeps the result right
            // for negatives.
            return n % 2 != 0;
        }

        public static bool IsEven(int n)
        {
            return !IsOdd(n);
        }

        /// <summary>
        /// x is the inclusive start and y the exclusive end; ranges that only touch, like (0,3) and
        /// (3,5), don't intersect.
        /// </summary>
        public static bool Intersect(this Vector2Int l, Vector2Int r)
        {
            return Math.Max(l.x, r.x) < Math.Min(l.y, r.y);
        }

        public static bool Contains(this Vector2Int l, int r)
        {
            return l.x <= r && r < l.y;
        }

        public static bool Contains(this Vector2Int l, Vector2Int r)
        {
            return l.x <= r.x && r.y <= l.y;
        }

        /// <summary>
        /// 数字化简为只有1位数字
        /// </summary>
        public static double DigitTo9(double val)
        {
            if (val < 1)
            {
                return val;
            }

            // Keeps the order of magnitude and makes every digit 9: for 345, floor(log10) is 2 and
            // 9.999…×100 floors to 999; for 1 it gives 9.
            return Math.Floor(9.999999999999998 * Math.Pow(10, Math.Floor(Math.Log10(val))));
        }
    }
}
