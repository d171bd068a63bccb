using UnityEngine;

/// <summary>
/// Responsible for the control of the Player. Doesn't deal with
/// the movement of the player, that is left to physics.
/// 
/// Deals with mapping input to player actions.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    Player mPlayer;

    void Awake()
    {
        mPlayer = GetComponent<Player>();
    }

    void Start()
    {
        Hud lHud = FindObjectOfType<Hud>();
        // Requires a Hud to exist when Start runs, otherwise this line throws.
        lHud.HandleInGameTap += OnTap;
    }

    void OnTap()
    {
        mPlayer.FireStomp();
    }
}
