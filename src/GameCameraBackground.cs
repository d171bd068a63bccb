/*
 * Gives the level backdrop a horizontal parallax effect. Awake loads a background prefab from
 * Resources/Background, chosen by the LevelArt string stat, puts it under the Camera/Background
 * child, and looks up its Front and Mid layers. Each Update measures how far the Background
 * transform moved in x since the last frame. It then slides each layer it found the opposite way
 * by a fraction of that distance and pulls the layer back inside a local x range. A prefab without
 * a Front or Mid child leaves that layer still.
 */
using UnityEngine;

public class GameCameraBackground : MonoBehaviour
{
    /// <summary>
    /// Mid moves at 2.5% of the background's motion and stays within ±10.
    /// </summary>
    private const float kMidMultiplier = 0.025f;
    private const float kMidClamp = 10f;
    /// <summary>
    /// Front moves at 7.5% and stays within ±25.
    /// </summary>
    private const float kFrontMultiplier = 0.075f;
    private const float kFrontClamp = 25f;

    private Transform mBackgroundTrans;
    private Transform mFrontTrans;
    private Transform mMidTrans;

    private Vector3 mLastPos;

    private void Awake()
    {
        mBackgroundTrans = transform.FindChild("Camera/Background");
        mLastPos = mBackgroundTrans.position;

        GameObject levelArt = GameObject.Instantiate(Resources.Load("Background/" + NoStats.Instance().GetStringStat("LevelArt").value)) as GameObject;
        levelArt.transform.parent = mBackgroundTrans;
        levelArt.transform.position = mBackgroundTrans.position;
        levelArt.transform.rotation = mBackgroundTrans.rotation;

        mFrontTrans = levelArt.transform.FindChild("Front");
        mMidTrans = levelArt.transform.FindChild("Mid");
    }

    private void Update()
    {
        Vector3 backgroundPos = mBackgroundTrans.position;

        if (mFrontTrans != null)
        {
            // Example: if the background moved from x 10 to x 12, the front shifts by (10 − 12) ×
            // 0.075 = −0.15. The check below then moves the layer by its overshoot so that its
            // local x sits on the limit.
            mFrontTrans.Translate((mLastPos.x - backgroundPos.x) * kFrontMultiplier, 0f, 0f);

            if (mFrontTrans.localPosition.x < -kFrontClamp)
            {
                mFrontTrans.Translate(-kFrontClamp - mFrontTrans.localPosition.x, 0f, 0f);
            }
            else if (mFrontTrans.localPosition.x > kFrontClamp)
            {
                mFrontTrans.Translate(kFrontClamp - mFrontTrans.localPosition.x, 0f, 0f);
            }
        }

        if (mMidTrans != null)
        {
            mMidTrans.Translate((mLastPos.x - backgroundPos.x) * kMidMultiplier, 0f, 0f);

            if (mMidTrans.localPosition.x < -kMidClamp)
            {
                mMidTrans.Translate(-kMidClamp - mMidTrans.localPosition.x, 0f, 0f);
            }
            else if (mMidTrans.localPosition.x > kMidClamp)
            {
                mMidTrans.Translate(kMidClamp - mMidTrans.localPosition.x, 0f, 0f);
            }
        }

        mLastPos = backgroundPos;
    }
}
