/*
 * Computes execution statistics for one data query id from tableaudataqueryexecution: the
 * execution with the most results, the one with the longest duration, the first start time, the
 * last end time and the execution count. RunAsync builds the SQL, binds the stored id as a
 * parameter, and maps the single row onto DataQueryExecutionStatsQueryResult through the context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Server.Data.Queries.Results;
using System.Threading;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public sealed class DataQueryExecutionStatsByQueryIdQuery : BasePostgresQuery, IRunnable<DataQueryExecutionStatsQueryResult>
    {
        private readonly DbContext _ctx;
        private readonly IQueryHelper _helper; 
        private readonly long _dataQueryId;

        private const string PARAM_QUERY_ID = "queryId"; 

        /// <exception cref="System.ArgumentNullException">Thrown when any one of the provided arguments is <see langword="null" />.</exception>
        public DataQueryExecutionStatsByQueryIdQuery(DbContext ctx, IQueryHelper helper, long dataQueryId)
        {
            _ctx = Guard.AgainstNull(ctx, nameof(ctx)); 
            _helper = Guard.AgainstNull(helper, nameof(helper));
            _dataQueryId = dataQueryId; 
        }

        public async Task<DataQueryExecutionStatsQueryResult> RunAsync(CancellationToken cancel)
        {
            // Each of the three CTEs yields at most one row, and the final select cross joins
            // them. Ties on ResultCount or Duration go to the highest Id. If the id has no
            // executions, maxcount and maxduration are empty, so the cross join returns no rows
            // even though agg alone would yield a count of 0.
            FormattableString sql1 = $@"
with qe as
(
	select *
	from tableaudataqueryexecution
	where ""QueryId"" = @{PARAM_QUERY_ID}
),
maxcount as
(
    select
        ""Id"" as {_helper.QuoteColumn("MaxResultCountExecutionId")},
        ""ResultCount"" as {_helper.QuoteColumn("MaxResultCount")}
    from qe
    order by ""ResultCount"" desc, ""Id"" desc
    limit 1
),
maxduration as
(
    select
        ""Id"" as {_helper.QuoteColumn("MaxDurationExecutionId")},
        ""Duration"" as {_helper.QuoteColumn("MaxDuration")}
    from qe
    order by ""Duration"" desc, ""Id"" desc
    limit 1
),
agg as
(
    select
        min(""StartTimestampUtc"") as {_helper.QuoteColumn("FirstExecutionStartTimestampUtc")},
        max(""EndTimestampUtc"") as {_helper.QuoteColumn("LastExecutionEndTimestampUtc")},
        count(1) as {_helper.QuoteColumn("ExecutionCount")}
    from qe
)
select *
from maxcount, maxduration, agg;";

            // ToString inlines the parameter name and the QuoteColumn aliases into the text; only
            // the query id is sent as a database parameter.
            string sql = sql1.ToString();

            var sql2 = _ctx.Set<DataQueryExecutionStatsQueryResult>()
                .FromSqlRaw(sql, CreateParameter(PARAM_QUERY_ID, _dataQueryId));

            var result = await sql2.ToArrayAsync(cancel);

            // The result is null when no row came back, which is the case for an id with no
            // executions.
            return result.FirstOrDefault();
        }
    }
}
