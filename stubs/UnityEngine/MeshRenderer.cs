// Stand-in for the Unity engine (UnityEngine.MeshRenderer): holds its material; nothing is drawn.
namespace UnityEngine
{
    public sealed class MeshRenderer : Component
    {
        public Material material;
    }
}
