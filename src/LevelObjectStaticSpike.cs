/*
 * On Awake, fetches "SpikeStatic1", "SpikeStatic2" or "SpikeStatic3" from the level-art pool
 * according to mType, then parents it here at this position and activates it.
 */
using UnityEngine;

public class LevelObjectStaticSpike : MonoBehaviour {
  public enum Type {
    k1,
    k2,
    k3,
  }

  public Type mType;

  private void Awake() {
    GameObject lGo = null;
    switch (mType) {
      case Type.k1: {
        lGo = LevelArtPool.Instance().GetGameObject("SpikeStatic1");
        break;
      }
      case Type.k2: {
        lGo = LevelArtPool.Instance().GetGameObject("SpikeStatic2");
        break;
      }
      case Type.k3: {
        lGo = LevelArtPool.Instance().GetGameObject("SpikeStatic3");
        break;
      }
    }

    // An mType outside the three cases leaves lGo null, and this line throws.
    lGo.transform.parent = transform;
    lGo.transform.position = transform.position;
    lGo.SetActive(true);
  }

}
