using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lazily created singleton that calls handlers when a key goes down or up. Handlers may add or
/// remove handlers while they run; those changes count from the next frame.
/// </summary>
public class NoInputKey : MonoBehaviour
{
    public enum Type
    {
        kDown,
        kUp,
    }

    public delegate void OnAction();

    private class KeyEvent
    {
        public KeyCode mKey;
        public Type mType;
        public OnAction mHandler;
    }

    private static NoInputKey sInstance;

    private List<KeyEvent> mEvents = new List<KeyEvent>();

    public static NoInputKey Instance()
    {
        if (sInstance == null)
        {
            GameObject lGo = new GameObject("NoInputKey");
            sInstance = lGo.AddComponent<NoInputKey>();
        }

        return sInstance;
    }

    public void AddEvent(KeyCode inKey, Type inType, OnAction inHandler)
    {
        KeyEvent lEvent = new KeyEvent();
        lEvent.mKey = inKey;
        lEvent.mType = inType;
        lEvent.mHandler = inHandler;
        mEvents.Add(lEvent);
    }

    public void RemoveEvent(KeyCode inKey, Type inType, OnAction inHandler)
    {
        mEvents.RemoveAll(inEvent => inEvent.mKey == inKey && inEvent.mType == inType && inEvent.mHandler == inHandler);
    }

    private void Update()
    {
        List<KeyEvent> lEvents = new List<KeyEvent>(mEvents);
        for (int i = 0; i < lEvents.Count; i++)
        {
            KeyEvent lEvent = lEvents[i];
            // A handler removed by an earlier one in this frame is skipped.
            if (!mEvents.Contains(lEvent))
            {
                continue;
            }

            bool lIsFired = lEvent.mType == Type.kDown ? Input.GetKeyDown(lEvent.mKey) : Input.GetKeyUp(lEvent.mKey);
            if (lIsFired)
            {
                lEvent.mHandler();
            }
        }
    }

    private void OnDestroy()
    {
        sInstance = null;
    }
}
