// Stand-in for the Unity engine (UnityEngine.Vector3): plain three-float vector math as Unity defines it.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3 : IEquatable<Vector3>
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float inX, float inY, float inZ)
        {
            x = inX;
            y = inY;
            z = inZ;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public Vector3 normalized { get { return Normalize(this); } }

        public static Vector3 operator +(Vector3 inA, Vector3 inB) { return new Vector3(inA.x + inB.x, inA.y + inB.y, inA.z + inB.z); }
        public static Vector3 operator -(Vector3 inA, Vector3 inB) { return new Vector3(inA.x - inB.x, inA.y - inB.y, inA.z - inB.z); }
        public static Vector3 operator -(Vector3 inA) { return new Vector3(-inA.x, -inA.y, -inA.z); }
        public static Vector3 operator *(Vector3 inA, float inD) { return new Vector3(inA.x * inD, inA.y * inD, inA.z * inD); }
        public static Vector3 operator *(float inD, Vector3 inA) { return new Vector3(inA.x * inD, inA.y * inD, inA.z * inD); }
        public static Vector3 operator /(Vector3 inA, float inD) { return new Vector3(inA.x / inD, inA.y / inD, inA.z / inD); }

        /// <summary>
        /// Equal when the difference is below 1e-5 in length, as in Unity.
        /// </summary>
        public static bool operator ==(Vector3 inA, Vector3 inB) { return (inA - inB).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector3 inA, Vector3 inB) { return !(inA == inB); }

        public static implicit operator Vector3(Vector2 inV) { return new Vector3(inV.x, inV.y, 0f); }
        public static implicit operator Vector2(Vector3 inV) { return new Vector2(inV.x, inV.y); }

        public static Vector3 Cross(Vector3 inA, Vector3 inB)
        {
            return new Vector3(inA.y * inB.z - inA.z * inB.y, inA.z * inB.x - inA.x * inB.z, inA.x * inB.y - inA.y * inB.x);
        }

        public static float Dot(Vector3 inA, Vector3 inB) { return inA.x * inB.x + inA.y * inB.y + inA.z * inB.z; }

        public static float Distance(Vector3 inA, Vector3 inB) { return (inA - inB).magnitude; }

        public static Vector3 Lerp(Vector3 inA, Vector3 inB, float inT)
        {
            return LerpUnclamped(inA, inB, Mathf.Clamp01(inT));
        }

        public static Vector3 LerpUnclamped(Vector3 inA, Vector3 inB, float inT)
        {
            return new Vector3(inA.x + (inB.x - inA.x) * inT, inA.y + (inB.y - inA.y) * inT, inA.z + (inB.z - inA.z) * inT);
        }

        public static Vector3 Normalize(Vector3 inV)
        {
            float lLength = inV.magnitude;
            return lLength > 1E-05f ? inV / lLength : zero;
        }

        public static Vector3 Scale(Vector3 inA, Vector3 inB) { return new Vector3(inA.x * inB.x, inA.y * inB.y, inA.z * inB.z); }

        public bool Equals(Vector3 inOther) { return x == inOther.x && y == inOther.y && z == inOther.z; }
        public override bool Equals(object inOther) { return inOther is Vector3 && Equals((Vector3)inOther); }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }
}
