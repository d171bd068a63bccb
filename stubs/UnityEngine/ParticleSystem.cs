// Stand-in for the Unity engine (UnityEngine.ParticleSystem): playing prints its name and position.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public void Play()
        {
            EngineHost.Print("particles: " + name + " at " + transform.position);
        }

        public void Simulate(float inSeconds)
        {
        }
    }
}
