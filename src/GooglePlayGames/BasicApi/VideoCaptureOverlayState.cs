namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the state of the video capture overlay.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// -1 is used when the overlay state is not known. Valid states start at 1.
        /// </summary>
        Unknown = -1,   // Unknown mode
        Shown = 1,      // Overlay is shown
        Started = 2,    // Capture is started
        Stopped = 3,    // Capture is stopped
        Dismissed = 4   // Overlay is dismissed
    }
}
