/*
 * Small general helpers: swapping two variables by reference, and comparing floats within a
 * tolerance.
 */
namespace Pelrero
{
    using System;

    public static class Helper
    {
        public static void Swap<T>(ref T l, ref T r)
        {
            T temp = l;
            l = r;
            r = temp;
        }

        public static bool FloatEqual(float l, float r, float eps = 1e-5f)
        {
            // Inclusive: a difference exactly equal to eps still counts as equal.
            return Math.Abs(l - r) <= eps;
        }
    }
}
