/*
 * Spins the "Vis" child about its z axis at 540 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class LevelArtSaw : MonoBehaviour {
  private Transform mTransform;

  private void Awake() {
    mTransform = transform.FindChild("Vis");
  }

  private void Update() {
    mTransform.Rotate(0, 0, 540 * Time.deltaTime);
  }

}
