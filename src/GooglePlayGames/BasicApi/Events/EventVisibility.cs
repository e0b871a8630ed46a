namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The visibility of the event
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The numbers start at 1, so 0 is not a valid visibility.
        /// </summary>
        Hidden = 1,
        Revealed = 2
    }
}
