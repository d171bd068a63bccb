// Stand-in for the Unity engine (UnityEngine.Gizmos): editor drawing, which does nothing here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawCube(Vector3 inCenter, Vector3 inSize)
        {
        }

        public static void DrawSphere(Vector3 inCenter, float inRadius)
        {
        }
    }
}
