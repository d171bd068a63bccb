/*
 * Plays the bounce particle effect at this block's position each time its LevelArt reports a hit.
 */
using UnityEngine;

public class LevelArtBounce : MonoBehaviour {

  private void Awake() {
    LevelArt lLevelArt = GetComponent<LevelArt>();
    lLevelArt.HandleHit += OnHit;
  }

  private void OnHit(bool inT) {
    Level.sInstance.FirePlayFx(LevelFx.Type.kBounce, transform.position);
  }

}
