/*
 * Read-only view of one request within a session's detail. It pairs the request's view, timing and
 * request types with its query totals, an optional user and a URL.
 */
using System;

using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public interface ISessionDetailRequestInfo {
        long RequestId { get; }

        ITableauView TableauView { get; }

        /// <summary>
        /// Duration and both timestamps are nullable, so a request may have no timing, while
        /// QueryDuration and QueryCount are value types that always hold a value.
        /// </summary>
        TimeSpan? Duration { get; }

        DateTime? StartTimestampUtc { get; }

        DateTime? EndTimestampUtc { get; }

        string VizQLRequestType { get; }

        ViewRequestType ViewRequestType { get; }

        TimeSpan QueryDuration { get; }

        long QueryCount { get; }

        TableauUsername? TableauUsername { get; }

        string Url { get; }
    }
}
