// Stand-in for the Unity engine (UnityEngine.Collision): what a body touched.
namespace UnityEngine
{
    public sealed class Collision
    {
        private readonly Collider mCollider;

        internal Collision(Collider inCollider)
        {
            mCollider = inCollider;
        }

        public Collider collider { get { return mCollider; } }
        public Transform transform { get { return mCollider.transform; } }
        public GameObject gameObject { get { return mCollider.gameObject; } }
    }
}
