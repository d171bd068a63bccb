using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// When the Player passes this section by a certain distance,
/// deactivate this level.
/// </summary>
public class LevelSectionDeactivate : MonoBehaviour
{
    /// <summary>
    /// Distance along z the player must pass beyond this section before it is released.
    /// </summary>
    const float kOffset = 50.0f;

    Transform mPlayerTransform;
    Transform mTransform;

    void Awake()
    {
        mTransform = transform;

        // The lookup runs from the scene root, so the player object must be a top-level object
        // named exactly "Player".
        mPlayerTransform = transform.Find("/Player");
    }

    void OnEnable()
    {
        StartCoroutine(UpdateDeactivate());
    }

    /// <summary>
    /// Polls once a second instead of every frame. Deactivate listeners run before the section goes
    /// back to the pool, so they can still release their objects.
    /// </summary>
    IEnumerator UpdateDeactivate()
    {
        while (enabled)
        {
            yield return new WaitForSeconds(1.0f);

            if (mPlayerTransform.position.z >= (mTransform.position.z + kOffset))
            {
                GetComponent<LevelSection>().FireDeactivate();

                // Return to pool
                GetComponent<NoPoolInstance>().ReturnToPool();
            }
        }
    }
}
