/*
 * Lazily created singleton that owns a NoPool of level-art objects. The pool is initialised first
 * from the folder named by the "LevelArt" stat, then from the shared folder.
 */
using UnityEngine;

public class LevelArtPool : MonoBehaviour {
  private static LevelArtPool sInstance;

  private NoPool mPool;

  public static LevelArtPool Instance() {
    if (sInstance == null) {
      GameObject lGo = new GameObject("LevelArtPool");
      sInstance = lGo.AddComponent<LevelArtPool>();
    }

    return sInstance;
  }

  private void Awake() {
    mPool = gameObject.AddComponent<NoPool>();
    mPool.Init("LevelArt/" + NoStats.Instance().GetStringStat("LevelArt").value);
    mPool.Init("LevelArt/Shared");
  }

  /// <summary>
  /// Clearing the static lets the next Instance() call build a new pool after this one is
  /// destroyed.
  /// </summary>
  private void OnDestroy() {
    sInstance = null;
  }

  public GameObject GetGameObject(string inName) {
    return mPool.GetGameObject(inName, true);
  }
}
