/*
 * Keeps a list of tweens that Update advances each frame, turning elapsed over total time into a
 * curve value through GetValue. A finished tween leaves the list before its handler gets the final
 * 1. RemoveTween matches by delegate, so it drops every tween sharing that handler.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lazily created singleton that feeds each handler a 0 to 1 curve value every frame for the given
/// seconds. The handler gets the start value at once and exactly 1 last.
/// </summary>
public class NoTween : MonoBehaviour
{
    public enum Type
    {
        kBounce,
        kEaseIn,
    }

    public delegate void OnAction<T>(T inT);

    private class Tween
    {
        public Type mType;
        public float mTime;
        public float mElapsed;
        public OnAction<float> mHandler;
    }

    private static NoTween sInstance;

    private List<Tween> mTweens = new List<Tween>();

    public static NoTween Instance()
    {
        if (sInstance == null)
        {
            GameObject lGo = new GameObject("NoTween");
            sInstance = lGo.AddComponent<NoTween>();
        }

        return sInstance;
    }

    public void AddTween(Type inType, float inTime, OnAction<float> inHandler)
    {
        Tween lTween = new Tween();
        lTween.mType = inType;
        lTween.mTime = inTime;
        lTween.mHandler = inHandler;
        mTweens.Add(lTween);

        inHandler(GetValue(inType, 0f));
    }

    public void RemoveTween(OnAction<float> inHandler)
    {
        mTweens.RemoveAll(inTween => inTween.mHandler == inHandler);
    }

    private static float GetValue(Type inType, float inT)
    {
        switch (inType)
        {
            case Type.kBounce:
                return NoMathFx.Bounce(inT);
            // Every type other than kBounce falls through to EaseIn.
            default:
                return NoMathFx.EaseIn(inT);
        }
    }

    private void Update()
    {
        // The copy means tweens added by a handler this frame first advance next frame.
        List<Tween> lTweens = new List<Tween>(mTweens);
        for (int i = 0; i < lTweens.Count; i++)
        {
            Tween lTween = lTweens[i];
            // A tween removed by an earlier handler in this frame is skipped.
            if (!mTweens.Contains(lTween))
            {
                continue;
            }

            lTween.mElapsed += Time.deltaTime;
            // A time of zero or less finishes on the first Update, with no division.
            if (lTween.mElapsed >= lTween.mTime)
            {
                // Removing first means a handler that calls AddTween or RemoveTween in its final
                // call sees the finished tween gone.
                mTweens.Remove(lTween);
                lTween.mHandler(1.0f);
            }
            else
            {
                // For a time of 0.5 and 0.2 elapsed, kEaseIn gets 0.4 and gives 0.16.
                lTween.mHandler(GetValue(lTween.mType, lTween.mElapsed / lTween.mTime));
            }
        }
    }

    private void OnDestroy()
    {
        sInstance = null;
    }
}
