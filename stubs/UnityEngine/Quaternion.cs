// Stand-in for the Unity engine (UnityEngine.Quaternion): rotations with Unity's Euler order (z, then x, then y).
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float inX, float inY, float inZ, float inW)
        {
            x = inX;
            y = inY;
            z = inZ;
            w = inW;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public Vector3 eulerAngles
        {
            get { return ToEuler(this); }
            set { this = Euler(value); }
        }

        public static Quaternion operator *(Quaternion inA, Quaternion inB)
        {
            return new Quaternion(
                inA.w * inB.x + inA.x * inB.w + inA.y * inB.z - inA.z * inB.y,
                inA.w * inB.y + inA.y * inB.w + inA.z * inB.x - inA.x * inB.z,
                inA.w * inB.z + inA.z * inB.w + inA.x * inB.y - inA.y * inB.x,
                inA.w * inB.w - inA.x * inB.x - inA.y * inB.y - inA.z * inB.z);
        }

        public static Vector3 operator *(Quaternion inQ, Vector3 inV)
        {
            // v + 2w(q x v) + 2q x (q x v)
            Vector3 lQ = new Vector3(inQ.x, inQ.y, inQ.z);
            Vector3 lT = 2f * Vector3.Cross(lQ, inV);
            return inV + inQ.w * lT + Vector3.Cross(lQ, lT);
        }

        public static Quaternion Inverse(Quaternion inQ)
        {
            float lNorm = inQ.x * inQ.x + inQ.y * inQ.y + inQ.z * inQ.z + inQ.w * inQ.w;
            return new Quaternion(-inQ.x / lNorm, -inQ.y / lNorm, -inQ.z / lNorm, inQ.w / lNorm);
        }

        public static Quaternion AngleAxis(float inAngle, Vector3 inAxis)
        {
            Vector3 lAxis = inAxis.normalized;
            float lHalf = inAngle * Mathf.Deg2Rad * 0.5f;
            float lSin = (float)Math.Sin(lHalf);
            return new Quaternion(lAxis.x * lSin, lAxis.y * lSin, lAxis.z * lSin, (float)Math.Cos(lHalf));
        }

        /// <summary>
        /// Unity applies z first, then x, then y.
        /// </summary>
        public static Quaternion Euler(float inX, float inY, float inZ)
        {
            return AngleAxis(inY, Vector3.up) * AngleAxis(inX, Vector3.right) * AngleAxis(inZ, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 inEuler)
        {
            return Euler(inEuler.x, inEuler.y, inEuler.z);
        }

        public static Quaternion LookRotation(Vector3 inForward, Vector3 inUp)
        {
            Vector3 lZ = inForward.normalized;
            Vector3 lX = Vector3.Cross(inUp, lZ).normalized;
            Vector3 lY = Vector3.Cross(lZ, lX);
            return FromBasis(lX, lY, lZ);
        }

        private static Quaternion FromBasis(Vector3 inX, Vector3 inY, Vector3 inZ)
        {
            // Columns are the basis vectors: m[row][col].
            float m00 = inX.x, m01 = inY.x, m02 = inZ.x;
            float m10 = inX.y, m11 = inY.y, m12 = inZ.y;
            float m20 = inX.z, m21 = inY.z, m22 = inZ.z;
            float lTrace = m00 + m11 + m22;
            if (lTrace > 0f)
            {
                float s = (float)Math.Sqrt(lTrace + 1f) * 2f;
                return new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
            }
            if (m00 > m11 && m00 > m22)
            {
                float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
                return new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
            }
            if (m11 > m22)
            {
                float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
                return new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
            }
            float lS = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
            return new Quaternion((m02 + m20) / lS, (m12 + m21) / lS, 0.25f * lS, (m10 - m01) / lS);
        }

        private static Vector3 ToEuler(Quaternion inQ)
        {
            Vector3 lX = inQ * Vector3.right;
            Vector3 lY = inQ * Vector3.up;
            Vector3 lZ = inQ * Vector3.forward;
            // R = Ry Rx Rz: m12 = -sin x, m02 = cos x sin y, m22 = cos x cos y, m10 = cos x sin z, m11 = cos x cos z.
            float lSinX = Mathf.Clamp(-lZ.y, -1f, 1f);
            float lAngleX = (float)Math.Asin(lSinX);
            float lAngleY;
            float lAngleZ;
            if (Math.Abs(lSinX) < 0.99999f)
            {
                lAngleY = (float)Math.Atan2(lZ.x, lZ.z);
                lAngleZ = (float)Math.Atan2(lX.y, lY.y);
            }
            else
            {
                lAngleY = (float)Math.Atan2(-lX.z, lX.x);
                lAngleZ = 0f;
            }
            return new Vector3(Wrap(lAngleX * Mathf.Rad2Deg), Wrap(lAngleY * Mathf.Rad2Deg), Wrap(lAngleZ * Mathf.Rad2Deg));
        }

        private static float Wrap(float inDegrees)
        {
            float lResult = Mathf.Repeat(inDegrees, 360f);
            return lResult >= 360f ? 0f : lResult;
        }
    }
}
