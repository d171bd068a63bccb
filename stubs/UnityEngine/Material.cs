// Stand-in for the Unity engine (UnityEngine.Material): a named placeholder.
namespace UnityEngine
{
    public sealed class Material : Object
    {
    }
}
