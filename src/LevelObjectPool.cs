/*
 * Lazily created singleton owning a NoPool filled from the LevelObject resources. GetGameObject
 * hands out pooled objects by name, and OnDestroy clears the static so the next Instance() call
 * makes a new pool.
 */
using UnityEngine;

public class LevelObjectPool : MonoBehaviour {
  private static LevelObjectPool sInstance;

  private NoPool mPool;

  public static LevelObjectPool Instance() {
    if (sInstance == null) {
      GameObject lGo = new GameObject("LevelObjectPool");
      sInstance = lGo.AddComponent<LevelObjectPool>();
    }

    return sInstance;
  }

  private void Awake() {
    mPool = gameObject.AddComponent<NoPool>();
    mPool.Init("LevelObject");
  }

  private void OnDestroy() {
    sInstance = null;
  }

  public GameObject GetGameObject(string inName) {
    return mPool.GetGameObject(inName, true);
  }
}
