// Replacement of the in-house Utility framework (not available), written from this game's callers.
namespace Utility.Mathematics
{
    public static class PrimeNumber
    {
        public static bool IsPrime(int value) => value.IsPrime();

        // How many primes are smaller than the value (2 -> 0, 3 -> 1, 5 -> 2).
        public static int GetPrimeIndex(int value) => value.GetPrimeIndex();

        // The smallest prime greater than the value, -1 if none fits in an int.
        public static int GetNextPrimeNum(int value)
        {
            for (long n = System.Math.Max(value, 1) + 1L; n <= int.MaxValue; n++)
            {
                if (((int)n).IsPrime())
                    return (int)n;
            }
            return -1;
        }
    }
}
