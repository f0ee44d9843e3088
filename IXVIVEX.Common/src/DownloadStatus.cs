namespace IXVIVEX.Common
{
    /// <summary>
    /// FileDownloadProcess File Download Process Status
    /// </summary>
    public enum DownloadStatus
    {
        /// <summary>
        /// enum;Ready
        /// </summary>
        Ready,
        /// <summary>
        /// enum;Downloading
        /// </summary>
        Downloading,
        /// <summary>
        /// enum;Completed
        /// </summary>
        Completed,
        /// <summary>
        /// enum;Canceld
        /// </summary>
        Canceld,
        /// <summary>
        /// enum;Resumed
        /// </summary>
        Resumed,
        /// <summary>
        /// enum;Error
        /// </summary>
        Error
    }
}
