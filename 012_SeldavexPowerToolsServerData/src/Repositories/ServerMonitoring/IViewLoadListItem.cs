/*
 * Read-only list row for one view load. It holds the view, start and end times, duration, user,
 * VizQL session id and initial load category.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IViewLoadListItem {
        ITableauView TableauView { get; }

        TimeSpan Duration { get; }

        DateTime StartTime { get; }

        DateTime EndTime { get; }

        string Username { get; }

        long VizQLSessionId { get; }

        InitialLoadRequestCategory InitialLoadRequestCategory { get; }

    }
}
