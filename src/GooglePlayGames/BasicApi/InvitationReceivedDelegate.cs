namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// A delegate of this type is used by <see cref="IPlayGamesClient"/> to notify the user of any
    /// invitations received during automatching.
    /// </summary>
    /// <param name="invitation">The invitation to the real-time multiplayer match.</param>
    /// <param name="shouldAutoAccept">Whether the client should attempt to auto-accept the invitation
    /// without prompting the user.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
