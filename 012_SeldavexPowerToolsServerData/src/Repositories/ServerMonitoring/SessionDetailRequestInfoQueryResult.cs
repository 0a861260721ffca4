/*
 * Holds one page of session request rows and defines RequestListItem, the row type that
 * SessionDetailRequestInfoQuery.Read builds. Each item derives its total duration from its two
 * timestamps and its request type text from its URL. It also exposes static sorter keys, which
 * SessionDetailRequestInfoQuery.SortableFields pairs with SQL expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public class SessionDetailRequestInfoQueryResult
    {
        public ISortableUnboundedPagedResults<ISessionDetailRequestInfo, SessionDetailRequestInfoQuery.SortableFields> Results { get; }

        public SessionDetailRequestInfoQueryResult(IList<ISessionDetailRequestInfo> items, int pageNumber, int pageSize, bool hasMoreResults, SessionDetailRequestInfoQuery.SortableFields sortFields)
        {
            // The paged results receive !hasMoreResults, so that argument is true exactly when
            // Read found no row beyond this page; no total count is known.
            Results = new SortableUnboundedPagedResults<ISessionDetailRequestInfo, SessionDetailRequestInfoQuery.SortableFields>(items, !hasMoreResults, pageNumber, pageSize, sortFields);
        }

        public sealed class RequestListItem : ISessionDetailRequestInfo
        {

            public long RequestId { get; }
            public ITableauView? TableauView { get; }
            public TimeSpan? Duration { get; }
            public DateTime? StartTimestampUtc { get; }
            public DateTime? EndTimestampUtc { get; }
            public string VizQLRequestType { get; }
            public ViewRequestType ViewRequestType { get; }
            public TimeSpan QueryDuration { get; }
            public long QueryCount { get; }
            public TableauUsername? TableauUsername { get; }
            public string Url { get; }

            public RequestListItem(
                IVizQLRequestTypeParser vizQLRequestTypeParser,
                long requestId,
                ITableauView? tableauView,
                DateTime? startTimestampUtc,
                DateTime? endTimestampUtc,
                string url,
                ViewRequestType viewRequestType,
                TimeSpan queryDuration,
                long queryCount,
                TableauUsername tableauUsername)
            {
                this.RequestId = requestId;
                this.TableauView = tableauView;
                // Lifted nullable subtraction gives null when either timestamp is null. For
                // example, a start of 10:00:00 and an end of 10:00:02.5 give 2.5 seconds.
                this.Duration = endTimestampUtc - startTimestampUtc;
                this.StartTimestampUtc = startTimestampUtc;
                this.EndTimestampUtc = endTimestampUtc;
                this.Url = url;
                // The type text is parsed from the URL, and only the string result is stored.
                this.VizQLRequestType = vizQLRequestTypeParser.ParseRequestType(url, out var vizqlRequestTypeEnum);
                this.ViewRequestType = viewRequestType;
                this.QueryDuration = queryDuration;
                this.QueryCount = queryCount;
                this.TableauUsername = tableauUsername;
            }

            /// <summary>
            /// The sequence and timestamp keys both select StartTimestampUtc, and each key carries
            /// its own name string.
            /// </summary>
            public static SorterKey<RequestListItem, DateTime?> SequenceSorter { get; } = new SorterKey<RequestListItem, DateTime?>(x => x.StartTimestampUtc!, "sequence");

            public static SorterKey<RequestListItem, string> ViewSorter { get; } = new SorterKey<RequestListItem, string>(x => x.TableauView!.Name!, "view");

            public static SorterKey<RequestListItem, string> ActionSorter { get; } = new SorterKey<RequestListItem, string>(x => x.Url, "action");

            public static SorterKey<RequestListItem, DateTime?> TimestampSorter { get; } = new SorterKey<RequestListItem, DateTime?>(x => x.StartTimestampUtc!, "timestamp");
            public static SorterKey<RequestListItem, TimeSpan> QueryDurationSorter { get; } = new SorterKey<RequestListItem, TimeSpan>(x => x.QueryDuration, "queryDuration");
            public static SorterKey<RequestListItem, long> QueryCountSorter { get; } = new SorterKey<RequestListItem, long>(x => x.QueryCount, "queryCount");
            public static SorterKey<RequestListItem, TimeSpan?> TotalDurationSorter { get; } = new SorterKey<RequestListItem, TimeSpan?>(x => x.Duration, "totalDuration");
        }
    }
}
