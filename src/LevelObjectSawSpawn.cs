/*
 * On Awake, attaches a pooled saw at this object's position as a child and activates it.
 */
using UnityEngine;

public class LevelObjectSawSpawn : MonoBehaviour {

  private void Awake() {
    GameObject lGo = LevelArtPool.Instance().GetGameObject("Saw");
    lGo.transform.parent = transform;
    lGo.transform.position = transform.position;
    lGo.SetActive(true);
  }

}
