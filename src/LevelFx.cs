/*
 * Plays level particle effects on request through Level's HandlePlayFx event. Awake instantiates
 * one particle system per effect from Resources; the crumble one comes from the folder named by
 * the LevelArt stat. For any art other than "Summer", a matching seasonal child system is switched
 * on and pre-warmed by 5 seconds. Each request moves the shared instance for that type and
 * restarts it, so a repeat request cuts off a burst still playing instead of adding another.
 */
using UnityEngine;

public class LevelFx : MonoBehaviour {

  public enum Type {
    kBoost,
    kBounce,
    kDust,
    kCrumble,
    kSpark,
    kHighScore,
  }

  private ParticleSystem mBoostParticles;
  private ParticleSystem mBounceParticles;
  private ParticleSystem mDustParticles;
  private ParticleSystem mCrumbleParticles;
  private ParticleSystem mSparkParticles;
  private ParticleSystem mHighParticles;

  private void Awake() {
    mBoostParticles = LoadParticleSystem("Boost");
    mBounceParticles = LoadParticleSystem("Bounce");
    mDustParticles = LoadParticleSystem("Dust");
    mCrumbleParticles = LoadParticleSystem(NoStats.Instance().GetStringStat("LevelArt").value + "/Crumble");
    mSparkParticles = LoadParticleSystem("Spark");
    mHighParticles = LoadParticleSystem("HighScore");

    string lArtName = NoStats.Instance().GetStringStat("LevelArt").value;
    // A child named after every non-"Summer" art value must exist, or FindChild returns null and
    // the next call fails.
    if (lArtName != "Summer") {
      ParticleSystem lSeasonParticles = transform.FindChild(lArtName).GetComponent<ParticleSystem>();
      lSeasonParticles.gameObject.SetActive(true);
      lSeasonParticles.Simulate(5);
      lSeasonParticles.Play();
    }

    Level lLevel = GetComponent<Level>();
    lLevel.HandlePlayFx += OnPlayFx;
  }

  private void OnPlayFx(Type inType, Vector3 inPos) {
    switch (inType) {
      case Type.kBoost: {
        PlayParticles(inPos, mBoostParticles);
        break;
      }
      case Type.kBounce: {
        PlayParticles(inPos, mBounceParticles);
        break;
      }
      case Type.kDust: {
        PlayParticles(inPos, mDustParticles);
        break;
      }
      case Type.kCrumble: {
        PlayParticles(inPos, mCrumbleParticles);
        break;
      }
      case Type.kSpark: {
        PlayParticles(inPos, mSparkParticles);
        break;
      }
      case Type.kHighScore: {
        // High-score particles stay where they were instantiated; the position argument is not
        // used.
        mHighParticles.Simulate(0.001f);
        mHighParticles.Play();
        break;
      }
    }
  }

  private ParticleSystem LoadParticleSystem(string inName) {
    GameObject lGo = Instantiate(Resources.Load("Particles/" + inName)) as GameObject;

    return lGo.GetComponent<ParticleSystem>();
  }

  private void PlayParticles(Vector3 inPos, ParticleSystem inSystem) {
    // z is forced to -1 for every positioned effect, whatever the caller passed.
    inPos.z = -1;
    inSystem.transform.position = inPos;
    // Simulate with a tiny time restarts the system from the beginning before Play resumes it.
    inSystem.Simulate(0.001f);
    inSystem.Play();
  }

}
