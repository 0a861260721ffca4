using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.Hyper
{
    /// <summary>
    /// A query the data engine ran.
    /// </summary>
    public class HyperLogEntry : LogMessage
    {
        public HyperLogEntry()
        {
        }

        public HyperLogEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string VizQLSessionId { get; set; }

        public string RequestId { get; set; }

        public string Process { get; set; }

        public DateTime? EndTimestampUtc { get; set; }

        public bool Spooling { get; set; }

        public int Rows { get; set; }

        public int Columns { get; set; }

        public string QueryHash { get; set; }

        public TimeSpan Elapsed { get; set; }

        /// <summary>
        /// Peak memory of the query's transaction, in kilobytes.
        /// </summary>
        public decimal PeakMemory { get; set; }

        public override void AddTimestampOffset(TimeSpan offset)
        {
            base.AddTimestampOffset(offset);
            EndTimestampUtc = EndTimestampUtc?.Add(offset);
        }
    }

    public class HyperLogEntryBatch : LogMessageBatch<HyperLogEntry>
    {
        public HyperLogEntryBatch()
        {
        }

        public HyperLogEntryBatch(Guid agentKey, IEnumerable<HyperLogEntry> messages) : base(agentKey, messages)
        {
        }
    }
}
