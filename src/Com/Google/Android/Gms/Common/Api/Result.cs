namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Interface Result
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Every result type reports its outcome as a Status through getStatus.
        /// </summary>
        Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}
