/*
 * Spawns one star above a block when that block takes the first hit in its group. After 0.2
 * seconds it takes a small star from the art pool when stomping, or a medium one otherwise. The
 * star is placed here, moved 0.5 up along its own y axis, then activated.
 */
using UnityEngine;
using System.Collections;

public class LevelArtStarSpawn : MonoBehaviour {
  private bool mIsGroupHit;

  private void Awake() {
    LevelArt lLevelArt = GetComponent<LevelArt>();
    lLevelArt.HandleHit += OnHit;
    lLevelArt.HandleNotHit += OnNotHit;
  }

  private IEnumerator BuildStar(bool inIsStomping) {
    yield return new WaitForSeconds(0.2f);

    float lOffset = 0.5f;
    GameObject lStarGo;
    if (inIsStomping) {
      lStarGo = LevelArtPool.Instance().GetGameObject("StarSmall");
      NoSound.sInstance.Play("StarSpawnSmall");
    }
    else {
      lStarGo = LevelArtPool.Instance().GetGameObject("StarMed");
      NoSound.sInstance.Play("StarSpawnMed");
    }

    lStarGo.transform.position = transform.position;
    lStarGo.transform.Translate(0, lOffset, 0);
    lStarGo.SetActive(true);
  }

  private void OnHit(bool inIsStomping) {
    if (mIsGroupHit) {
      return;
    }

    mIsGroupHit = true;

    StartCoroutine(BuildStar(inIsStomping));
  }

  /// <summary>
  /// A not-hit that arrives first also sets the flag, so this block never spawns a star once a
  /// neighbour was hit.
  /// </summary>
  private void OnNotHit(bool inT) {
    mIsGroupHit = true;
  }

}
