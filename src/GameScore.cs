/*
 * Totals a run's points and turns them into stored stats at game over. Each AddPoints event adds
 * to mScore and rebroadcasts the total as ScoreChanged. GameOver adds the run score to StarCount,
 * raises HighScore when it is beaten, and reports the high score to a platform-chosen leaderboard
 * when NoGameCenter exists. It then fires GameOverScore.
 */
using UnityEngine;

public class GameScore : MonoBehaviour
{
    private Game mGame;
    private int mScore;

    private void Awake()
    {
        mGame = GetComponent<Game>();
        mGame.HandleAddPoints += OnAddPoints;
        mGame.HandleGameOver += OnGameOver;
    }

    private void OnAddPoints(int inPoints)
    {
        mScore += inPoints;
        mGame.FireScoreChanged(mScore);
    }

    private void OnGameOver(bool inIsPlayerDead)
    {
        NoStatInt starCount = NoStats.Instance().GetIntStat("StarCount");
        starCount.SetStat(starCount.value + mScore, false);
        NoStatInt highScore = NoStats.Instance().GetIntStat("HighScore");

        // A tie leaves the stored high score as it is.
        if (mScore > highScore.value)
        {
            highScore.SetStat(mScore, false);
        }

        string leaderboard = string.Empty;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            leaderboard = "rerun.highscore";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
        }
        if (NoGameCenter.sInstance != null)
        {
            NoGameCenter.sInstance.ReportScore(highScore.value, leaderboard);
        }

        mGame.FireGameOverScore(mScore, highScore.value);
    }
}
