// Part of the start (host/), which plays the Unity engine's part: helpers that build scene and prefab objects.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class HostBuild
{
    /// <summary>
    /// Creates the object with the given components, parents it when a parent is given, then sets
    /// the local position with z always 0; with no parent, local and world position are the same.
    /// </summary>
    public static GameObject Make(string inName, Transform inParent, float inX, float inY, params Type[] inComponents)
    {
        GameObject lGo = new GameObject(inName, inComponents);
        if (inParent != null)
        {
            // Parenting happens before localPosition is set, so inX and inY end up as offsets from
            // the parent rather than world coordinates.
            lGo.transform.parent = inParent;
        }
        lGo.transform.localPosition = new Vector3(inX, inY, 0f);
        return lGo;
    }

    public static GameObject Make(string inName, Transform inParent, params Type[] inComponents)
    {
        return Make(inName, inParent, 0f, 0f, inComponents);
    }

    public static GameObject MakeInactive(string inName, Transform inParent, params Type[] inComponents)
    {
        GameObject lGo = Make(inName, inParent, inComponents);
        // The object is built active and then switched off, so lookups that require
        // activeInHierarchy, such as GameHost.Tap and GameHost.Screen, skip it until something
        // activates it.
        lGo.SetActive(false);
        return lGo;
    }

    public static Transform MakeUi(string inName, Transform inParent)
    {
        return Make(inName, inParent, typeof(RectTransform)).transform;
    }

    public static Text MakeText(string inName, Transform inParent, string inText)
    {
        Text lText = Make(inName, inParent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        lText.text = inText;
        return lText;
    }

    public static Transform MakeButton(string inName, Transform inParent, string inLabel)
    {
        // NoButtonEvents is what GameHost.Screen lists as a button and what GameHost.Tap finds as
        // a pointer-down handler; the visible label is a child Text named "Label".
        Transform lButton = Make(inName, inParent, typeof(RectTransform), typeof(NoButtonEvents)).transform;
        MakeText("Label", lButton, inLabel);
        return lButton;
    }

    public static BoxCollider AddBox(GameObject inGo, float inCenterX, float inCenterY, float inWidth, float inHeight, bool inIsTrigger)
    {
        BoxCollider lBox = inGo.AddComponent<BoxCollider>();
        lBox.center = new Vector3(inCenterX, inCenterY, 0f);
        // Width and height lie in the XY plane; depth is fixed at 1 and the z center at 0.
        lBox.size = new Vector3(inWidth, inHeight, 1f);
        lBox.isTrigger = inIsTrigger;
        return lBox;
    }

    public static void AddTrigger(GameObject inGo, TriggerType.Type inType)
    {
        inGo.AddComponent<TriggerType>().mType = inType;
    }

    public static ParticleSystem MakeParticles(string inName, Transform inParent)
    {
        return Make(inName, inParent, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
    }
}
