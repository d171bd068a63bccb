/*
 * Makes a rig follow the object named Player along x and z, and drives a child camera that leads
 * the player on the side it faces. Awake measures the orthographic view width, derives the lead
 * offset and subscribes to Level's end-position, Player's reflect and GameCamera's shake events.
 * Start then detaches the camera so that its world position is set directly. LateUpdate copies the
 * player position into the rig, offsets the camera by the lead on the side set by mDir, clamps x
 * to 0..mMaxX and adds any shake offset.
 */
using UnityEngine;
using System.Collections;

public class GameCameraFollow : MonoBehaviour
{
    private enum Dir
    {
        kLeft,
        kRight,
    }

    private const float kScreenEdgeOffsetPercent = 0.35f;

    private Dir mDir;
    private float mCameraXOffset;
    private float mCamWidth;
    private float mMaxX;
    private float mShakeT;
    private Transform mCameraTransform;
    private Transform mTransform;
    private Transform mFollowTransform;
    private Vector3 mShakeOffset;

    private void Awake()
    {
        Camera cam = transform.FindChild("Camera").GetComponent<Camera>();
        mCamWidth = cam.orthographicSize * 2f * cam.aspect;

        mCameraTransform = cam.transform;
        mTransform = transform;
        mFollowTransform = transform.Find("/Player");

        // Example: for a view 20 wide, the offset is 10 − 7 = 3. In kLeft the camera centre sits 3
        // to the right of the player, which puts the player 7 units, or 35% of the width, from the
        // left edge.
        mCameraXOffset = mCamWidth * 0.5f - kScreenEdgeOffsetPercent * mCamWidth;

        Level level = GameObject.FindObjectOfType<Level>();
        level.HandleEndPos += OnLevelEndPos;
        Player player = GameObject.FindObjectOfType<Player>();
        player.HandleReflect += OnPlayerReflect;
        GameCamera gameCamera = GetComponent<GameCamera>();
        gameCamera.HandleShake += OnShake;
    }

    private void Start()
    {
        mCameraTransform.parent = null;
    }

    private void LateUpdate()
    {
        Vector3 pos = mFollowTransform.position;

        pos.y = mTransform.position.y;

        mTransform.position = pos;

        switch (mDir)
        {
            case Dir.kLeft:
                pos.x = mTransform.position.x + mCameraXOffset;
                break;
            case Dir.kRight:
                pos.x = mTransform.position.x - mCameraXOffset;
                break;
        }

        // mMaxX stays 0 until Level reports its end position, so until then the camera is held at
        // x 0.
        pos.x = Mathf.Clamp(pos.x, 0f, mMaxX);
        pos.y = mTransform.position.y + 2f;
        pos.z = mCameraTransform.position.z;

        pos += mShakeOffset;

        mCameraTransform.position = pos;
    }

    private void OnLevelEndPos(Vector3 inT)
    {
        mMaxX = inT.x - 1 - mCameraXOffset;
    }

    private void OnPlayerDeath()
    {
        StartCoroutine(Shake());
    }

    private void OnPlayerReflect()
    {
        mDir = mDir == Dir.kLeft ? Dir.kRight : Dir.kLeft;
    }

    /// <summary>
    /// A shake already in progress is restarted by zeroing its timer, so a second coroutine is not
    /// started on top of it.
    /// </summary>
    private void OnShake()
    {
        if (mShakeT != 0f)
        {
            mShakeT = 0f;
        }
        else
        {
            StartCoroutine(Shake());
        }
    }

    private IEnumerator Shake()
    {
        mShakeT = 0f;
        float time = 0.25f;
        Vector3 dis = new Vector3(1f, 1f, 0f);

        while (mShakeT < time)
        {
            mShakeOffset = NoUtil.GetShakeOffset(time, mShakeT, dis);
            mShakeT += Time.deltaTime;
            yield return null;
        }

        mShakeOffset = Vector3.zero;
        mShakeT = 0f;
    }
}
