/*
 * Picks ground materials at startup from the "LevelArt" string stat. For "Winter" or "Fall", a
 * direct child named "Cap" gets the cap material and every other direct child gets the plain one.
 */
using UnityEngine;

public class LevelArtGroundMaterial : MonoBehaviour {

  public Material mWinterMat;
  public Material mWinterCapMat;
  public Material mFallMat;
  public Material mFallCapMat;

  private void Awake() {
    for (int i = 0; i < transform.childCount; i++) {
      Transform lT = transform.GetChild(i);
      // The stat is read again for each child. Any value other than the two cases falls through
      // the switch and leaves that child's material unchanged.
      string lArtName = NoStats.Instance().GetStringStat("LevelArt").value;

      switch (lArtName) {
        case "Winter": {
          if (lT.name == "Cap") {
            lT.GetComponent<MeshRenderer>().material = mWinterCapMat;
          }
          else {
            lT.GetComponent<MeshRenderer>().material = mWinterMat;
          }
          break;
        }
        case "Fall": {
          if (lT.name == "Cap") {
            lT.GetComponent<MeshRenderer>().material = mFallCapMat;
          }
          else {
            lT.GetComponent<MeshRenderer>().material = mFallMat;
          }
          break;
        }
      }
    }
  }
}
