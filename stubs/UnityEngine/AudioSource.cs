// Stand-in for the Unity engine (UnityEngine.AudioSource): playing a clip prints it with its pitch.
using System.Globalization;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public float pitch = 1f;

        public void PlayOneShot(AudioClip inClip)
        {
            EngineHost.Print(string.Format(CultureInfo.InvariantCulture, "sound: {0} (pitch {1:F2})", inClip.name, pitch));
        }
    }
}
