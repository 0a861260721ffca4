namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// One log file, and what wrote it.
    /// </summary>
    public interface ILogSource
    {
        LogGenerator Generator { get; }

        string FileName { get; }

        /// <summary>
        /// The index of the server process that writes the file, when known.
        /// </summary>
        uint? TableauProcessIndex { get; }
    }
}
