// Stand-in for the Unity engine (UnityEngine.Mathf, UnityEngine.Random): float maths, and random numbers from System.Random.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;
        public const float Epsilon = float.Epsilon;

        public static float Sin(float zF) => MathF.Sin(zF);
        public static float Cos(float zF) => MathF.Cos(zF);
        public static float Tan(float zF) => MathF.Tan(zF);
        public static float Sqrt(float zF) => MathF.Sqrt(zF);
        public static float Pow(float zF, float zP) => MathF.Pow(zF, zP);
        public static float Log(float zF) => MathF.Log(zF);
        public static float Log(float zF, float zP) => MathF.Log(zF, zP);
        public static float Abs(float zF) => MathF.Abs(zF);
        public static int Abs(int zV) => Math.Abs(zV);
        public static float Sign(float zF) => zF >= 0f ? 1f : -1f;
        public static float Min(float zA, float zB) => zA < zB ? zA : zB;
        public static int Min(int zA, int zB) => zA < zB ? zA : zB;
        public static float Max(float zA, float zB) => zA > zB ? zA : zB;
        public static int Max(int zA, int zB) => zA > zB ? zA : zB;
        public static float Round(float zF) => MathF.Round(zF);
        public static int RoundToInt(float zF) => (int)MathF.Round(zF);
        public static int FloorToInt(float zF) => (int)MathF.Floor(zF);
        public static int CeilToInt(float zF) => (int)MathF.Ceiling(zF);
        public static float Floor(float zF) => MathF.Floor(zF);
        public static float Clamp(float zV, float zMin, float zMax) => zV < zMin ? zMin : zV > zMax ? zMax : zV;
        public static int Clamp(int zV, int zMin, int zMax) => zV < zMin ? zMin : zV > zMax ? zMax : zV;
        public static float Clamp01(float zV) => zV < 0f ? 0f : zV > 1f ? 1f : zV;
        public static float Lerp(float zA, float zB, float zT) => zA + (zB - zA) * Clamp01(zT);
        public static float InverseLerp(float zA, float zB, float zV) => zA != zB ? Clamp01((zV - zA) / (zB - zA)) : 0f;
        public static float Repeat(float zT, float zLength) => Clamp(zT - Floor(zT / zLength) * zLength, 0f, zLength);
        public static float DeltaAngle(float zCurrent, float zTarget)
        {
            float d = Repeat(zTarget - zCurrent, 360f);
            return d > 180f ? d - 360f : d;
        }
        public static float LerpAngle(float zA, float zB, float zT) => zA + DeltaAngle(zA, zB) * Clamp01(zT);
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Built on NextDouble, so 1 is never returned here, while Unity's Random.value can return
        /// 1.
        /// </summary>
        public static float value => (float)generator.NextDouble();

        // Ints: max exclusive (reversed bounds give (max, min]).
        public static int Range(int zMin, int zMax)
        {
            if (zMin == zMax) return zMin;
            return zMin < zMax ? generator.Next(zMin, zMax) : zMin - generator.Next(0, zMin - zMax);
        }

        /// <summary>
        /// The max is exclusive here because NextDouble is always below 1, whereas Unity's float
        /// Range includes both bounds.
        /// </summary>
        public static float Range(float zMin, float zMax) => zMin + (zMax - zMin) * (float)generator.NextDouble();
    }
}
