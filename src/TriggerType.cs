/*
 * Tags a trigger collider with the event PlayerPhysics.OnTriggerEnter handles; kNone matches
 * nothing.
 */
using UnityEngine;

public class TriggerType : MonoBehaviour
{
    public enum Type
    {
        kNone, kDeath, kFinish, kStar, kReflect
    }

    public Type mType;
}
