/*
 * Marks a spot for a level object type and draws it in the Scene view. Block, bounce, boost,
 * crumble and spike types draw a box one unit high whose top sits at the locator and whose width
 * is the count in the type name. Death and star-spawn types draw a sphere of radius 0.5 centred on
 * it, and kNone draws nothing. Yellow marks boost and star spawn, magenta bounce, cyan crumble and
 * red death, while moving and static spikes share green.
 */
using UnityEngine;

public class LevelObjectLocator : MonoBehaviour {
  public enum Type {
    kNone,
    kBoost1,
    kBounce1,
    kBounce3,
    kCrumble1,
    kDeath1,
    kSpike2,
    kSpike3,
    kSpike6,
    kSpikeStatic1,
    kSpikeStatic2,
    kSpikeStatic3,
    kStarSpawn,
  }

  public Type mType;

  /// <summary>
  /// Returns the GameObject's name, not the type.
  /// </summary>
  public string GetName() {
    return name;
  }

  private void OnDrawGizmos() {
    switch (mType) {
      case Type.kBoost1: {
        Gizmos.color = Color.yellow;
        // Offset -0.5 with height 1 puts the box just below the locator; for example, a locator at
        // y 3 fills y 2 to 3.
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(1, 1, 1));
        break;
      }
      case Type.kBounce1: {
        Gizmos.color = Color.magenta;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(1, 1, 1));
        break;
      }
      case Type.kBounce3: {
        Gizmos.color = Color.magenta;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(3, 1, 1));
        break;
      }
      case Type.kCrumble1: {
        Gizmos.color = Color.cyan;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(1, 1, 1));
        break;
      }
      case Type.kDeath1: {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.5f);
        break;
      }
      case Type.kSpike2: {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(2, 1, 1));
        break;
      }
      case Type.kSpike3: {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(3, 1, 1));
        break;
      }
      case Type.kSpike6: {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(6, 1, 1));
        break;
      }
      case Type.kSpikeStatic1: {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(1, 1, 1));
        break;
      }
      case Type.kSpikeStatic2: {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(2, 1, 1));
        break;
      }
      case Type.kSpikeStatic3: {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position + new Vector3(0, -0.5f, 0), new Vector3(3, 1, 1));
        break;
      }
      case Type.kStarSpawn: {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 0.5f);
        break;
      }
    }
  }

}
