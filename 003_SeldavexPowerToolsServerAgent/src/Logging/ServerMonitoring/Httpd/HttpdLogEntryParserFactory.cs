/*
 * Chooses the httpd line layout by server version; both parsers are built once here, and the same
 * instances are returned on every call.
 */
using System;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd
{
    public class HttpdLogEntryParserFactory : IHttpdLogEntryParserFactory
    {
		private readonly HttpdLogEntryParser _tsmEntryParser;
		private readonly Httpd20201LogEntryParser _tsm20201EntryParser;

		public HttpdLogEntryParserFactory(Guid agentKey, ILogger log)
        {
	        _tsmEntryParser = new HttpdLogEntryParser(agentKey, log);
	        _tsm20201EntryParser = new Httpd20201LogEntryParser(agentKey, log);
        }

        public IHttpdLogEntryParser GetParser(TableauProductVersion version)
        {
            // The test is inclusive, so a version exactly equal to AzureADSupport already gets the
            // 2020.1 layout.
            if (version >= TableauServerVersions.AzureADSupport)
            {
                return _tsm20201EntryParser;
            }

            return _tsmEntryParser;
        }
    }
}
