using UnityEngine;

namespace Torravan
{
    public static class MathUtility
    {
        public static int Mod(int x, int m)
        {
            // Result lies in [0, m) for positive m. For example, Mod(-1, 4) gives 3, whereas -1 %
            // 4 gives -1. A zero m throws.
            return (x % m + m) % m; // double mod to prevent negative result (for negative x)
        }

        // http://stackoverflow.com/questions/600293/how-to-check-if-a-number-is-a-power-of-2
        // return true if x is 2^n. returns false if x is 0.
        public static bool IsPowerOfTwo(int x)
        {
            // x & -x keeps only the lowest set bit. int.MinValue passes this test and so returns
            // true.
            return (x != 0) && ((x & (~x + 1)) == x);
        }
	}
}
