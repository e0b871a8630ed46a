// Auto-generated, do not modify.


namespace Com.Google.Android.Gms.Games.Stats {
    /// <summary>
    /// Do not instantiate your own object.
    /// See also:
    /// https://developers.google.com/android/reference/com/google/android/gms/games/stats/Stats
    /// </summary>

    public interface Stats  {

        /// <summary>
        /// The bool is passed through unchanged to the Play Games call and is not checked here.
        /// </summary>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);

    }

    /// <summary>
    /// The result from loadPlayerStats. Read its status before calling getPlayerStats.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {

        PlayerStats getPlayerStats();

    }
}
