using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    /// <summary>
    /// An entry of a VizQL (JSON lines) log. Batches carry entries of every kind, so each is sent with its kind.
    /// </summary>
    [JsonPolymorphic]
    [JsonDerivedType(typeof(LockSessionEntry), nameof(LockSessionEntry))]
    [JsonDerivedType(typeof(QueryBeginEntry), nameof(QueryBeginEntry))]
    [JsonDerivedType(typeof(QueryCompletedEntry), nameof(QueryCompletedEntry))]
    [JsonDerivedType(typeof(ProtocolConstructedEntry), nameof(ProtocolConstructedEntry))]
    [JsonDerivedType(typeof(DataSourceConnectionEntry), nameof(DataSourceConnectionEntry))]
    [JsonDerivedType(typeof(DataServerSessionCreatedEntry), nameof(DataServerSessionCreatedEntry))]
    [JsonDerivedType(typeof(BeginUpdateSheetEntry), nameof(BeginUpdateSheetEntry))]
    [JsonDerivedType(typeof(BeginVqlServerHelpersEntry), nameof(BeginVqlServerHelpersEntry))]
    [JsonDerivedType(typeof(ViewPreCommandEntry), nameof(ViewPreCommandEntry))]
    public abstract class BaseVizQLEntry : LogMessage
    {
        protected BaseVizQLEntry()
        {
        }

        protected BaseVizQLEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        /// <summary>
        /// The kind of server process that wrote the log.
        /// </summary>
        public TableauProcessType ParentProcessType { get; set; }

        public uint? ProcessId { get; set; }

        public uint? ThreadId { get; set; }

        public string TableauRequestId { get; set; }

        /// <summary>
        /// The same request id, under the name the simulation reads.
        /// </summary>
        public string SeldavexRequestId => TableauRequestId;

        public string TableauVizQLSessionId { get; set; }

        public string SiteName { get; set; }

        public string Username { get; set; }

        public SessionContext Context { get; set; }

        /// <summary>
        /// The log line's key ("k"), which tells what kind of entry it is.
        /// </summary>
        public string MessageKey { get; set; }
    }

    public class BaseVizQLEntryBatch : LogMessageBatch<BaseVizQLEntry>
    {
        public BaseVizQLEntryBatch()
        {
        }

        public BaseVizQLEntryBatch(Guid agentKey, IEnumerable<BaseVizQLEntry> messages) : base(agentKey, messages)
        {
        }
    }
}
