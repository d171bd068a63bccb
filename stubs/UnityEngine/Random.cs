// Stand-in for the Unity engine (UnityEngine.Random): seeded random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random sRandom = new System.Random();

        public static void InitState(int inSeed)
        {
            sRandom = new System.Random(inSeed);
        }

        /// <summary>
        /// A number from 0 to 1, both included.
        /// </summary>
        public static float value
        {
            get { return (float)(sRandom.Next(0, 16777217) / 16777216.0); }
        }

        public static float Range(float inMin, float inMax)
        {
            return inMin + (inMax - inMin) * value;
        }

        /// <summary>
        /// The maximum is excluded; an empty range gives the minimum.
        /// </summary>
        public static int Range(int inMin, int inMax)
        {
            return inMax <= inMin ? inMin : sRandom.Next(inMin, inMax);
        }
    }
}
