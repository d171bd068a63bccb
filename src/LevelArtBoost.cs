/*
 * Plays the boost particle effect at this block's position each time its LevelArt reports a hit.
 */
using UnityEngine;

public class LevelArtBoost : MonoBehaviour {

  private void Awake() {
    LevelArt lLevelArt = GetComponent<LevelArt>();
    lLevelArt.HandleHit += OnHit;
  }

  private void OnHit(bool inT) {
    Level.sInstance.FirePlayFx(LevelFx.Type.kBoost, transform.position);
  }
}
