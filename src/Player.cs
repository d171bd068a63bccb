/*
 * Serves as the event hub for the player object: each Fire method raises its matching event only
 * if something has subscribed. Components such as physics, health, particles, squash and visuals
 * bind in their Awake or Start and raise events through it. Bounce carries a flag for a super
 * bounce. The stomping query passes its value by ref, so a subscriber can write an answer back.
 */
using UnityEngine;

/// <summary>
/// High-level interface to interact with the player
/// </summary>
public class Player : MonoBehaviour
{
    public delegate void OnAction();
    public delegate void OnAction<T>(T inT);
    /// <summary>
    /// The ref parameter lets a subscriber overwrite the caller's variable, so one event call can
    /// return an answer.
    /// </summary>
    public delegate void OnRequest<T>(ref T inT);

    public event OnAction<bool> HandleBounce;

    public event OnAction HandleBoost;

    public event OnAction HandleDamage;

    public event OnAction HandleDamageMax;

    public event OnAction HandleDeath;

    public event OnAction HandleHitGround;

    public event OnAction HandleReflect;

    public event OnAction HandleStomp;

    public event OnRequest<bool> HandleIsStompingRequest;

    public void FireBounce(bool inIsSuper)
    {
        if (HandleBounce != null)
        {
            HandleBounce(inIsSuper);
        }
    }

    public void FireBoost()
    {
        if (HandleBoost != null)
        {
            HandleBoost();
        }
    }

    public void FireDamage()
    {
        if (HandleDamage != null)
        {
            HandleDamage();
        }
    }

    public void FireDamageMax()
    {
        if (HandleDamageMax != null)
        {
            HandleDamageMax();
        }
    }

    public void FireDeath()
    {
        if (HandleDeath != null)
        {
            HandleDeath();
        }
    }

    public void FireHitGround()
    {
        if (HandleHitGround != null)
        {
            HandleHitGround();
        }
    }

    public void FireReflect()
    {
        if (HandleReflect != null)
        {
            HandleReflect();
        }
    }

    public void FireStomp()
    {
        if (HandleStomp != null)
        {
            HandleStomp();
        }
    }

    /// <summary>
    /// The caller must preset inIsStomping, since it stays unchanged when nobody subscribes.
    /// PlayerPhysics only ever sets it to true.
    /// </summary>
    public void RequestIsStomping(ref bool inIsStomping)
    {
        if (HandleIsStompingRequest != null)
        {
            HandleIsStompingRequest(ref inIsStomping);
        }
    }
}
