namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;
    using UnityEngine;

    /// <summary>
    /// This interface defines all functions that the
    /// <see cref="GooglePlayGames.Native.NativeClient"/> exposes for the PlayGamesPlatform
    /// To use.  These implementations are wrappers around platform specific calls.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// This call is used for configuring the client.  The implementation
        /// should attempt to initialize a <see cref="GooglePlayGames.Native.PInvoke.PlatformConfiguration"/>
        /// </summary>
        /// <param name="clientConfig">The Google Play Games Configuration passed
        /// in by the game itself</param>
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        /// <summary>
        /// This call is used to instantiate a TokenClient.
        /// </summary>
        /// <param name="reset">If set to <c>true</c> reset.</param>
        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Returns the data related to the users play in their lifetime of playing
        /// gmaes on the device. Parameters passed in are optional.
        /// /// </summary>
        /// <param name="callback">
        /// Callbacks with success/failure and returns the PlayerStats.
        /// </param>
        /// <param name="apiClientPtr">
        /// Api client in which to use when loading PlayerStats.
        /// </param>
        void GetPlayerStats(
            IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);
    }

    /// <summary>
    /// Reports the progress of the item with the given id.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
