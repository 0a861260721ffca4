using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd
{
    /// <summary>
    /// A request in the gateway's access log.
    /// </summary>
    public class HttpdLogEntry : LogMessage
    {
        public HttpdLogEntry()
        {
        }

        public HttpdLogEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        /// <summary>
        /// Whether the line could be read as a request with a valid time.
        /// </summary>
        public bool IsValidRequest { get; set; }

        public string IPAddress { get; set; }

        /// <summary>
        /// The client address the request was forwarded for, when it came through a proxy.
        /// </summary>
        public string XForwardedForIP { get; set; }

        public string Username { get; set; }

        public string LogName { get; set; }

        public int Port { get; set; }

        public string HttpMethod { get; set; }

        /// <summary>
        /// The requested address (path and query).
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// The requested address, as URL parsers read it.
        /// </summary>
        public string Url => Address;

        public string TransportProtocol { get; set; }

        public int ResponseCode { get; set; }

        public int ResponseContentLength { get; set; }

        public int RequestContentLength { get; set; }

        public TimeSpan ResponseTime { get; set; }

        /// <summary>
        /// The id the server gave the request.
        /// </summary>
        public string RequestId { get; set; }

        public string SeldavexRequestId => RequestId;
    }

    public class HttpdLogEntryBatch : LogMessageBatch<HttpdLogEntry>
    {
        public HttpdLogEntryBatch()
        {
        }

        public HttpdLogEntryBatch(Guid agentKey, IEnumerable<HttpdLogEntry> messages) : base(agentKey, messages)
        {
        }
    }
}
