namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
    /// <summary>
    /// Where the log file tracker keeps its file histories (setting <c>agent:background:logTracking:serializer</c>).
    /// </summary>
    public enum FileHistorySerializerType
    {
        /// <summary>In memory only; lost when the agent stops.</summary>
        Memory,

        /// <summary>A JSON data file plus a journal of changes.</summary>
        JournaledJson,
    }
}
