// Stand-in for the Unity engine (UnityEngine.BoxCollider): tested axis-aligned, without its rotation.
namespace UnityEngine
{
    public sealed class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal Vector3 WorldMin()
        {
            return WorldCenter() - Vector3.Scale(size * 0.5f, AbsScale());
        }

        internal Vector3 WorldMax()
        {
            return WorldCenter() + Vector3.Scale(size * 0.5f, AbsScale());
        }
    }
}
