// Stand-in for UnityEngine (the Unity host is not available here): Random with Unity's range semantics.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        static int seedValue;
        static readonly object gate = new object();

        public static int seed
        {
            get => seedValue;
            set { lock (gate) { seedValue = value; rng = new System.Random(value); } }
        }

        internal static void Reset() => seed = System.Environment.TickCount;

        static double Next() { lock (gate) return rng.NextDouble(); }

        public static float value => (float)Next();

        /// <summary>
        /// Unity's float Range and value include their upper end. Here value comes from NextDouble,
        /// which stays below 1, so this Range never returns max and value never returns 1.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * value;

        // min inclusive, max exclusive; a reversed range returns values in (max, min]
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            lock (gate)
                return min < max ? min + rng.Next(max - min) : min - rng.Next(min - max);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = (float)(Next() * 2.0 * System.Math.PI);
                float r = (float)System.Math.Sqrt(Next());
                return new Vector2(r * Mathf.Cos(angle), r * Mathf.Sin(angle));
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = (float)(Next() * 2.0 - 1.0);
                float angle = (float)(Next() * 2.0 * System.Math.PI);
                float r = (float)System.Math.Sqrt(1.0 - z * z);
                return new Vector3(r * Mathf.Cos(angle), r * Mathf.Sin(angle), z);
            }
        }

        public static Vector3 insideUnitSphere => onUnitSphere * (float)System.Math.Pow(Next(), 1.0 / 3.0);
    }
}
