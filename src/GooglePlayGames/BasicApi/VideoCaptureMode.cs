namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the video recording mode.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// -1 marks a mode that is not known. The real modes start at 0.
        /// </summary>
        Unknown = -1,
        File = 0,
        Stream = 1
    }
}
