using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL
{
    public class QueryBeginEntry : BaseVizQLEntry
    {
        public QueryBeginEntry()
        {
        }

        public QueryBeginEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string QueryText { get; set; }

        public string ProtocolId { get; set; }

        public long QueryHash { get; set; }
    }

    public class QueryCompletedEntry : BaseVizQLEntry
    {
        public QueryCompletedEntry()
        {
        }

        public QueryCompletedEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public long ColumnCount { get; set; }

        public long RowCount { get; set; }

        public string ProtocolId { get; set; }

        public long QueryHash { get; set; }

        public string ProtocolClass { get; set; }

        public TimeSpan Duration { get; set; }
    }

    /// <summary>
    /// A connection (protocol) to a data source was made.
    /// </summary>
    public class ProtocolConstructedEntry : BaseVizQLEntry
    {
        public ProtocolConstructedEntry()
        {
        }

        public ProtocolConstructedEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string ProtocolId { get; set; }

        public Dictionary<string, string> Attributes { get; set; }
    }

    public class DataSourceConnectionEntry : BaseVizQLEntry
    {
        public DataSourceConnectionEntry()
        {
        }

        public DataSourceConnectionEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public Dictionary<string, string> Attributes { get; set; }
    }

    public class DataServerSessionCreatedEntry : BaseVizQLEntry
    {
        public DataServerSessionCreatedEntry()
        {
        }

        public DataServerSessionCreatedEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string CreatedDataSessionId { get; set; }
    }

    /// <summary>
    /// A workbook was opened from its file; tells its revision.
    /// </summary>
    public class BeginVqlServerHelpersEntry : BaseVizQLEntry
    {
        public BeginVqlServerHelpersEntry()
        {
        }

        public BeginVqlServerHelpersEntry(Guid agentKey, ILogSource source) : base(agentKey, source)
        {
        }

        public string RevisionNumber { get; set; }

        public string RepositoryUrl { get; set; }
    }
}
