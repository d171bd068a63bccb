/*
 * In Start, places a pooled large star at this position and activates it, without parenting it.
 */
using UnityEngine;

public class LevelObjectStarSpawn : MonoBehaviour {

  private void Start() {
    GameObject lStarGo = LevelArtPool.Instance().GetGameObject("StarLarge");
    lStarGo.transform.position = transform.position;
    lStarGo.SetActive(true);
  }

}
