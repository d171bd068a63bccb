/*
 * Exposes a shake event to listeners such as GameCameraFollow, and a static Instance() accessor
 * that returns null again once the component is destroyed.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    private static GameCamera sInstance;
    public delegate void OnAction();
    public event OnAction HandleShake;

    public void FireShake()
    {
        if (HandleShake != null)
        {
            HandleShake();
        }
    }

    public void Awake()
    {
        sInstance = this;
    }

    public static GameCamera Instance()
    {
        return sInstance;
    }

    private void OnDestroy()
    {
        sInstance = null;
    }
}
