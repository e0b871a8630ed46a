namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Collections in which a score can be placed.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Public covers all players, and Social covers only the player's circles.
        /// </summary>
        Public = 1,
        Social = 2
    }
}
