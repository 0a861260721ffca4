/*
 * Wraps one page of VizQL session list items, together with the sort state that produced it, in an
 * unbounded paged result. That result takes no total count, only whether more pages follow.
 * ListItem is the per-row record that the list query's Read fills, carrying the optional view
 * chain and per-session figures.
 */
using System;
using System.Collections.Generic;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class VizQLSessionListQueryResult
    {
        public VizQLSessionListQueryResult(
            IList<IViewSessionListItem> items,
            int pageNumber,
            int pageSize,
            bool hasMoreResults,
            IVizQLSessionSortableFields sortFields)
        {
            // The paged result receives the negation of hasMoreResults, so a page with more rows
            // behind it passes false.
            Results = new SortableUnboundedPagedResults<IViewSessionListItem, IVizQLSessionSortableFields>(
                items, !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        public ISortableUnboundedPagedResults<IViewSessionListItem, IVizQLSessionSortableFields> Results { get; }

        public sealed class ListItem : IViewSessionListItem
        {
            public ListItem(long vizQLSessionId, ITableauView tableauView, TableauUsername initialLoadUsername, string tableauVizQLSessionId, VizQLSessionType type, long requestCount, TimeSpan? longestRequestDuration, TimeSpan duration, DateTime? lastRequestStartTimestampUtc)
            {
                VizQLSessionId = vizQLSessionId;
                TableauView = tableauView;
                // The username is turned into its domain-user string once, here. The
                // TableauUsername value itself is not kept.
                InitialLoadUsername = initialLoadUsername.ToDomainUser();
                TableauVizQLSessionId = tableauVizQLSessionId;
                Type = type;
                RequestCount = requestCount;
                LongestRequestDuration = longestRequestDuration;
                Duration = duration;
                LastRequestStartTimestampUtc = lastRequestStartTimestampUtc;
            }

            /// <summary>
            /// Database row id. TableauVizQLSessionId holds the session's text identifier.
            /// </summary>
            public long VizQLSessionId { get; }

            public ITableauView TableauView { get; }

            public string InitialLoadUsername { get; }

            public string TableauVizQLSessionId { get; }

            public VizQLSessionType Type { get; }

            public long RequestCount { get; }

            public TimeSpan? LongestRequestDuration { get; }

            public TimeSpan Duration { get; }

            public DateTime? LastRequestStartTimestampUtc { get; }
        }
    }
}
