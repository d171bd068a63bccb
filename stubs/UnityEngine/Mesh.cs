// Stand-in for the Unity engine (UnityEngine.Mesh): plain vertex, UV and triangle arrays.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
    }
}
