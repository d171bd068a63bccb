// Stand-in for the Unity engine (UnityEngine.Collider): a shape that the physics step tests for overlaps.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        /// <summary>
        /// The nearest body up the parent chain, as in Unity.
        /// </summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform lTransform = transform; lTransform != null; lTransform = lTransform.parent)
                {
                    Rigidbody lBody = lTransform.GetComponent<Rigidbody>();
                    if (lBody != null)
                    {
                        return lBody;
                    }
                }

                return null;
            }
        }

        internal bool IsLive()
        {
            return enabled && !gameObject.mIsDestroyed && gameObject.activeInHierarchy;
        }

        internal Vector3 WorldCenter()
        {
            return transform.TransformPoint(center);
        }

        internal Vector3 AbsScale()
        {
            Vector3 lScale = transform.lossyScale;
            return new Vector3(Mathf.Abs(lScale.x), Mathf.Abs(lScale.y), Mathf.Abs(lScale.z));
        }
    }
}
