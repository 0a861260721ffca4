/*
 * Describes the httpd access-log line layout used from the Azure AD support version on. It has the
 * same fields as the older layout, then error source, status code, error code and service name,
 * plus five optional trailing fields, and the base parser does the matching.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    class Httpd20201LogEntryParser : RegexHttpdLogEntryParser
    {
        internal const string TIMESTAMP_FORMAT = "yyyy-MM-ddTHH:mm:ss.fff";
        /// <summary>
        /// Each optional group carries its own leading space, so lines that stop right after
        /// serviceName still match.
        /// </summary>
        internal static readonly Regex PATTERN = new Regex(@"^(?<hostname>\S+) (?<ip>[\:\da-f.]+) (?<log>\S+) (?<timestamp>([\w:-]+T\S+ .+?)) (?<port>[\d]+) \""(?<method>\S+) (?<address>\S+) (?<protocol>\S+)\"" \""(?<forwardedIp>.+?)\"" (?<responseCode>\d{3}) (?<responseLength>.+?) \""(?<requestLength>.+?)\"" (?<duration>\d+) (?<id>\S+) (?<errorSource>\S+) (?<statusCode>\S+) (?<errorCode>\S+) (?<serviceName>\S+)( \""(?<tableauTraceId>\S+)\"")?( \""(?<refererStub>\S*)\"")?( (?<localIp>[\:\da-f.]+))?( (?<remoteLogName>\S+))?( (?<originalRequestStatus>\d{3}))?\r?$", RegexOptions.Compiled);

        public Httpd20201LogEntryParser(Guid agentKey, ILogger log) : base(agentKey, PATTERN, TIMESTAMP_FORMAT, log)
        {
        }
    }
}
