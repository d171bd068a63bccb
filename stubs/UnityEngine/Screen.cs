// Stand-in for the Unity engine (UnityEngine.Screen).
namespace UnityEngine
{
    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }
}
