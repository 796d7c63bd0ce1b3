// Stand-in for UnityEngine.Random (Unity engine random number source).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Rng = new System.Random();

        public static void InitState(int seed)
        {
            // This seeds System.Random, so a seed gives other numbers than the same seed gives in
            // Unity.
            s_Rng = new System.Random(seed);
        }

        public static float value => (float)(s_Rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1));

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            if (minInclusive < maxExclusive)
            {
                return s_Rng.Next(minInclusive, maxExclusive);
            }
            return s_Rng.Next(maxExclusive + 1, minInclusive + 1);
        }
    }
}
