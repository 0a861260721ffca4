/*
 * Read-only list row for a VizQL session. It holds both a numeric and a string session id, the
 * view, type and initial user, the request count and duration, and a nullable longest request
 * duration and last request start.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface IViewSessionListItem {
        long VizQLSessionId { get; }

        ITableauView TableauView { get; }

        string InitialLoadUsername { get; }

        string TableauVizQLSessionId { get; }

        VizQLSessionType Type { get; }

        long RequestCount { get; }

        TimeSpan? LongestRequestDuration { get; }

        TimeSpan Duration { get; }

        DateTime? LastRequestStartTimestampUtc { get; }
    }
}
