// Stand-in for the Unity engine (UnityEngine.SphereCollider).
namespace UnityEngine
{
    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float WorldRadius()
        {
            Vector3 lScale = AbsScale();
            return radius * Mathf.Max(lScale.x, Mathf.Max(lScale.y, lScale.z));
        }
    }
}
