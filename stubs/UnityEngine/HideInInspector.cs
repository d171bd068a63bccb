// Stand-in for the Unity engine (UnityEngine.HideInInspector).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute
    {
    }
}
