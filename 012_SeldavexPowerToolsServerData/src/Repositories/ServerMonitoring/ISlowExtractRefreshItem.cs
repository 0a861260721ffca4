/*
 * Read-only list row for a slow extract refresh. It carries the refreshed entity's id, name and
 * kind, its maximum duration and a MaximumMillisecondsId.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ISlowExtractRefreshItem {
        long TableauEntityId { get; }

        string TableauEntityName { get; }

        ExtractRefreshEntityType TableauEntityType { get; }

        TimeSpan MaximumDuration { get; }

        long MaximumMillisecondsId { get; }
    }
}
