// Stand-in for UnityEngine.Random: pseudo-random draws backed by System.Random; InitState fixes
// the sequence so a run or a test can repeat it.
namespace UnityEngine
{
    public static class Random
    {
        static readonly object gate = new object();
        static System.Random rng = new System.Random();

        public static void InitState(int seed)
        {
            lock (gate)
            {
                rng = new System.Random(seed);
            }
        }

        // 0..1, both ends included.
        public static float value
        {
            get
            {
                lock (gate)
                {
                    return (float)(rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1));
                }
            }
        }

        // min..max, both ends included.
        public static float Range(float min, float max) => min + (max - min) * value;

        // min..max-1; min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            lock (gate)
            {
                return rng.Next(min, max);
            }
        }
    }
}
