/*
 * Keeps the Level and LevelLength integer stats in step with Game events. A finished level raises
 * both by one, a decrement event lowers both by one, and an increment-off event turns later
 * finishes into no-ops.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour
{
    private bool mIsLevelIncrement = true;

    private void Awake()
    {
        Game game = GetComponent<Game>();
        game.HandleLevelFinished += OnLevelFinished;
        game.HandleLevelIncrementOff += OnLevelIncrementOff;
        game.HandleDecrementLevel += OnDecrementLevel;
    }

    private void OnDecrementLevel()
    {
        NoStatInt level = NoStats.Instance().GetIntStat("Level");
        NoStatInt levelLength = NoStats.Instance().GetIntStat("LevelLength");

        // Only Level is checked, so both stats go down together and stop once Level reaches 0.
        if (level.value > 0)
        {
            level.SetStat(level.value - 1, false);
            levelLength.SetStat(levelLength.value - 1, false);
        }
    }

    private void OnLevelIncrementOff()
    {
        mIsLevelIncrement = false;
    }

    private void OnLevelFinished()
    {
        if (!mIsLevelIncrement)
        {
            return;
        }

        NoStatInt level = NoStats.Instance().GetIntStat("Level");
        level.SetStat(level.value + 1, false);

        NoStatInt levelLength = NoStats.Instance().GetIntStat("LevelLength");
        levelLength.SetStat(levelLength.value + 1, false);

        // Unsubscribing after the first counted finish means that each GameLevel raises the stats
        // at most once.
        Game.sInstance.HandleLevelFinished -= OnLevelFinished;
    }
}
