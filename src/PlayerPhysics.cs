/*
 * Moves the player with a small state machine on a Rigidbody. Player and Game events, plus
 * collisions and triggers, set mState. FixedUpdate then applies the matching velocity change on
 * the next physics step and usually falls back to kIdle. States without their own case only get
 * custom gravity. The body stays kinematic until game start, then moves with Z locked, and turns
 * kinematic again on death.
 */
using UnityEngine;
using System.Collections;

public class PlayerPhysics : MonoBehaviour
{
    enum State
    {
        kOff,
        kIdle,
        kStompRequest,
        kStomping,
        kBounceReset,
        kLaunch,
        kBounce,
        kDead,
        kReflect,
        kReflectStomp,
        kSuperBounce
    }

    /// <summary>
    /// Also written to the Col sphere collider in Awake, and used as the height above a block's
    /// root when snapping onto it.
    /// </summary>
    const float kRadius = 0.4f;
    /// <summary>
    /// Target downward speed: a stomp sets vertical velocity to exactly this value.
    /// </summary>
    const float kStompVel = -30.0f;

    const float kBounceYVel = 12.5f;
    const float kBounceXVelMin = 10.0f;
    const float kBounceXVelMax = 12.0f;
    /// <summary>
    /// For this long after a bounce the state is kBounceReset, so a stomp tap is ignored, while
    /// gravity still applies through the default case.
    /// </summary>
    const float kBounceResetDelay = 0.05f;

    const float kSuperBounceYVel = 16.0f;

    const float kGravity = 30.0f;
    /// <summary>
    /// Gravity factor while falling after a super bounce: 30 × 0.1 gives 3 units/s² instead of 30.
    /// </summary>
    const float kGravityGlideMultiplier = 0.1f;
    /// <summary>
    /// A normal bounce or a reflect resets this to 1.0, so only a super bounce gives the slow fall.
    /// </summary>
    float mGravityGlideMultiplier = 1.0f;

    // Components

    Player mPlayer;
    bool mIsBoosted;
    bool mIsGameOver;
    bool mIsLevelFinished;
    Rigidbody mRigidbody;

    // Physics
    float mBounceXVel;

    /// <summary>
    /// The default kOff runs only the gravity branch, and that has no effect while the body is
    /// kinematic before game start.
    /// </summary>
    State mState;

    Transform mTransform;

	// Use this for initialization
	void Awake()
    {
        // Cache components
        mPlayer = GetComponent<Player>();
        mRigidbody = GetComponent<Rigidbody>();
        mTransform = transform;

        mRigidbody.isKinematic = true;

        // Horizontal speed starts at the minimum. Its sign flips on each plain reflect.
        mBounceXVel = kBounceXVelMin;

        transform.FindChild("Col").GetComponent<SphereCollider>().radius = kRadius;

        // Bind Player events
        Player lPlayer = GetComponent<Player>();
        lPlayer.HandleBounce += OnBounce;
        lPlayer.HandleIsStompingRequest += OnIsStompingRequest;
        lPlayer.HandleStomp += OnStomp;
        lPlayer.HandleDeath += OnDeath;
        lPlayer.HandleBoost += OnBoost;

        Game lGame = FindObjectOfType<Game>();
        lGame.HandleGameStart += OnGameStart;
        lGame.HandleLevelFinished += OnLevelFinished;
    }

    /// <summary>
    /// Holds kBounceReset for kBounceResetDelay, then returns to kIdle.
    /// </summary>
    IEnumerator BounceReset()
    {
        mState = State.kBounceReset;
        yield return new WaitForSeconds(kBounceResetDelay);
        mState = State.kIdle;
    }

