using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Caching;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Interfaces;
using NewRelic.Api.Agent;
using TableauRequest = Seldavex.PowerTools.Server.Common.LogMonitoring.ApplicationServer.UserRequestEntry;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.ApplicationServer
{
    /// <summary>
    /// Parses application server log lines into user request entries, at most one entry per
    /// message.
    /// </summary>
    public class VizportalLogParser : ILogParser<TableauRequest>
    {
        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly Guid _agentKey;
        private readonly ILogger _logger;

        /// <summary>
        /// Matches only the timestamp and the text up to the opening parenthesis, so continuation
        /// lines of a multi-line message do not count as a new message.
        /// </summary>
        private readonly Regex startMessageRegex =
            new Regex("^(\\d{4}-\\d{1,2}-\\d{1,2} \\d{2}:\\d{2}:\\d{2}.\\d{3} \\S+) \\(", RegexOptions.Compiled);

        /// <summary>
        /// The context in parentheses is domain, username, an unnamed field, request id and an
        /// optional trailing field. Singleline lets the message group run across the lines that are
        /// joined together in ParseMessage.
        /// </summary>
        private readonly Regex messageRegex =
            new Regex("^(?<timestamp>\\d{4}-\\d{1,2}-\\d{1,2} \\d{2}:\\d{2}:\\d{2}.\\d{3} \\S+) \\((?<domain>[\\w\\-]*),(?<username>[@\\w\\-\\.]*),([\\w\\-]*),(?<requestId>[^,]*)\\,?([\\S]+)?\\) [\\w\\- ]*: (?<severity>\\w+) (?<message>.+)",
                RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Static, so every parser instance shares it. A username seen with a domain is remembered
        /// for one hour and fills in the domain on later lines that have none.
        /// </summary>
        private static readonly IExpiringMemoryCache<string, string> _domainsByUsername =
            new ExpiringMemoryCache<string, string>(TimeSpan.FromHours(1));

        public VizportalLogParser(ITableauAgentServerInfo serverInfo, Guid agentKey, ILogger logger)
        {
            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _agentKey = agentKey;
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }
        
        /// <summary>
        /// Checks if the specified log line is the first line of a multi-line log message.
        /// </summary>
        /// <param name="line">The log line to check.</param>
        /// <returns>True if the log line is the start of a message, false otherwise.</returns>
        public bool IsStartOfMessage(string line)
        {            
            return startMessageRegex.IsMatch(line);
        }
        
        /// <summary>
        /// Attempts to parse the timestamp from a log line.
        /// </summary>
        /// <param name="line">The log line to parse.</param>
        /// <param name="logSource"><see cref="ILogSource"/> containing information about the source of the log line.</param>
        /// <returns>A nullable <see cref="DateTime"/> containing the parsed timestamp, or null if the line did not contain a timestamp.</returns>
        public DateTime? TryParseTimestampUtc(string line, ILogSource logSource)
        {
            Match match = messageRegex.Match(line);

            if (!match.Success)
            {
                return null;
            }

            // The timestamp group ends with a non-space token, which DateTimeOffset.Parse takes as
            // the offset before converting to UTC.
            return DateTimeOffset.Parse(match.Groups["timestamp"].Value, PTCulture.Default).UtcDateTime;
        }

        /// <summary>
        /// Parses a multi-line log file message.
        /// </summary>
        /// <param name="lines"><see cref="IList{String}"/> containing the log lines that make up the multi-line message.</param>
        /// <param name="logSource"><see cref="ILogSource"/> containing information about the source of the log lines.</param>
        /// <returns>An <see cref="ImmutableArray{TableauRequest}"/> containing the parsed log
        /// messages.  In this case there should only ever be at most one element in the collection.</returns>
        [Trace]
        public ImmutableArray<TableauRequest> ParseMessage(IList<string> lines, ILogSource logSource)
        {
            if (lines == null)
            {
                throw new ArgumentNullException(nameof(lines));
            }

            if (lines.Count == 0)
            {
                return ImmutableArray<TableauRequest>.Empty;
            }

            // The lines are joined back together so that messageRegex and the login search can see
            // the whole message.
            var line = string.Join(Environment.NewLine, lines);

            var match = messageRegex.Match(line);

            if (!match.Success)
            {
                return ImmutableArray<TableauRequest>.Empty;
            }

            var tableauRequestId = match.Groups["requestId"].Value;

            // Lines without a request id cannot be grouped per request in Filter, so they are
            // dropped.
            if (tableauRequestId.IsNullOrTableauEmpty())
            {
                return ImmutableArray<TableauRequest>.Empty;
            }

            // A username taken from a "user {...} was logged on" message wins over the username
            // field in the parentheses.
            var tableauUsername = ParseUsernameFromLoginMessage(line)
                                  ?? ParseUsername(match.Groups["username"].Value);

            // Entries without a user are dropped.
            if (tableauUsername == null)
            {
                return ImmutableArray<TableauRequest>.Empty;
            }

            return ImmutableArray.Create(new TableauRequest(_agentKey, logSource)
            {
                Raw = line,
                TimestampUtc = DateTimeOffset.Parse(match.Groups["timestamp"].Value, PTCulture.Default).UtcDateTime,
                Severity = match.Groups["severity"].Value,
                Username = tableauUsername?.Username,
                UserDomain = tableauUsername?.Domain,
                TableauRequestId = match.Groups["requestId"].Value,
                Message = match.Groups["message"].Value
            });
        }

        /// <summary>
        /// Reads X out of "user {X} was logged on". Returns null if either marker is missing, or if
        /// the end marker comes before the start marker.
        /// </summary>
        private TableauUsername? ParseUsernameFromLoginMessage(string message)
        {
            if (message.IsNullOrTableauEmpty())
            {
                return null;
            }

            const string searchPattern = "user {";
            var searchStartIndex = message.IndexOf(searchPattern, StringComparison.Ordinal);

            if (searchStartIndex < 0)
            {
                return null;
            }

            searchStartIndex += searchPattern.Length;

            var searchEndIndex = message.IndexOf("} was logged on", searchStartIndex, StringComparison.Ordinal);

            if (searchEndIndex < 0)
            {
                return null;
            }

            var username = message.Substring(searchStartIndex, searchEndIndex - searchStartIndex);

            return ParseUsername(username);
        }

        /// <summary>
        /// Splits a name into user and domain using the server's default domain, and updates or
        /// consults the shared domain cache.
        /// </summary>
        private TableauUsername? ParseUsername(string username)
        {
            if (username.IsNullOrTableauEmpty())
            {
                return null;
            }

            TableauUsername? tableauUsername = username.ToTableauUsername(_serverInfo.Authentication.DefaultDomain);

            if (tableauUsername == null)
            {
                return null;
            }

            if (tableauUsername.Value.HasDomain)
            {
                // Save username and domain
                _domainsByUsername.Set(tableauUsername.Value.Username, tableauUsername.Value.Domain);
            }
            else
            {
                // Check for domain
                if (_domainsByUsername.TryGet(tableauUsername.Value.Username, out string domain))
                {
                    // The cached domain replaces the missing one. If the conversion fails, the
                    // result becomes null and the entry is dropped.
                    tableauUsername = tableauUsername.Value.Username.TryToGetTableauUsername(domain);
                }
            }

            return tableauUsername;
        }
    }
}
