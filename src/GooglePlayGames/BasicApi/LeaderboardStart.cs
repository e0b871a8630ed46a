namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the beginning of the leaderboard.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// TopScores starts the list at first place, and PlayerCentered starts it around the
        /// player.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2,
    }
}
