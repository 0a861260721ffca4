/*
 * Mutable holder for the fields shared by VizQL log entries. Only the raw line and the process
 * type are set by the constructor; every other value is assigned afterwards and stays null or
 * default until then.
 */
using System;
using Newtonsoft.Json.Linq;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    public class CommonMessageValues
    {
        public CommonMessageValues(string raw,
            TableauProcessType processType)
        {
            Raw = raw;
            ProcessType = processType;
        }

        public string TableauRequestId { get; set; }

        public string VizQLSessionId { get; set; }

        public uint? ProcessId { get; set; }

        public uint? ThreadId { get; set; }

        public string SiteName { get; set; }

        public string Username { get; set; }

        public string UserDomain { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset timestamp reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime TimestampUtc { get; set; }

        public string Severity { get; set; }

        public string Key { get; set; }

        public JToken Value { get; set; }

        public SessionContext Context { get; set; }

        public JToken Attributes { get; set; }
        
        public readonly TableauProcessType ProcessType;

        public string Raw { get; }
    }
}
