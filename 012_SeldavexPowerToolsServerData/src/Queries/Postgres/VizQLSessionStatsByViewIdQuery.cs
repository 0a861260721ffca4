/*
 * Gathers session, request and query statistics for one Tableau view in one SQL statement and
 * returns its first row, or null if none comes back. Counts and totals come from
 * tableauviewsummary. The longest request and the longest query are found by scanning
 * gatewayrequest and tableaudataqueryexecution.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Seldavex.PowerTools.Server.Data.Queries.Results;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public class VizQLSessionStatsByViewIdQuery : IRunnable<VizQLSessionStatsResult>
    {
        private readonly long _viewId;
        private readonly DbContext _context;

        public VizQLSessionStatsByViewIdQuery(long viewId, DbContext context) 
        {
            // Both arguments pass through Guard at construction, and the values it returns are the
            // ones kept.
            _viewId = Guard.AgainstNumbersLessThanOrEqualToZero(viewId, "viewId");
            _context = Guard.AgainstNull(context, "context");
        }

        public async Task<VizQLSessionStatsResult> RunAsync(CancellationToken cancel)
        {
            // sessionstats counts distinct sessions that have a request on the view, since the
            // inner join to tableauview drops rows with no request. maxreq and both query CTEs
            // order by duration, then Id, descending, so ties go to the highest Id. maxquery keeps
            // the longer of the execution reached through the view's requests and the one from
            // sessions that started on the view. MAKE_INTERVAL turns milliseconds into intervals,
            // so 1500 becomes 1.5 seconds. Left joins keep the view row when stats are missing;
            // max columns are then null and totals coalesce to 0.
            var sql = @"
with sessionstats as
(
   select
      v.""Id"" as vid,
      count(distinct(s.""Id"")) as totalsessions
   from
      vizqlsession s
      left join
		gatewayrequest r on s.""Id"" = r.""VizQLSessionId""
      join tableauview v
         on r.""TableauViewId"" = v.""Id""
   where
      v.""Id"" = @viewId
   group by
      vid
),
maxreq as
(
   select
      r.""Id"" as maxrequestid,
      r.""Duration"" as maxrequestduration,
      v.""Id"" as vid
   from
      gatewayrequest r
      join
         tableauview v
         on r.""TableauViewId"" = v.""Id""
   where
      v.""Id"" = @viewId
   order by
      r.""Duration"" desc,
      r.""Id"" desc limit 1
),
maxqueryrequest as
(
   SELECT
      ex.""Id"",
      ex.""Duration"",
      ga.""TableauViewId"" as vid
   from
      tableaudataqueryexecution as ex
      join
         gatewayrequest as ga
         on ex.""GatewayRequestId"" = ga.""Id""
   where
      ga.""TableauViewId"" = @viewId
   order by
      ex.""Duration"" desc,
      ex.""Id"" desc limit 1
),
maxquerysessions as
(
   SELECT
      ex.""Id"",
      ex.""Duration"",
      v.""Id"" as vid
   from
      tableaudataqueryexecution as ex
      join
         vizqlsession sess
         on ex.""VizQLSessionId"" = sess.""Id""
      join
         tableauview v
         on sess.""InitialTableauViewId"" = v.""Id""
   where
      v.""Id"" = @viewId
   order by
      ex.""Duration"" desc,
      ex.""Id"" desc limit 1
),
maxquery as
(
   select
      ""Duration"",
      ""Id"",
      vid
   from
      maxqueryrequest
   union
   select
      ""Duration"",
      ""Id"",
      vid
   from
      maxquerysessions
   order by
      ""Duration"" desc limit 1
)
select
   coalesce(s.totalsessions, 0) as ""TotalSessions"",
   maxreq.maxrequestid as ""MaxRequestDurationId"",
   MAKE_INTERVAL(secs := maxreq.""maxrequestduration"" / 1000.0) as ""MaxRequestDuration"",
   maxquery.""Id"" as ""MaxQueryDurationId"",
   MAKE_INTERVAL(secs := maxquery.""Duration"" / 1000.0) as ""MaxQueryDuration"",
   coalesce(vsum.""QueryExecutionCount"", 0) as ""TotalQueries"",
   coalesce(vsum.""QueryExecutionDurationSum"", 0) as ""TotalQueryTime"",
   coalesce(vsum.""RequestCount"", 0) as ""TotalRequests"",
   coalesce(vsum.""RequestDurationSum"", 0) as ""TotalRequestDuration""
from
   tableauview as v
   left join tableauviewsummary vsum on vsum.""Id"" = v.""Id""
   left join
      sessionstats as s
      on v.""Id"" = s.vid
   left join
      maxreq
      on v.""Id"" = maxreq.vid
   left join
      maxquery
      on v.""Id"" = maxquery.vid
where
   v.""Id"" = @viewId";

            var parameter = new NpgsqlParameter("viewId", _viewId);

            // Null when the SQL yields no row, as happens for an unknown view id.
            return (await _context.Set<VizQLSessionStatsResult>().FromSqlRaw(sql, parameter).ToListAsync(cancel)).FirstOrDefault();
        }
    }
}
