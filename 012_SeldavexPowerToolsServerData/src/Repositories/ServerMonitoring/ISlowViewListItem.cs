/*
 * Read-only list row for a slow view. It combines an optional average request duration and the
 * publisher and publish time with the view and its workbook, container and site.
 */
using System;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ISlowViewListItem {
        decimal? RequestDurationAverage { get; }

        string PublisherUsername { get; }

        DateTime? PublishedTimestampUtc { get; }

        long TableauViewId { get; }

        ITableauView TableauView { get; }
        ITableauWorkbook TableauWorkbook { get; }
        ITableauContainer TableauContainer { get; }
        ITableauSite TableauSite { get; }
    }
}
