using UnityEngine;

/// <summary>
/// Plays the clips under Resources/Sound by name. Set in Awake, so it points to the latest NoSound
/// to wake.
/// </summary>
public class NoSound : MonoBehaviour
{
    public static NoSound sInstance;

    private AudioSource mSource;

    private void Awake()
    {
        sInstance = this;
        mSource = gameObject.AddComponent<AudioSource>();
    }

    public void Play(string inName, float inPitch = 1.0f)
    {
        AudioClip lClip = Resources.Load("Sound/" + inName) as AudioClip;
        mSource.pitch = inPitch;
        mSource.PlayOneShot(lClip);
    }
}
