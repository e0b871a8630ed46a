// Auto-generated, do not modify.

namespace Com.Google.Android.Gms.Common.Api {

    /// <summary>
    /// A callback which can be passed to PendingResult#setResultCallback to be notified when a
    /// PendingResult is completed.
    /// 
    /// See also:
    /// com.google.android.gms.common.api.ResultCallback
    /// </summary>
    public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result {

        /// <summary>
        /// Called when a PendingResult is completed with its result.
        /// 
        /// Params:
        /// result – The result of the PendingResult when it completed.
        /// </summary>
        void onResult(R arg_Result_1);
    }
}// namespace Com.Google.Android.Gms.Common.Api
