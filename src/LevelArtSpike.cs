/*
 * Spike that starts hidden and arms only if the first notice it gets is a not-hit while stomping.
 * A hit, or a non-stomping not-hit, locks it unarmed. Once armed it shows its visuals and answers
 * damage requests with 1.
 */
using UnityEngine;

public class LevelArtSpike : MonoBehaviour {
  private bool mIsGroupHit;
  private bool mIsActive;

  private void Awake() {
    transform.FindChild("Vis").gameObject.SetActive(false);

    LevelArt lLevelArt = GetComponent<LevelArt>();
    lLevelArt.HandleDamageRequest += OnDamageRequest;
    lLevelArt.HandleHit += OnHit;
    lLevelArt.HandleNotHit += OnNotHit;
  }

  private void OnHit(bool inIsStomping) {
    mIsGroupHit = true;
  }

  private void OnNotHit(bool inIsStomping) {
    if (mIsActive || mIsGroupHit) {
      return;
    }

    mIsGroupHit = true;
    if (inIsStomping) {
      mIsActive = true;

      transform.FindChild("Vis").gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// An unarmed spike leaves inDamage as passed.
  /// </summary>
  private void OnDamageRequest(ref int inDamage) {
    if (mIsActive) {
      inDamage = 1;
    }
  }

}
