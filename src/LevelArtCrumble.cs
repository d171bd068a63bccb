/*
 * On each hit from its LevelArt, hides the "Vis" child, plays crumble particles here, and plays
 * the "Crumble" sound with a value drawn at random between 0.75 and 1.25.
 */
using UnityEngine;

public class LevelArtCrumble : MonoBehaviour {

  private void Awake() {
    LevelArt lLevelArt = GetComponent<LevelArt>();
    lLevelArt.HandleHit += OnHit;
  }

  private void OnHit(bool inT) {
    transform.FindChild("Vis").gameObject.SetActive(false);
    Level.sInstance.FirePlayFx(LevelFx.Type.kCrumble, transform.position);
    NoSound.sInstance.Play("Crumble", Random.Range(0.75f, 1.25f));
  }

}
