/*
 * When Game fires its reload event, loads the scene named Loader in place of the current one.
 */
using UnityEngine;

public class GameReload : MonoBehaviour
{
    private void Awake()
    {
        Game game = GetComponent<Game>();
        game.HandleReload += OnReload;
    }

    private void OnReload()
    {
        Application.LoadLevel("Loader");
    }
}
