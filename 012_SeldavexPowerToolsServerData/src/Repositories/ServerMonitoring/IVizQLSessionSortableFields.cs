using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The sortable columns of a VizQL session list.
    /// </summary>
    public interface IVizQLSessionSortableFields : ISortableFieldCollection
    {
        ISortableField<TableauWorkbook> WorkbookName { get; }

        SortableField<VizQLSessionSummary, string> InitialLoadUsername { get; }

        ISortableField<VizQLSession> VizQLSessionId { get; }

        ISortableField<VizQLSession> Type { get; }

        ISortableField<VizQLSession> RequestCount { get; }

        ISortableField<GatewayRequest> LongestRequestDuration { get; }

        ISortableField<GatewayRequest> SessionDuration { get; }

        ISortableField<GatewayRequest> LastRequestStartTimestampUtc { get; }
    }
}
