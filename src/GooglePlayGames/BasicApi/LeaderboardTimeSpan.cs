namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the time span of a leaderboard.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// The numbers start at 1, so 0 is not a valid time span.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }
}
