/*
 * Event hub for one piece of level art. Callers fire hit and not-hit notices that carry a stomping
 * flag, and can ask listeners to adjust a damage value passed by reference.
 */
using UnityEngine;

public class LevelArt : MonoBehaviour {
  public delegate void OnAction();
  public delegate void OnAction<T>(T inT);
  public delegate void OnRequest<T>(ref T inT);

  public event OnAction<bool> HandleHit;
  public event OnAction<bool> HandleNotHit;
  public event OnRequest<int> HandleDamageRequest;

  public void FireHit(bool inIsStomping) {
    if (HandleHit != null) {
      HandleHit(inIsStomping);
    }
  }

  public void FireNotHit(bool inIsStomping) {
    if (HandleNotHit != null) {
      HandleNotHit(inIsStomping);
    }
  }

  /// <summary>
  /// Listeners may overwrite inDamage. With no listener attached, the value comes back unchanged.
  /// </summary>
  public void RequestDamage(ref int inDamage) {
    if (HandleDamageRequest != null) {
      HandleDamageRequest(ref inDamage);
    }
  }

}
