namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The type of a job the monitored server's backgrounder runs; stored as a number (<see cref="Unknown"/> as null).
    /// Member names are the server's job type names, which its backgrounder logs write (e.g. the parent type
    /// <c>:ExtractRefresh</c> at the end of a job's info) and which status lines are parsed by; <see cref="SeldavexValueAttribute"/>
    /// gives the same name for parsing the job type string of a log line.
    /// </summary>
    public enum TableauBackgroundJobType
    {
        /// <summary>The line names no job type.</summary>
        [SeldavexValue("")]
        None = 0,
        [SeldavexValue("Unknown")]
        Unknown = 1,
        [SeldavexValue("ExtractRefresh")]
        ExtractRefresh = 2,
        [SeldavexValue("SubscriptionExtractRefresh")]
        SubscriptionExtractRefresh = 3,
    }
}
