/*
 * Turns one Hyper JSON log line into a HyperLogEntry by walking its tokens and reading three
 * properties: ctx for session, request and process ids, ts for the timestamp, and v for query
 * figures. A line whose ts can't be read yields an entry with an empty agent key, which
 * HyperLogParser.ParseMessage drops. Server info supplies the time zone and the version that
 * decides where peak memory sits.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Hyper
{
    internal class HyperLogEntryParser : IHyperLogEntryParser
    {
        /// <summary>
        /// Four characters long, which is exactly what the Substring in CleanHyperQueryEntry cuts
        /// off.
        /// </summary>
        const string ClosingQuote = "\u00EF\u00BF\u00BD}";
        const string DoubleQuote = "\"}";

        readonly Guid _agentKey;
        readonly ITableauAgentServerInfo _serverInfo;

        public HyperLogEntryParser(Guid agentKey, ITableauAgentServerInfo serverInfo)
        {
            _agentKey = agentKey;
            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
        }

        static string CleanHyperQueryEntry(string hyperRequest)
        {
            if (hyperRequest.EndsWith(ClosingQuote, StringComparison.Ordinal))
            {
                // For example, a 20-character line ending in ClosingQuote keeps its first 16
                // characters and gains the two of DoubleQuote, giving 18 characters that end in a
                // quote and a closing brace.
                hyperRequest = hyperRequest.Substring(0, (hyperRequest.Length - 4)) + DoubleQuote;
            }

            return hyperRequest;
        }

        public HyperLogEntry Parse(string hyperRequest, ILogSource logSource)
        {
            var entry = new HyperLogEntry(_agentKey, logSource);
            using (var reader = new StringReader(CleanHyperQueryEntry(hyperRequest)))
            using (var j = new JsonTextReader(reader))
            {
                while (j.Read())
                {
                    // Properties are handled in whatever order they appear, so a later ts that
                    // fails still discards what ctx already set.
                    if (j.IsPropertyName("ctx"))
                    {
	                    j.ReadToContentToken();
	                    var ctx = JToken.ReadFrom(j);
	                    entry.VizQLSessionId = ctx.Value<string>("sess") ?? string.Empty;
	                    entry.RequestId = ctx.Value<string>("req") ?? string.Empty;
	                    entry.Process = ctx.Value<string>("process") ?? string.Empty;
                    }
                    else if (j.IsPropertyName("ts"))
                    {
                        DateTime? localTime = j.ReadAsDateTime();

                        if (localTime == null)
                        {
                            // Returning here stops the walk; a line with no ts at all leaves
                            // TimestampUtc as the entry's constructor set it.
                            return new HyperLogEntry(Guid.Empty, logSource);
                        }

                        // The value is read as server-local time and converted with the server's
                        // time zone, and the end time equals the start.
                        entry.TimestampUtc = TimeZoneInfo.ConvertTimeToUtc(localTime.Value, _serverInfo.TimeZone);
                        entry.EndTimestampUtc = entry.TimestampUtc;
                    }
                    else if (j.IsPropertyName("v"))
                    {
                        j.ReadToContentToken();
                        var val = JToken.ReadFrom(j);
                        entry.Spooling = val.Value<bool>("spooling");
                        entry.Rows = val.Value<int>("rows");
                      	entry.Columns = val.Value<int>("cols");
                        entry.QueryHash = val.Value<string>("query-hash");
                        entry.Elapsed = TimeSpan.FromSeconds(val.Value<double>("elapsed"));
						

                        // The comparison is strictly greater, so at exactly HyperLogChanged the
                        // flat layout is read. Either way the megabyte figure is multiplied by
                        // 1024, so 2.5 gives 2560.
                        if (_serverInfo.Version > TableauServerVersions.HyperLogChanged)
                        {
                            var execution = val.Value<JToken>("execution");

                            // There is a race condition on close where the log execution can be empty, ignore
                            if (execution != null)
                            {
                                entry.PeakMemory = execution.Value<decimal>("peak-transaction-memory-mb") * 1024;
                            }
                        }
                        else
                        {
                            entry.PeakMemory = val.Value<decimal>("peak-transaction-memory-mb") * 1024;
                        }
                    }
                }
            }

            return entry;
        }
    }
}
