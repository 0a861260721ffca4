using System;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// One entry parsed from a log file.
    /// </summary>
    public interface ILogMessage
    {
        /// <summary>
        /// The agent that read the entry.
        /// </summary>
        Guid AgentKey { get; }

        ILogSource Source { get; }

        DateTime TimestampUtc { get; set; }

        string Severity { get; set; }

        string Message { get; set; }

        /// <summary>
        /// The entry's text as read; dropped before it is sent.
        /// </summary>
        string Raw { get; set; }

        /// <summary>
        /// Moves the entry's timestamps by <paramref name="offset"/>.
        /// </summary>
        void AddTimestampOffset(TimeSpan offset);
    }
}
