// Stand-in for the Unity engine (UnityEngine.Time): 0.02 s inside FixedUpdate, 1/60 s elsewhere.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = EngineHost.kFrameTime;
    }
}
