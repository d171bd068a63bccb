/*
 * Gives HUD pieces a shared set of events. A caller invokes a Fire method and each subscribed
 * handler runs; firing with no subscribers does nothing. RequestIsTutorialActive works as a query
 * rather than a notice: the flag is passed by ref so that handlers can write the answer into the
 * caller's own variable.
 */
using UnityEngine;

public class Hud : MonoBehaviour
{
    public delegate void OnAction();
    public event OnAction HandleShowReplay;
    public event OnAction HandleShowResults;
    public event OnAction HandleShowTutorial;
    public event OnAction HandleShowTutorialReplay;
    public event OnAction HandleInGameTap;
    public delegate void OnAction<T>(T inT);
    public event OnAction<bool> HandleShowInGame;
    public delegate void OnRequest<T>(ref T inT);
    public event OnRequest<bool> HandleIsTutorialActiveRequest;

    public void FireShowInGame(bool inIsTutorial)
    {
        if (HandleShowInGame != null)
        {
            HandleShowInGame(inIsTutorial);
        }
    }

    public void FireShowReplay()
    {
        if (HandleShowReplay != null)
        {
            HandleShowReplay();
        }
    }

    public void FireShowResults()
    {
        if (HandleShowResults != null)
        {
            HandleShowResults();
        }
    }

    public void FireShowTutorial()
    {
        if (HandleShowTutorial != null)
        {
            HandleShowTutorial();
        }
    }

    public void FireShowTutorialReplay()
    {
        if (HandleShowTutorialReplay != null)
        {
            HandleShowTutorialReplay();
        }
    }

    public void FireInGameTap()
    {
        if (HandleInGameTap != null)
        {
            HandleInGameTap();
        }
    }

    /// <summary>
    /// With no handlers, the caller's variable keeps its starting value, so that value acts as the
    /// default. With several handlers, each sees what the previous one wrote, and the last write
    /// wins.
    /// </summary>
    public void RequestIsTutorialActive(ref bool inIsActive)
    {
        if (HandleIsTutorialActiveRequest != null)
        {
            HandleIsTutorialActiveRequest(ref inIsActive);
        }
    }
}
