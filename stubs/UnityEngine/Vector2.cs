// Stand-in for the Unity engine (UnityEngine.Vector2): plain two-float vector math.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float inX, float inY)
        {
            x = inX;
            y = inY;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        public static Vector2 operator +(Vector2 inA, Vector2 inB) { return new Vector2(inA.x + inB.x, inA.y + inB.y); }
        public static Vector2 operator -(Vector2 inA, Vector2 inB) { return new Vector2(inA.x - inB.x, inA.y - inB.y); }
        public static Vector2 operator *(Vector2 inA, float inD) { return new Vector2(inA.x * inD, inA.y * inD); }
        public static Vector2 operator *(float inD, Vector2 inA) { return new Vector2(inA.x * inD, inA.y * inD); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }
}
