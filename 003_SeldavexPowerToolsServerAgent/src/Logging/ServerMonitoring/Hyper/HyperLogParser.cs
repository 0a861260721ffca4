using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.RegularExpressions;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper
{
    /// <summary>
    /// Parses a Hyper log entry.
    /// </summary>
    public sealed class HyperLogParser : ILogParser<HyperLogEntry>
    {
        /// <summary>
        /// Only query-end lines from interactive or backgrounder workloads count as the start of a
        /// message; all other lines are skipped.
        /// </summary>
        private const string MATCH_PATTERN = "\"workload\":\\w*\"(interactive|backgrounder)\"" +
                                             ".*" +
                                             "\"k\":\\w*\"(query-end|query-end-user-error)\"";

        private readonly IHyperLogEntryParserFactory _logEntryParserFactory;
        private readonly ITableauAgentServerInfo _serverInfo;

        public HyperLogParser(IHyperLogEntryParserFactory logEntryParserFactory, ITableauAgentServerInfo serverInfo)
        {
            _logEntryParserFactory = Guard.AgainstNull(logEntryParserFactory, nameof(logEntryParserFactory));
            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
        }

        /// <summary>
        /// Parses the message into a list
        /// of <see cref="HyperLogEntry"/>.
        /// </summary>
        /// <param name="lines">The message to parse.</param>
        /// <param name="logSource">The log source where the message was generated. Used to pin point an issue, for logging error messages.</param>
        /// <returns>A list of <see cref="HyperLogEntry"/> based on the lines.</returns>
        [Trace]
        public ImmutableArray<HyperLogEntry> ParseMessage(IList<string> lines, ILogSource logSource)
        {
            // Only the first line is parsed, because each message is a single JSON line, and an
            // empty list throws.
            Guard.AgainstNull(lines, nameof(lines));

            var hyperLogEntry = _logEntryParserFactory
                .GetParser(_serverInfo.Version)
                .Parse(lines[0], logSource);

            // Entries with no request id, or with the empty agent key left by an unreadable
            // timestamp, are dropped, so the result holds zero or one item.
            if (!hyperLogEntry.RequestId.IsNullOrTableauEmpty() && hyperLogEntry.AgentKey != System.Guid.Empty)
            {
                return ImmutableArray<HyperLogEntry>.Empty.Add(hyperLogEntry);
            }

            return ImmutableArray.Create<HyperLogEntry>();
        }

        /// <summary>
        /// Checks if the line is the start of
        /// a Hyper message.
        /// </summary>
        /// <param name="line">The line to check.</param>
        /// <returns>True if this the start of a Hyper message; otherwise false.</returns>
        public bool IsStartOfMessage(string line)
        {
            // No timeout is set on this match, and a new regex is interpreted on each call.
            return Regex.IsMatch(line, MATCH_PATTERN);
        }

        public DateTime? TryParseTimestampUtc(string line, ILogSource logSource)
        {
            // Parses the whole line just to reach the timestamp; a default or minimum value is
            // reported as null.
            var timestampUtc = _logEntryParserFactory.GetParser(_serverInfo.Version).Parse(line, logSource)?.TimestampUtc;

            if (timestampUtc == default(DateTime) || timestampUtc == DateTime.MinValue)
            {
                return null;
            }

            return timestampUtc;
        }
    }
}
