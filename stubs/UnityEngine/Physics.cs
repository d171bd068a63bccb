// Stand-in for the Unity engine's physics step: moves bodies by their velocity and reports new overlaps
// (axis-aligned boxes and spheres) as OnTriggerEnter and OnCollisionEnter. No collision response.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        internal static void Step(float inDeltaTime)
        {
            List<Rigidbody> lBodies = EngineHost.GetLiveComponents<Rigidbody>();
            for (int i = 0; i < lBodies.Count; i++)
            {
                if (lBodies[i].gameObject.activeInHierarchy)
                {
                    lBodies[i].Integrate(inDeltaTime);
                }
            }

            List<Collider> lColliders = EngineHost.GetLiveComponents<Collider>();
            HashSet<(Collider, Collider)> lContacts = EngineHost.Contacts;
            HashSet<(Collider, Collider)> lTouching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < lBodies.Count; i++)
            {
                Rigidbody lBody = lBodies[i];
                for (int j = 0; j < lColliders.Count; j++)
                {
                    Collider lOwn = lColliders[j];
                    if (!lOwn.IsLive() || lOwn.attachedRigidbody != lBody)
                    {
                        continue;
                    }
                    for (int k = 0; k < lColliders.Count; k++)
                    {
                        Collider lOther = lColliders[k];
                        if (!lOwn.IsLive() || !lOther.IsLive() || lOther.attachedRigidbody == lBody || !Overlap(lOwn, lOther))
                        {
                            continue;
                        }

                        lTouching.Add((lOwn, lOther));
                        if (lContacts.Contains((lOwn, lOther)))
                        {
                            continue;
                        }
                        lContacts.Add((lOwn, lOther));
                        if (lOwn.isTrigger || lOther.isTrigger)
                        {
                            // Only the moving body's object hears of the touch, so a collider with
                            // no Rigidbody never gets OnTriggerEnter here; Unity sends it to the
                            // static trigger's object as well.
                            EngineHost.SendToObject(lBody.gameObject, "OnTriggerEnter", lOther);
                        }
                        else if (!lBody.isKinematic)
                        {
                            // A kinematic body never gets OnCollisionEnter here, not even when a
                            // dynamic body hits it, and a collider with no Rigidbody gets none
                            // either; in Unity both objects of such a pair are told.
                            EngineHost.SendToObject(lBody.gameObject, "OnCollisionEnter", new Collision(lOther));
                        }
                    }
                }
            }
            // Pairs that stopped touching are dropped, so touching again fires Enter again; no
            // Stay or Exit message is ever sent, unlike Unity.
            lContacts.IntersectWith(lTouching);
        }

        private static bool Overlap(Collider inA, Collider inB)
        {
            SphereCollider lSphereA = inA as SphereCollider;
            SphereCollider lSphereB = inB as SphereCollider;
            if (lSphereA != null && lSphereB != null)
            {
                float lReach = lSphereA.WorldRadius() + lSphereB.WorldRadius();
                return (lSphereA.WorldCenter() - lSphereB.WorldCenter()).sqrMagnitude < lReach * lReach;
            }
            if (lSphereA != null || lSphereB != null)
            {
                SphereCollider lSphere = lSphereA ?? lSphereB;
                BoxCollider lBox = (BoxCollider)(lSphereA != null ? inB : inA);
                Vector3 lCenter = lSphere.WorldCenter();
                Vector3 lMin = lBox.WorldMin();
                Vector3 lMax = lBox.WorldMax();
                Vector3 lClosest = new Vector3(Mathf.Clamp(lCenter.x, lMin.x, lMax.x), Mathf.Clamp(lCenter.y, lMin.y, lMax.y), Mathf.Clamp(lCenter.z, lMin.z, lMax.z));
                float lRadius = lSphere.WorldRadius();
                return (lCenter - lClosest).sqrMagnitude < lRadius * lRadius;
            }

            BoxCollider lBoxA = (BoxCollider)inA;
            BoxCollider lBoxB = (BoxCollider)inB;
            Vector3 lMinA = lBoxA.WorldMin();
            Vector3 lMaxA = lBoxA.WorldMax();
            Vector3 lMinB = lBoxB.WorldMin();
            Vector3 lMaxB = lBoxB.WorldMax();
            return lMinA.x < lMaxB.x && lMinB.x < lMaxA.x && lMinA.y < lMaxB.y && lMinB.y < lMaxA.y && lMinA.z < lMaxB.z && lMinB.z < lMaxA.z;
        }
    }
}
