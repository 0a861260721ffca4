namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of a background job of the monitored server; stored as an int (012 "tableaubackgroundjob"."Type",
    /// whose upsert SQL keeps the stored type while the new one is 0, Unknown).
    /// </summary>
    public enum TableauBackgroundJobType
    {
        /// <summary>No job type (for example, a log message without job context); never stored.</summary>
        None = -1,
        Unknown = 0,
        [SeldavexValue("refresh_extracts")]
        ExtractRefresh = 1,
        [SeldavexValue("increment_extracts")]
        SubscriptionExtractRefresh = 2,
    }
}
