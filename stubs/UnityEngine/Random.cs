// Stand-in for Unity's UnityEngine.Random: a seedable random number source.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        // max is excluded.
        public static int Range(int min, int max)
        {
            return rng.Next(min, max);
        }
    }
}
