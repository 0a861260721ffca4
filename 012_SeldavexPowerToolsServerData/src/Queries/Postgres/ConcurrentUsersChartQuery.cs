/*
 * Builds concurrent-user chart data for one environment. It calls the concurrent_users_chart
 * database function with the chart's start, end, tick interval and environment id, turns each
 * returned row into a tick span, and passes the spans to TimeSeriesTickCollection.FromTickSpans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    public class ConcurrentUsersChartQuery : IRunnable<ITimeSeriesTickCollection>
    {
        private readonly DbContext _context;
        private readonly int _environmentId;
        private readonly ChartDateRange _chartRange;

        private readonly DateTime _start;
        private readonly DateTime _end;
        private readonly int _intervalSeconds;

        public ConcurrentUsersChartQuery(DbContext context, int environmentId, ChartDateRange chartRange)
        {
            _context = context;
            _environmentId = environmentId;
            _chartRange = chartRange;

            _start = chartRange.DateRange.StartDate;
            _end = chartRange.DateRange.EndDate;
            // The interval is passed as whole seconds, with fractions truncated by the cast; for
            // example, a 15-minute tick gives 900 and a 1.5-second tick gives 1.
            _intervalSeconds = (int) (_chartRange.TickInterval.TotalMinutes * 60);
        }

        public async Task<ITimeSeriesTickCollection> RunAsync(CancellationToken cancel)
        {
            var p1 = new NpgsqlParameter("start", _start);
            var p2 = new NpgsqlParameter("end", _end);
            var p3 = new NpgsqlParameter("interval", _intervalSeconds);
            var p4 = new NpgsqlParameter("environmentId", _environmentId);

            // Parameters bind by name to the @ placeholders, and AsNoTracking keeps the context
            // from tracking these read-only result rows.
            var results = await _context.Set<ConcurrentUsersChartQueryResult>()
                .FromSqlRaw("select * from concurrent_users_chart(@start, @end, @interval, @environmentId);",
                    p1, p2, p3, p4)
                    .AsNoTracking()
                    .ToListAsync(cancel);

            var spans = new List<TimeSeriesTickSpan>();

            foreach (var result in results)
            {
                spans.Add(new TimeSeriesTickSpan(result.StartTickTimestamp, result.EndTickTimestamp,
                    result.TotalUsers));
            }

            // Spans are combined by summing their values, with a decimal zero as the default
            // value.
            return TimeSeriesTickCollection.FromTickSpans(_chartRange, spans, values => values.Sum(), default(decimal));
        }

        public class ConcurrentUsersChartQueryResult
        {
            public DateTime StartTickTimestamp { get; set; }
            public DateTime EndTickTimestamp { get; set; }
            public Int64 TotalUsers { get; set; }
        }
    }
}
