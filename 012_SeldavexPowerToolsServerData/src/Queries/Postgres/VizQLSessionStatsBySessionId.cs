/*
 * Computes duration statistics for one VizQL session in one SQL round trip: average, maximum and
 * the id of the longest item, for the session's gateway requests and for the data query executions
 * tied to it. The SQL yields at most one row per category. Read turns those rows into nullable
 * TimeSpans and leaves a category's values null when it had no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using Microsoft.EntityFrameworkCore;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public class VizQLSessionStatsBySessionId : BasePostgresQuery, IRunnable<VizQLSessionStatsBySessionIdResult>
    {
        private readonly long _vizQLSessionId;
        private readonly DbContext _ctx;
        /// <summary>
        /// Must equal the Category literals produced by the SQL, or Read matches nothing and
        /// reports nulls.
        /// </summary>
        private const string CATEGORY_REQUESTS = "requests";
        private const string CATEGORY_QUERIES = "queries";

        public VizQLSessionStatsBySessionId(long vizQLSessionId, DbContext ctx)
        {
            _vizQLSessionId = vizQLSessionId;
            _ctx = ctx;
        }

        public async Task<VizQLSessionStatsBySessionIdResult> RunAsync(CancellationToken cancel)
        {
            // Bound to @sessionId in both CTEs.
            var sessionIdParameter = CreateParameter("sessionId", _vizQLSessionId);

            // Every row carries groupkey 0, so GROUP BY groupkey collapses each category to one
            // row, or to none when nothing matched. The queries CTE takes executions linked to the
            // session directly or through one of its requests, and UNION drops rows found both
            // ways. MaxDurationId picks the row with the largest duration, newest
            // StartTimestampUtc first on ties: with durations 100, 300 and 300, the later-started
            // 300 row wins.
            var sqlResult = await _ctx.Set<VizQLSessionStatsBySessionIdQueryType>()
                .FromSqlRaw(@"
WITH requests ( ""groupkey"", ""Id"", ""Duration"", ""StartTimestampUtc"" ) AS 
(
   SELECT
      0,
      ""Id"",
      ""Duration"",
      ""StartTimestampUtc"" 
   FROM
      ""gatewayrequest"" 
   WHERE
      ""VizQLSessionId"" = @sessionId 
),
""queries"" ( ""groupkey"", ""Id"", ""Duration"", ""StartTimestampUtc"" ) AS 
(
   SELECT
      0,
      ""Id"",
      ""Duration"",
      ""StartTimestampUtc"" 
   FROM
      ""tableaudataqueryexecution"" 
   WHERE
      ""VizQLSessionId"" = @sessionId  
   UNION
   SELECT
      0,
      ""Id"",
      ""Duration"",
      ""StartTimestampUtc"" 
   FROM
      ""tableaudataqueryexecution"" 
   WHERE
      ""GatewayRequestId"" IN 
      (
         SELECT
            ""Id"" 
         FROM
            requests
      )
)
SELECT
   'requests' AS ""Category"",
   AVG(""Duration"") AS ""AvgDuration"",
   MAX(""Duration"") AS ""MaxDuration"",
   (
      SELECT
         ""r2"".""Id"" 
      FROM
         ""requests"" r2 
      WHERE
         ""r2"".""Duration"" = MAX(""requests"".""Duration"") 
      ORDER BY
         ""r2"".""StartTimestampUtc"" DESC LIMIT 1 
   )
   AS ""MaxDurationId"" 
FROM
   ""requests"" 
GROUP BY
   ""groupkey"" 
UNION ALL
SELECT
   'queries' AS ""Category"",
   AVG(""Duration"") AS ""AvgDuration"",
   MAX(""Duration"") AS ""MaxDuration"",
   (
      SELECT
         ""q2"".""Id"" 
      FROM
         ""queries"" q2 
      WHERE
         ""q2"".""Duration"" = MAX(""queries"".""Duration"") 
      ORDER BY
         ""q2"".""StartTimestampUtc"" DESC LIMIT 1 
   )
   AS ""MaxDurationId"" 
FROM
   ""queries"" 
GROUP BY
   ""groupkey""", sessionIdParameter).ToListAsync(cancel);

            return Read(sqlResult);
        }

        private VizQLSessionStatsBySessionIdResult Read(List<VizQLSessionStatsBySessionIdQueryType> queryResult)
        {
            TimeSpan? requestsAvg = null, requestsMax = null, queriesAvg = null, queriesMax = null;
            long? requestsMaxId = null, queriesMaxId = null;

            // SingleOrDefault suffices because the grouping gives at most one row per category.
            var requestStats = queryResult.SingleOrDefault(x => x.Category == CATEGORY_REQUESTS);
            var queryStats = queryResult.SingleOrDefault(x => x.Category == CATEGORY_QUERIES);

            if (requestStats != null)
            {
                // Durations are read as milliseconds, so an average of 233.5 becomes 233.5 ms.
                requestsAvg = TimeSpan.FromMilliseconds(requestStats.AvgDuration);
                requestsMax = TimeSpan.FromMilliseconds(requestStats.MaxDuration);
                requestsMaxId = requestStats.MaxDurationId;
            }
            if (queryStats != null)
            {
                queriesAvg = TimeSpan.FromMilliseconds(queryStats.AvgDuration);
                queriesMax = TimeSpan.FromMilliseconds(queryStats.MaxDuration);
                queriesMaxId = queryStats.MaxDurationId;
            }
            
            return new VizQLSessionStatsBySessionIdResult(requestsAvg, requestsMax, requestsMaxId, queriesAvg, queriesMax, queriesMaxId);
        }
    }
}
