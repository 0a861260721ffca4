/*
 * Turns performance monitor log lines into PerformanceLogMessage values that begin with a
 * round-trip timestamp. A line counts as a message start by its length alone. ParseMessage reads
 * the timestamp prefix of the first line and keeps the rest of that line as the message text.
 * TryParseTimestampUtc reuses ParseMessage on a single line.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Agent.Background.Logging.ServerMonitoring.Performance
{
    /// <summary>
    /// Parses performance monitor log lines into performance log messages
    /// </summary>
    public class PerformanceMonitorLogParser : ILogParser<PerformanceLogMessage>
    {
        private readonly Guid _agentKey;
        private readonly ILogger _logger;
        /// <summary>
        /// Computed once per instance from the current time. For a UTC value the "O" format has a
        /// fixed width: 2016-10-28T21:43:56.0002584Z, for example, is 28 characters.
        /// </summary>
        private readonly int TIMESTAMP_LENGTH = Clock.Default.UtcNow.ToString("O", PTCulture.Default).Length;

        public PerformanceMonitorLogParser(Guid agentKey, ILogger logger)
        {
            _agentKey = agentKey;
            _logger = logger.AgainstNull(nameof(logger));
        }

        public bool IsStartOfMessage(string line)
        {
            if (line == null) throw new ArgumentNullException(nameof(line));
            
            // Simple heuristic:
            // first bit should be a pattern: 2016-10-28T21:43:56.0002584Z where
            // the end is padded by 6 random characters, no reason to try to parse
            return line.Length >= TIMESTAMP_LENGTH;
        }

        public DateTime? TryParseTimestampUtc(string line, ILogSource logSource)
        {
            // Guards the Substring call in ParseMessage, which throws for a line shorter than the
            // prefix. An unparsable prefix yields an empty array, which FirstOrDefault turns into
            // null here.
            if (line.Length < TIMESTAMP_LENGTH) return null;
            return ParseMessage(new[] { line }, logSource).FirstOrDefault()?.TimestampUtc;
        }

        [Trace]
        public ImmutableArray<PerformanceLogMessage> ParseMessage(IList<string> lines, ILogSource logSource)
        {
            if (lines.IsNullOrEmpty()) throw new ArgumentNullOrEmptyException(nameof(lines));

            var logMessage = new PerformanceLogMessage(_agentKey, logSource) { Severity = "Informational" };
            // lines[0] must be at least TIMESTAMP_LENGTH long or Substring throws. AssumeUniversal
            // with AdjustToUniversal makes the parsed value a UTC DateTime. Every message gets the
            // fixed severity "Informational".
            if (!DateTime.TryParseExact(lines[0].Substring(0, TIMESTAMP_LENGTH), "O", PTCulture.Default, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out var timestampUtc))
            {
                // this message could not be parsed?
                return ImmutableArray<PerformanceLogMessage>.Empty;
            }
            logMessage.TimestampUtc = timestampUtc;
            // Only the first line supplies Message; any later lines survive only in Raw, joined
            // with Environment.NewLine.
            logMessage.Message = lines[0].Substring(TIMESTAMP_LENGTH).Trim();
            logMessage.Raw = string.Join(Environment.NewLine, lines);

            return ImmutableArray.Create(logMessage);
        }
    }
}
