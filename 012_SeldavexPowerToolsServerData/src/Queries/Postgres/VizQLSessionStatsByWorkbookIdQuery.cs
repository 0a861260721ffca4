/*
 * Gathers session, request and query statistics for one workbook by combining its views, and
 * returns the first row or null. Maxima and totals come from the tableauviewsummary rows of the
 * workbook's views, not from scanning the request tables. Session counts come from vizqlsession
 * and gatewayrequest.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Data.Queries.Results;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public class VizQLSessionStatsByWorkbookIdQuery : IRunnable<VizQLSessionStatsResult>
    {
        private readonly long _workbookId;
        private readonly DbContext _context;

        public VizQLSessionStatsByWorkbookIdQuery(long workbookId, DbContext context) 
        {
            // Arguments go through Guard once here, rather than on each run.
            _workbookId = Guard.AgainstNumbersLessThanOrEqualToZero(workbookId, "workbookId");
            _context = Guard.AgainstNull(context, "context");
        }

        public async Task<VizQLSessionStatsResult> RunAsync(CancellationToken cancel)
        {
            // sessionstats unions sessions whose initial view belongs to the workbook with
            // sessions that sent a request to one of its views. UNION DISTINCT counts a session
            // found both ways only once, and the joins to vizqlsessionsummary leave out sessions
            // without a summary row. aggstats aggregates without GROUP BY, so it yields one row
            // even for zero sessions; its minsessionstarttime is not selected below. maxreq and
            // maxqueryrequest pick the largest per-view maximum: views whose longest requests are
            // 800 and 1200 give 1200 and that view's id. viewsums adds up the per-view counts and
            // duration sums.
            var sql = @"
WITH sessionstats AS
         (
             SELECT s.""Id"", ss.""StartTimestampUtc""
             FROM vizqlsession s
                      JOIN vizqlsessionsummary ss on s.""Id"" = ss.""Id""
                      JOIN tableauview v ON s.""InitialTableauViewId"" = v.""Id""
             WHERE v.""WorkbookId"" = @workbookId
             GROUP BY s.""Id"", ss.""StartTimestampUtc""
             UNION
             DISTINCT
             SELECT s.""Id"", ss.""StartTimestampUtc""
             FROM gatewayrequest
                      JOIN tableauview t4 ON gatewayrequest.""TableauViewId"" = t4.""Id""
                      JOIN vizqlsession s ON gatewayrequest.""VizQLSessionId"" = s.""Id""
                      JOIN vizqlsessionsummary ss on s.""Id"" = ss.""Id""
             WHERE t4.""WorkbookId"" = @workbookId
             GROUP BY s.""Id"", ss.""StartTimestampUtc""
         ),
     aggstats AS (
         SELECT @workbookId                         AS wbid,
                count(DISTINCT (sessionstats.""Id""))   AS totalsessions,
                min(sessionstats.""StartTimestampUtc"") AS minsessionstarttime
         FROM sessionstats
     ),
     maxreq as
         (SELECT vs.""LongestRequestDurationId"" AS maxrequestid,
                 vs.""LongestRequestDuration""   AS maxrequestduration,
                 v.""WorkbookId""                AS wbid
          FROM tableauviewsummary vs
                   JOIN
               tableauview v
               ON vs.""Id"" = v.""Id""
          WHERE v.""WorkbookId"" = @workbookId
          order by maxrequestduration desc limit 1
         ),
     maxqueryrequest as
         (SELECT vs.""QueryDurationMaxId"" AS query_max_id,
                 vs.""QueryDurationMax""   AS query_max_duration,
                 v.""WorkbookId""          AS wbid
          FROM tableauviewsummary AS vs
                   JOIN
               tableauview v
               ON vs.""Id"" = v.""Id""
          WHERE v.""WorkbookId"" = @workbookId
                    order by query_max_duration desc limit 1),
     viewsums as (
         select v.""WorkbookId"",
                sum(vsum.""RequestCount"")              as ""RequestCount"",
                sum(vsum.""RequestDurationSum"")        as ""RequestDurationSum"",
                sum(vsum.""QueryExecutionCount"")       as ""QueryExecutionCount"",
                sum(vsum.""QueryExecutionDurationSum"") as ""QueryExecutionDurationSum""
         from tableauview v
                  join tableauviewsummary vsum on v.""Id"" = vsum.""Id""
         where v.""WorkbookId"" = @workbookId
         GROUP BY v.""WorkbookId"")
SELECT COALESCE(s.totalsessions, 0)                      AS ""TotalSessions"",
       maxreq.maxrequestid                               AS ""MaxRequestDurationId"",
       maxreq.maxrequestduration                         AS ""MaxRequestDuration"",
       maxquery.query_max_id                      AS ""MaxQueryDurationId"",
       maxquery.query_max_duration                   AS ""MaxQueryDuration"",
       COALESCE(viewsums.""QueryExecutionCount"", 0)       AS ""TotalQueries"",
       COALESCE(viewsums.""QueryExecutionDurationSum"", 0) AS ""TotalQueryTime"",
       COALESCE(viewsums.""RequestCount"", 0)              AS ""TotalRequests"",
       COALESCE(viewsums.""RequestDurationSum"", 0)        AS ""TotalRequestDuration""
from tableauworkbook as wb
         left join viewsums on viewsums.""WorkbookId"" = wb.""Id""
         left join
     aggstats as s
     on wb.""Id"" = s.wbid
         left join
     maxreq
     on wb.""Id"" = maxreq.wbid
left join maxqueryrequest maxquery on maxquery.wbid = wb.""Id""
where wb.""Id"" = @workbookId;";
            
            // Bound to every @workbookId in the statement.
            var parameter = new NpgsqlParameter("workbookId", _workbookId);

            // The outer select starts from tableauworkbook, so a missing workbook yields no row
            // and this returns null.
            return (await _context.Set<VizQLSessionStatsResult>().FromSqlRaw(sql, parameter).ToArrayAsync(cancel)).FirstOrDefault();
        }
    }
}
