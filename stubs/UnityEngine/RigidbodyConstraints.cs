// Stand-in for the Unity engine (UnityEngine.RigidbodyConstraints).
namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotation = 112,
    }
}
