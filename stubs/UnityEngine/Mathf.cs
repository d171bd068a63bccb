// Stand-in for the Unity engine (UnityEngine.Mathf): float math helpers as Unity defines them.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Deg2Rad = 0.0174532924f;
        public const float Rad2Deg = 57.29578f;

        public static float Abs(float inF) { return Math.Abs(inF); }
        public static float Atan2(float inY, float inX) { return (float)Math.Atan2(inY, inX); }
        public static float Floor(float inF) { return (float)Math.Floor(inF); }
        public static float Max(float inA, float inB) { return inA > inB ? inA : inB; }

        /// <summary>
        /// 1 for zero and positive values, -1 for negative ones, as in Unity.
        /// </summary>
        public static float Sign(float inF) { return inF >= 0f ? 1f : -1f; }

        public static float Clamp(float inValue, float inMin, float inMax)
        {
            return inValue < inMin ? inMin : (inValue > inMax ? inMax : inValue);
        }

        public static int Clamp(int inValue, int inMin, int inMax)
        {
            return inValue < inMin ? inMin : (inValue > inMax ? inMax : inValue);
        }

        public static float Clamp01(float inValue) { return Clamp(inValue, 0f, 1f); }

        public static float Repeat(float inT, float inLength)
        {
            return Clamp(inT - Floor(inT / inLength) * inLength, 0f, inLength);
        }

        public static float DeltaAngle(float inCurrent, float inTarget)
        {
            float lDelta = Repeat(inTarget - inCurrent, 360f);
            return lDelta > 180f ? lDelta - 360f : lDelta;
        }

        public static float LerpAngle(float inA, float inB, float inT)
        {
            return inA + DeltaAngle(inA, inB) * Clamp01(inT);
        }
    }
}