    void FixedUpdate()
    {
        switch (mState)
        {
            // Switching to kStomping first means the impulse is applied once. Adding the target
            // minus current y takes y from, say, 5 to -30 by adding -35, and x is untouched.
            case State.kStompRequest:
                {
                    // Ready to stomp

                    mState = State.kStomping;

                    // Overide y vel
                    mRigidbody.AddForce(0.0f, kStompVel - mRigidbody.velocity.y, 0.0f, ForceMode.VelocityChange);

                }
                break;

            case State.kBounce:
                {
                    // Adding target minus current sets velocity outright: x becomes mBounceXVel
                    // (e.g. 10, or -10 after a reflect) and y becomes 12.5, whatever the body was
                    // doing.
                    mRigidbody.AddForce(mBounceXVel - mRigidbody.velocity.x,
                                        kBounceYVel - mRigidbody.velocity.y, 0.0f,
                                        ForceMode.VelocityChange);

                    // The coroutine's first line runs at once and leaves kBounce before the next
                    // step. Without that, this velocity change would repeat every physics step.
                    StartCoroutine(BounceReset());
                }
                break;

            case State.kLaunch:
                {
                    mState = State.kIdle;

                    // Adds to the current velocity instead of replacing it, so from rest the
                    // result is (10, 12.5).
                    mRigidbody.AddForce(mBounceXVel, kBounceYVel, 0.0f, ForceMode.VelocityChange);
                }
                break;

            case State.kReflect:
                {
                    mState = State.kIdle;
                    // Flipping mBounceXVel makes every later bounce head the other way.
                    mBounceXVel *= -1.0f;

                    // Adds minus twice the velocity, which reverses all of it: (10, 4, 0) becomes
                    // (-10, -4, 0).
                    mRigidbody.AddForce(-mRigidbody.velocity - mRigidbody.velocity, ForceMode.VelocityChange);
                }
                break;

            case State.kReflectStomp:
                {
                    mState = State.kIdle;

                    // Mirrors only x and keeps the dive's downward speed. mBounceXVel is not
                    // flipped here, so the next bounce keeps the old direction.
                    Vector3 lVel = mRigidbody.velocity;
                    lVel.x *= -1.0f;
                    mRigidbody.AddForce(lVel.x - mRigidbody.velocity.x, lVel.y - mRigidbody.velocity.y, lVel.z - mRigidbody.velocity.z, ForceMode.VelocityChange);
                }
                break;

            case State.kSuperBounce:
                {
                    // Same as a bounce but sets y to 16. The glide multiplier set in OnBounce then
                    // softens the fall.
                    mRigidbody.AddForce(mBounceXVel - mRigidbody.velocity.x,
                                        kSuperBounceYVel - mRigidbody.velocity.y, 0.0f,
                                        ForceMode.VelocityChange);

                    StartCoroutine(BounceReset());
                }
                break;

            default:
                {
                    // Reduced gravity applies only while moving down with the multiplier below 1.
                    // Rising, or a multiplier of 1, uses the full 30.
                    if (mGravityGlideMultiplier < 1.0f)
                    {
                        if (mRigidbody.velocity.y < 0.0f)
                        {
                            mRigidbody.AddForce(Vector3.down * (kGravity * mGravityGlideMultiplier), ForceMode.Acceleration);
                        }
                        else
                        {
                            mRigidbody.AddForce(Vector3.down * kGravity, ForceMode.Acceleration);
                        }
                    }
                    else
                    {
                        mRigidbody.AddForce(Vector3.down * kGravity, ForceMode.Acceleration);
                    }
                }
                break;
        }
    }

    void OnBounce(bool inIsSuper)
    {
        NoSound.sInstance.Play("Jump", Random.Range(0.75f, 1.25f));

        if (inIsSuper)
        {
            mState = State.kSuperBounce;
            mGravityGlideMultiplier = kGravityGlideMultiplier;

            NoSound.sInstance.Play("Bounce");
        }
        else
        {
            mState = State.kBounce;
            mGravityGlideMultiplier = 1.0f;
        }

        // Raised for both kinds of bounce. This drives the squash animation and the dust effect.
        mPlayer.FireHitGround();
    }

    void OnBoost()
    {
        if (mIsBoosted)
        {
            return;
        }

        NoSound.sInstance.Play("Boost");

        mIsBoosted = true;
        // Keeps the direction and raises the speed to 12, e.g. -10 becomes -12. The guard lets
        // only the first boost count.
        mBounceXVel = Mathf.Sign(mBounceXVel) * kBounceXVelMax;
    }

