using System;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// The requests of one VizQL session to one view.
    /// </summary>
    public interface IVizQLSessionViewListItem
    {
        ITableauView TableauView { get; }

        long TotalRequests { get; }

        TimeSpan? AverageRequestDuration { get; }

        TimeSpan? MaxRequestDuration { get; }

        long? MaxRequestDurationId { get; }

        TimeSpan? AverageQueryDuration { get; }

        TimeSpan? MaxQueryDuration { get; }

        long? MaxQueryDurationId { get; }
    }
}
