using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// Turns the lines of a log file into entries.
    /// </summary>
    public interface ILogParser<TLogMessage> where TLogMessage : ILogMessage
    {
        /// <summary>
        /// Whether the line begins a new entry (rather than continuing the one before).
        /// </summary>
        bool IsStartOfMessage(string line);

        /// <summary>
        /// The entries the lines of one message make; none when they make no entry worth sending.
        /// </summary>
        ImmutableArray<TLogMessage> ParseMessage(IList<string> lines, ILogSource logSource);

        /// <summary>
        /// The time of the entry that begins with the line, or null when it has none.
        /// </summary>
        DateTime? TryParseTimestampUtc(string line, ILogSource logSource);
    }
}
