namespace Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring
{
    /// <summary>
    /// The job status a backgrounder status line reports (its <c>jobStatus</c> value).
    /// </summary>
    public enum TableauBackgroundJobLoggingStatus
    {
        [SeldavexValue("")]
        None = 0,

        [SeldavexValue("Pending")]
        Pending,

        [SeldavexValue("InProgress")]
        InProgress,

        [SeldavexValue("Success")]
        Success,

        [SeldavexValue("Failed")]
        Failed,

        [SeldavexValue("Cancelled")]
        Cancelled,
    }
}
