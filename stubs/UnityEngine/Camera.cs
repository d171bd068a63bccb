// Stand-in for the Unity engine (UnityEngine.Camera): holds the view's size; nothing is drawn.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;
    }
}
