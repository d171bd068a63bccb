/*
 * Plays the player's effects: a level dust effect at the player's position on each ground hit, and
 * the death particle system on death.
 */
using UnityEngine;

/// <summary>
/// Manages the Player's particle systems.
/// </summary>
public class PlayerParticles : MonoBehaviour
{
    ParticleSystem mDeathParticles;

	// Use this for initialization
	void Start()
    {
        // Works because PlayerVis.Awake has already moved the Fx child onto this object, and Awake
        // runs before Start.
        mDeathParticles = transform.FindChild("Fx/DeathParticles").GetComponent<ParticleSystem>();
        
        Player lPlayer = GetComponent<Player>();
        lPlayer.HandleDeath += OnDeath;
        lPlayer.HandleHitGround += OnHitGround;
    }

    void OnHitGround()
    {
        Level.sInstance.FirePlayFx(LevelFx.Type.kDust, transform.position);
    }

    void OnDeath()
    {
        mDeathParticles.Simulate(0.001f);
        mDeathParticles.Play();
    }
}
