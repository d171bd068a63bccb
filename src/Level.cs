/*
 * Passes level events to any subscribers: the visible start Z, an end position, and an effect type
 * with its position. Each event fires only when it has at least one subscriber. Callers reach it
 * through the static sInstance.
 */
using UnityEngine;
using System;

public class Level : MonoBehaviour {
    public delegate void OnAction<T>(T inT);
    public delegate void OnAction<T,U>(T inT, U inU);

    public event OnAction<float> HandleChangeVis;
    public event OnAction<Vector3> HandleEndPos;
    public event OnAction<LevelFx.Type, Vector3> HandlePlayFx;

    public static Level sInstance;

    public void FireChangeVis(float inVisStartZ) {
        if (HandleChangeVis != null) {
            HandleChangeVis(inVisStartZ);
        }
    }

    public void FireEndPos(Vector3 inEndPos) {
        if (HandleEndPos != null) {
            HandleEndPos(inEndPos);
        }
    }

    public void FirePlayFx(LevelFx.Type inType, Vector3 inPos) {
        if (HandlePlayFx != null) {
            HandlePlayFx(inType, inPos);
        }
    }

	void Awake () {
        // Set on wake, so calls through sInstance made before this Awake find it unset.
        sInstance = this;
    }
}
