/*
 * Acts as the event hub for a match. Other components on the same object, such as GameLevel,
 * GameReload and GameScore, subscribe in their Awake through GetComponent<Game>, and callers raise
 * an event through the matching Fire method. Awake stores the instance in sInstance for code that
 * holds no component reference. Score passes through in two steps: GameScore handles AddPoints and
 * answers with ScoreChanged, and on GameOver it answers with GameOverScore. Each Fire method
 * checks for subscribers first, because invoking an event that has none attached throws a
 * NullReferenceException.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game sInstance;
    public static string sPlayer = "Ninja";
    public delegate void OnAction();
    public event OnAction HandleDecrementLevel;
    public event OnAction HandleLevelFinished;
    public event OnAction HandleLevelIncrementOff;
    public event OnAction HandleGameStart;
    public event OnAction HandleReload;
    /// <summary>
    /// This shares the name OnAction but has a different number of type parameters, so OnAction,
    /// OnAction&lt;T&gt; and OnAction&lt;T, U&gt; take zero, one and two arguments.
    /// </summary>
    public delegate void OnAction<T>(T inT);
    public event OnAction<bool> HandleGameOver;
    public event OnAction<bool> HandleIsTutorial;
    public event OnAction<int> HandleAddPoints;
    public event OnAction<int> HandleScoreChanged;
    public delegate void OnAction<T, U>(T inT, U inU);
    public event OnAction<int, int> HandleGameOverScore;

    public void FireAddPoints(int inPoints)
    {
        if (HandleAddPoints != null)
        {
            HandleAddPoints(inPoints);
        }
    }

    public void FireDecrementLevel()
    {
        if (HandleDecrementLevel != null)
        {
            HandleDecrementLevel();
        }
    }

    public void FireGameOver(bool inIsPlayerDead)
    {
        if (HandleGameOver != null)
        {
            HandleGameOver(inIsPlayerDead);
        }
    }

    public void FireGameOverScore(int inScore, int inHighScore)
    {
        if (HandleGameOverScore != null)
        {
            HandleGameOverScore(inScore, inHighScore);
        }
    }

    public void FireGameStart()
    {
        if (HandleGameStart != null)
        {
            HandleGameStart();
        }
    }

    public void FireIsTutorial(bool inIsTutorial)
    {
        if (HandleIsTutorial != null)
        {
            HandleIsTutorial(inIsTutorial);
        }
    }

    public void FireLevelFinished()
    {
        if (HandleLevelFinished != null)
        {
            HandleLevelFinished();
        }
    }

    public void FireLevelIncrementOff()
    {
        if (HandleLevelIncrementOff != null)
        {
            HandleLevelIncrementOff();
        }
    }

    public void FireReload()
    {
        if (HandleReload != null)
        {
            HandleReload();
        }
    }

    public void FireScoreChanged(int inScore)
    {
        if (HandleScoreChanged != null)
        {
            HandleScoreChanged(inScore);
        }
    }

    private void Awake()
    {
        // With several Game components, the one that wakes last is kept here; GameLevel
        // unsubscribes through this field, so it relies on this Awake having run.
        sInstance = this;
    }
}
