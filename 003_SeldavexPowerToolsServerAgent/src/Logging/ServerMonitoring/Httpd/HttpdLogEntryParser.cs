/*
 * Defines the older httpd access-log line layout, which ends at the request id;
 * HttpdLogEntryParserFactory picks it for versions below the Azure AD support version.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    /// <summary>   
    /// A tsm log entry parser.
    /// </summary>
    internal class HttpdLogEntryParser : RegexHttpdLogEntryParser
    {
        internal const string TIMESTAMP_FORMAT = "yyyy-MM-ddTHH:mm:ss.fff";
        /// <summary>
        /// Anchored at both ends with only an optional carriage return after the id, so any extra
        /// trailing field makes a line fail this pattern.
        /// </summary>
        internal static readonly Regex PATTERN = new Regex(@"^(?<hostname>\S+) (?<ip>[\:\da-f.]+) (?<log>\S+) (?<timestamp>([\w:-]+T\S+ .+?)) (?<port>[\d]+) \""(?<method>\S+) (?<address>\S+) (?<protocol>\S+)\"" \""(?<forwardedIp>.+?)\"" (?<responseCode>\d{3}) (?<responseLength>.+?) \""(?<requestLength>.+?)\"" (?<duration>\d+) (?<id>\S+)\r?$", RegexOptions.Compiled);

        public HttpdLogEntryParser(Guid agentKey, ILogger log) : base(agentKey, PATTERN, TIMESTAMP_FORMAT, log)
        {
        }
    }
}
