namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the video recording quality.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// -1 marks an unknown quality. Real levels run from 0 upward in increasing resolution.
        /// </summary>
        Unknown = -1, // Unknown quality
        SD = 0,       // Standard definition
        HD = 1,       // High definition
        XHD = 2,      // Extra high definition
        FullHD = 3    // Full high definition
    }
}
