/*
 * Event hub on a level object. It forwards death, deactivate and block-group-hit notices to
 * subscribed components, passing the hitting Player with the last.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour {
  public delegate void OnAction();
  public delegate void OnAction<T>(T inT);
  public delegate void OnAction<T, U>(T inT, U inU);
  public delegate void OnRequest<T>(ref T inT);
  public delegate void OnRequest<T, U>(ref T inT, U inU);

  public event OnAction HandleDeath;
  public event OnAction HandleDeactivate;
  public event OnAction<Player> HandleHitBlockGroup;

  public void FireDeath() {
    if (HandleDeath != null) {
      HandleDeath();
    }
  }

  public void FireDeactivate() {
    if (HandleDeactivate != null) {
      HandleDeactivate();
    }
  }

  /// <summary>
  /// Does nothing when no listener is attached.
  /// </summary>
  public void FireHitBlockGroup(Player inPlayer) {
    if (HandleHitBlockGroup != null) {
      HandleHitBlockGroup(inPlayer);
    }
  }

}
