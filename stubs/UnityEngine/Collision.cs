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

        public Transform transform { get { return mCollider.transform; } }
    }
}
