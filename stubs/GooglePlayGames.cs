// Stand-in for the Google Play Games plugin: the types that src/GooglePlayGames and src/Com name, as empty types.
namespace GooglePlayGames {
    public class TokenClient {
    }
}

namespace GooglePlayGames.Native.PInvoke {
    public class PlatformConfiguration {
    }
}

namespace GooglePlayGames.BasicApi {
    public class PlayGamesClientConfiguration {
    }

    public enum CommonStatusCodes {
    }

    public class PlayerStats {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer {
    public class Invitation {
    }
}

namespace Com.Google.Android.Gms.Common.Api {
    public class Status {
    }

    public class PendingResult<R> {
    }

    public class GoogleApiClient {
    }
}

namespace Com.Google.Android.Gms.Games.Stats {
    public class PlayerStats {
    }

    public class Stats_LoadPlayerStatsResultObject {
    }
}