    void OnCollisionEnter(Collision inCol)
    {
        if (mState == State.kDead)
        {
            return;
        }

        // Check for Level Hazard
        LevelObject lLevelObject = inCol.transform.root.GetComponent<LevelObject>();
        if (lLevelObject != null)
        {
            // Pop up
            Vector3 lPos = mTransform.position;
            // Places the sphere's centre one radius above the block root, so the player rests on
            // top.
            lPos.y = inCol.transform.root.position.y + kRadius;
            // Rounds x in decimal to the nearest quarter, with halves going away from zero. For
            // example, 3.13 × 4 = 12.52 rounds to 13, giving 3.25; 3.1 × 4 = 12.4 gives 12, so
            // 3.0.
            decimal lSnapRate = 4;
            decimal lSnap = (decimal)lPos.x;
            lPos.x = (float)(decimal.Round(lSnap * lSnapRate, System.MidpointRounding.AwayFromZero) / lSnapRate);
            mRigidbody.MovePosition(lPos);

            lLevelObject.FireHitBlockGroup(mPlayer);
        }
    }

    void OnDeath()
    {
        // mIsGameOver is shared with OnLevelFinished, so whichever of death or finish comes first
        // is the only one to fire game over.
        if (mIsGameOver)
        {
            return;
        }

        mRigidbody.isKinematic = true;
        mIsGameOver = true;

        GameCamera.Instance().FireShake();
        Game.sInstance.FireGameOver(true);

        NoSound.sInstance.Play("Death");
    }

    void OnIsStompingRequest(ref bool inT)
    {
        // Answers true only in kStomping. A pending kStompRequest leaves the caller's value as it
        // was.
        if (mState == State.kStomping)
        {
            inT = true;
        }
    }

    void OnLevelFinished()
    {
        if (mIsGameOver)
        {
            return;
        }

        mIsGameOver = true;

        mRigidbody.isKinematic = false;
        // After the finish the body is dynamic but locked in X and Z, so it can only move
        // vertically. kOff leaves FixedUpdate applying gravity.
        mRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX;

        mState = State.kOff;

        Game.sInstance.FireGameOver(false);

        NoSound.sInstance.Play("LevelFinished");
    }

    void OnGameStart()
    {
        mRigidbody.isKinematic = false;
        // Z stays locked during play, which confines movement to the X-Y plane.
        mRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;

        mState = State.kLaunch;
    }

    void OnStomp()
    {
        // A tap starts a stomp only from kIdle. In any other state it is ignored, yet the whoosh
        // still plays.
        if (mState == State.kIdle)
        {
            mState = State.kStompRequest;
        }

        NoSound.sInstance.Play("Whoosh");
    }

    void OnTriggerEnter(Collider inCol)
    {
        TriggerType lTriggerType = inCol.GetComponent<TriggerType>();

        if (lTriggerType == null)
        {
            return;
        }

        switch (lTriggerType.mType)
        {
            case TriggerType.Type.kDeath:
                {
                    mPlayer.FireDamageMax();
                }
                break;

            case TriggerType.Type.kFinish:
                {
                    // Makes the finish trigger count only once, even if it is entered again.
                    if (mIsLevelFinished)
                    {
                        break;
                    }

                    mIsLevelFinished = true;
                    Game.sInstance.FireLevelFinished();
                }
                break;

            case TriggerType.Type.kStar:
                {
                    // Star hits go to the LevelArt on the trigger's root object.
                    LevelArt lLevelArt = inCol.transform.root.GetComponent<LevelArt>();

                    lLevelArt.FireHit(false);
                }
                break;

            case TriggerType.Type.kReflect:
                {
                    // During a stomp a reflect keeps the dive and mirrors only x. Otherwise it
                    // reverses the whole velocity, resets glide gravity and fires Reflect, which
                    // PlayerSquash uses to mirror the visual.
                    if ((mState == State.kStomping) || (mState == State.kStompRequest))
                    {
                        mState = State.kReflectStomp;
                    }
                    else
                    {
                        NoSound.sInstance.Play("Jump");

                        mState = State.kReflect;
                        mGravityGlideMultiplier = 1;
                        mPlayer.FireReflect();
                    }
                }
                break;
        }
    }
}
