/// <summary>
/// Selects which time window a leaderboard covers: today, this week or all time.
/// </summary>
public enum LeaderboardTimeScope
{
	Today,
	Week,
	AllTime,
}
