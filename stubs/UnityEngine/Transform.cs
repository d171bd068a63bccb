// Stand-in for the Unity engine (UnityEngine.Transform): position, rotation and scale in a parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private readonly List<Transform> mChildren = new List<Transform>();
        private Transform mParent;
        private Vector3 mLocalPosition = Vector3.zero;
        private Quaternion mLocalRotation = Quaternion.identity;
        private Vector3 mLocalScale = Vector3.one;

        internal Transform()
        {
        }

        /// <summary>
        /// Setting the parent keeps the world position, rotation and scale, as in Unity.
        /// </summary>
        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform inParent, bool inIsWorldPositionStays)
        {
            Vector3 lPosition = position;
            Quaternion lRotation = rotation;
            Vector3 lScale = lossyScale;

            if (mParent != null)
            {
                mParent.mChildren.Remove(this);
            }
            mParent = inParent;
            if (mParent != null)
            {
                mParent.mChildren.Add(this);
            }

            if (inIsWorldPositionStays)
            {
                position = lPosition;
                rotation = lRotation;
                Vector3 lParentScale = mParent == null ? Vector3.one : mParent.lossyScale;
                mLocalScale = new Vector3(Divide(lScale.x, lParentScale.x), Divide(lScale.y, lParentScale.y), Divide(lScale.z, lParentScale.z));
            }
        }

        public Vector3 localPosition
        {
            get { return mLocalPosition; }
            set { mLocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; }
        }

        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 localEulerAngles
        {
            get { return mLocalRotation.eulerAngles; }
            set { mLocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            // The product ignores rotation, so a rotated child of a non-uniformly scaled parent
            // can get a different value here than in Unity, which derives lossyScale from the
            // world rotation-and-scale matrix.
            get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
        }

        public Transform root
        {
            get { return mParent == null ? this : mParent.root; }
        }

        public int childCount { get { return mChildren.Count; } }

        public Transform GetChild(int inIndex)
        {
            // An index out of range throws the List's ArgumentOutOfRangeException here; Unity
            // raises its own "Transform child out of bounds" exception instead.
            return mChildren[inIndex];
        }

        public Vector3 TransformPoint(Vector3 inPoint)
        {
            Vector3 lPoint = mLocalRotation * Vector3.Scale(mLocalScale, inPoint) + mLocalPosition;
            return mParent == null ? lPoint : mParent.TransformPoint(lPoint);
        }

        public Vector3 InverseTransformPoint(Vector3 inPoint)
        {
            Vector3 lPoint = mParent == null ? inPoint : mParent.InverseTransformPoint(inPoint);
            lPoint = Quaternion.Inverse(mLocalRotation) * (lPoint - mLocalPosition);
            return new Vector3(Divide(lPoint.x, mLocalScale.x), Divide(lPoint.y, mLocalScale.y), Divide(lPoint.z, mLocalScale.z));
        }

        public Vector3 InverseTransformDirection(Vector3 inDirection)
        {
            return Quaternion.Inverse(rotation) * inDirection;
        }

        /// <summary>
        /// Moves in this transform's own axes (Space.Self), without its scale.
        /// </summary>
        public void Translate(Vector3 inTranslation)
        {
            position += rotation * inTranslation;
        }

        public void Translate(float inX, float inY, float inZ)
        {
            Translate(new Vector3(inX, inY, inZ));
        }

        /// <summary>
        /// Turns about this transform's own axes (Space.Self).
        /// </summary>
        public void Rotate(float inX, float inY, float inZ)
        {
            mLocalRotation = mLocalRotation * Quaternion.Euler(inX, inY, inZ);
        }

        /// <summary>
        /// Finds a descendant by a path of names ("a/b"), inactive ones included; "/Name" starts at a root of the scene.
        /// </summary>
        public Transform Find(string inPath)
        {
            Transform lCurrent = this;
            string[] lNames = inPath.Split('/');
            int lStart = 0;
            if (inPath.StartsWith("/"))
            {
                lCurrent = EngineHost.FindRoot(lNames[1]);
                lStart = 2;
            }

            for (int i = lStart; i < lNames.Length && lCurrent != null; i++)
            {
                Transform lNext = null;
                for (int j = 0; j < lCurrent.mChildren.Count; j++)
                {
                    if (lCurrent.mChildren[j].name == lNames[i])
                    {
                        lNext = lCurrent.mChildren[j];
                        break;
                    }
                }
                lCurrent = lNext;
            }

            return lCurrent;
        }

        public Transform FindChild(string inPath)
        {
            return Find(inPath);
        }

        private static float Divide(float inA, float inB)
        {
            return inB == 0f ? 0f : inA / inB;
        }
    }
}
