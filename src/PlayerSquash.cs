/*
 * Animates the player's visual child. On game start, and on each ground hit when none is running,
 * a squash-and-stretch coroutine scales, shifts and tilts it. A reflect mirrors it and tilts it
 * the other way, and game over clears its rotation. The ±1 mReflectMultiplier is shared by all of
 * these, so every scale and tilt follows the current facing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerSquash : MonoBehaviour
{
    const float kRotation = -10.0f;

    bool mIsSquashing;
    float mReflectMultiplier = 1.0f;

    Transform mTransform;
    Transform mVisTransform;

    void Start()
    {
        mTransform = transform;
        mVisTransform = transform.FindChild("Vis");

        Player lPlayer = GetComponent<Player>();
        lPlayer.HandleHitGround += OnHit;
        lPlayer.HandleReflect += OnReflect;

        Game.sInstance.HandleGameOver += OnGameOver;
        Game.sInstance.HandleGameStart += OnGameStart;
    }

    void OnGameStart()
    {
        StartCoroutine(SquashStretch());
    }

    void OnGameOver(bool inT)
    {
        mVisTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
    }

    void OnHit()
    {
        // Stops overlapping runs, since two coroutines would both write the same transform every
        // frame.
        if (mIsSquashing)
        {
            return;
        }

        StartCoroutine(SquashStretch());
    }

    void OnReflect()
    {
        // Each reflect flips the multiplier, so a second reflect turns the vis back.
        mReflectMultiplier *= -1.0f;
        // With kRotation at -10, the tilt becomes +10 after one reflect, and an x scale of -1
        // mirrors the visual.
        mVisTransform.localEulerAngles = new Vector3(0.0f, 0.0f, kRotation * mReflectMultiplier);
        mVisTransform.localScale = new Vector3(mReflectMultiplier, 1.0f, 1.0f);
    }

    IEnumerator SquashStretch()
    {
        mIsSquashing = true;

        float t = 0.0f;
        float time = 0.0f;
        float timeEnd = 0.05f;

        // Starts wide and flat (1.5, 0.25, 1.5) and lowered by 0.25. Over 0.05 s it becomes tall
        // and thin (0.4, 1.5, 0.4) while tilting to -10 degrees, or +10 when reflected.
        Vector3 startScale = new Vector3(1.5f * mReflectMultiplier, 0.25f, 1.5f);
        Vector3 endScale = new Vector3(0.4f * mReflectMultiplier, 1.5f, 0.4f);

        Vector3 startPos = new Vector3(0.0f, -0.25f, 0.0f);
        Vector3 endPos = new Vector3(0.0f, 0.0f, 0.0f);

        Vector3 startRot = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 endRot = new Vector3(0.0f, 0.0f, kRotation * mReflectMultiplier);

        // Squash
        while (time < timeEnd)
        {
            time += Time.deltaTime;

            t = time / timeEnd;
            t = Mathf.Clamp(t, 0.0f, 1.0f);

            mVisTransform.localScale = Vector3.Lerp(startScale, endScale, t);
            mVisTransform.localPosition = Vector3.Lerp(startPos, endPos, t);
            mVisTransform.localEulerAngles = Vector3.Lerp(startRot, endRot, t);

            yield return null;
        }

        time = 0.0f;
        timeEnd = 0.1f;

        startScale = endScale;
        // The stretch eases back to unit scale over 0.1 s and leaves the tilt at its squash end
        // value.
        endScale = new Vector3(1.0f * mReflectMultiplier, 1.0f, 1.0f);

        startPos = endPos;
        endPos = Vector3.zero;

        // Stretch
        while (time < timeEnd)
        {
            time += Time.deltaTime;

            t = time / timeEnd;

            // Vector3.Lerp clamps t to 0..1, so a final frame past timeEnd still lands on the end
            // values.
            mVisTransform.localScale = Vector3.Lerp(startScale, endScale, t);
            mVisTransform.localPosition = Vector3.Lerp(startPos, endPos, t);

            yield return null;
        }

        mVisTransform.localScale = new Vector3(1.0f * mReflectMultiplier, 1.0f, 1.0f);
        // Moving to the parent's world position zeroes the local offset.
        mVisTransform.position = mTransform.position;

        mIsSquashing = false;
    }
}
