/*
 * Builds the player's visual from the Resources prefab under Player/ named by Game.sPlayer. It
 * parents that prefab as Vis and hides it on death.
 */
using UnityEngine;

public class PlayerVis : MonoBehaviour
{
    /// <summary>
    /// Responsible for visual/effects based on physics state.
    /// </summary>

    Transform mVisTransform;

    void Awake()
    {
        GameObject lGo = Instantiate(Resources.Load("Player/" + Game.sPlayer)) as GameObject;
        lGo.name = "Vis";
        lGo.transform.parent = transform;
        lGo.transform.position = transform.position;

        mVisTransform = lGo.transform;
        // Moves Fx onto the player so it stays active when Vis is hidden on death. PlayerParticles
        // looks it up there.
        mVisTransform.FindChild("Fx").parent = transform;

        Player lPlayer = GetComponent<Player>();
        lPlayer.HandleDeath += OnDeath;
    }

    void OnDeath()
    {
        mVisTransform.gameObject.SetActive(false);
    }
}
