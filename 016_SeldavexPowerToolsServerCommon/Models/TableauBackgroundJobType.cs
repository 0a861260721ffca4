namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of a background job of the monitored server; stored as an int (012 "tableaubackgroundjob"."Type",
    /// whose upsert SQL keeps the stored type while the new one is 0, Unknown). Every member has a job type string, so log
    /// strings parse by <see cref="SeldavexValueAttribute"/> (an empty string is <see cref="None"/>).
    /// </summary>
    public enum TableauBackgroundJobType
    {
        /// <summary>No job type (for example, a log message without job context); never stored.</summary>
        [SeldavexValue("")]
        None = -1,
        [SeldavexValue("unknown")]
        Unknown = 0,
        [SeldavexValue("refresh_extracts")]
        ExtractRefresh = 1,
        [SeldavexValue("increment_extracts")]
        SubscriptionExtractRefresh = 2,
    }
}
