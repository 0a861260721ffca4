namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    /// <summary>
    /// A VizQL log entry that names the data-source protocol it ran on (only the members the data layer reads).
    /// </summary>
    public class QueryCompletedEntry
    {
        public uint? ProcessId { get; set; }

        public string ProtocolId { get; set; }
    }
}
