// Auto-generated, do not modify.
namespace Com.Google.Android.Gms.Common.Api {

    /// <summary>
    /// A result type that reports its outcome through getStatus.
    /// </summary>
    public interface Result {

        /// <summary>
        /// Returns the status of the result.
        /// </summary>
        Status getStatus();
    }
}// namespace Com.Google.Android.Gms.Common.Api
