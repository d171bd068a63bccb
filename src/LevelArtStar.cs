/*
 * Collectible star. A hit plays a size-specific sound, awards 1, 5 or 10 points for small, medium
 * or large, returns the object to its pool and plays a spark effect here.
 */
using UnityEngine;

public class LevelArtStar : MonoBehaviour {
  public enum Type {
    kSmall,
    kMed,
    kLarge,
  }

  public Type mType;

  private void Awake() {
    LevelArt lLevelArt = GetComponent<LevelArt>();
    lLevelArt.HandleHit += OnHit;
  }

  private void OnHit(bool inT) {
    // A type outside the three cases scores 0 and plays no sound.
    int lScore = 0;
    switch (mType) {
      case Type.kSmall: {
        lScore = 1;
        NoSound.sInstance.Play("StarSmall");
        break;
      }
      case Type.kMed: {
        lScore = 5;
        NoSound.sInstance.Play("StarMed");
        break;
      }
      case Type.kLarge: {
        lScore = 10;
        NoSound.sInstance.Play("StarLarge");
        break;
      }
    }

    Game.sInstance.FireAddPoints(lScore);
    GetComponent<NoPoolInstance>().ReturnToPool();
    Level.sInstance.FirePlayFx(LevelFx.Type.kSpark, transform.position);
  }

}
