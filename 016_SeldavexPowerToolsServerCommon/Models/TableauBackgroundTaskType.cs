namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of a scheduled task of the monitored server, by the type string its repository keeps in
    /// tasks.type.
    /// </summary>
    public enum TableauBackgroundTaskType
    {
        [SeldavexValue("RefreshExtractTask")]
        RefreshExtract = 1,
        [SeldavexValue("IncrementExtractTask")]
        IncrementExtract = 2,
    }
}
