// Stand-in for the leaderboard plug-in: no leaderboard service here. It keeps the best score
// reported for each leaderboard id while the program runs, and opening a board prints it.
using System.Collections.Generic;
using UnityEngine;

public class NoGameCenter : MonoBehaviour
{
    public static NoGameCenter sInstance;

    private static Dictionary<string, int> sBest = new Dictionary<string, int>();

    private void Awake()
    {
        sInstance = this;
    }

    public void ReportScore(int inScore, string inId)
    {
        if (!sBest.ContainsKey(inId) || inScore > sBest[inId])
        {
            sBest[inId] = inScore;
        }
    }

    public void OpenLeaderboard(string inId, LeaderboardTimeScope inScope)
    {
        int lBest;
        string lScore = sBest.TryGetValue(inId, out lBest) ? lBest.ToString() : "none";
        EngineHost.Print("leaderboard '" + inId + "' (" + inScope + "): best " + lScore);
    }
}
