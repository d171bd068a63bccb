/*
 * On the first hit from its LevelArt, hides the plain mesh and shows the glowing one. A not-hit
 * that arrives first sets the same flag and blocks the swap for good.
 */
using UnityEngine;

public class LevelArtBlockGlow : MonoBehaviour {
  private bool mIsGroupHit;

  private void Awake() {
    LevelArt lLevelArt = GetComponent<LevelArt>();
    lLevelArt.HandleHit += OnHit;
    lLevelArt.HandleNotHit += OnNotHit;
  }

  private void OnNotHit(bool inT) {
    mIsGroupHit = true;
  }

  public void OnHit(bool inIsStomping) {
    if (mIsGroupHit) {
      return;
    }

    mIsGroupHit = true;

    transform.FindChild("Vis/Mesh").gameObject.SetActive(false);
    transform.FindChild("Vis/MeshGlow").gameObject.SetActive(true);
  }

}
