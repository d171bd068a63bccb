using UnityEngine;

/// <summary>
/// Simple player health manager.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    /// <summary>
    /// Ensures death fires only once, however many times damage arrives.
    /// </summary>
    bool mIsDead;

	// Use this for initialization
	void Awake()
    {
        Player lPlayer = GetComponent<Player>();
        lPlayer.HandleDamage += OnDamage;
        lPlayer.HandleDamageMax += OnDamageMax;
	}

    void OnDamageMax()
    {
        if (mIsDead)
        {
            return;
        }

        mIsDead = true;

        GetComponent<Player>().FireDeath();
    }

    /// <summary>
    /// Any damage is treated as fatal.
    /// </summary>
    void OnDamage()
    {
        if (mIsDead)
        {
            return;
        }

        mIsDead = true;

        // Death for now
        GetComponent<Player>().FireDeath();
    }
}
