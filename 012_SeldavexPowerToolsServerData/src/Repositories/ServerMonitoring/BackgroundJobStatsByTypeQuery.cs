/*
 * Computes summary statistics for the background jobs of one type in one environment, optionally
 * narrowed to jobs whose extract refresh targets a given entity. SetupDbCommand builds a single
 * aggregate SQL statement and binds its parameters. Read then turns the single result row into a
 * Result. The COL_ constants are the contract between the two: each is both a SQL alias and the
 * column name Read looks up. A query with no matching jobs yields no row, which Read maps to the
 * shared ZeroJobsResult.
 */
using System.Data;
using System.Data.Common;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Query object whose constructor captures the filter values; SetupDbCommand and Read both read
    /// them later.
    /// </summary>
    public class BackgroundJobStatsByTypeQuery : IDbQuery<BackgroundJobStatsByTypeQuery.Result>
    {
        /// <summary>
        /// Aliases for the aggregate columns; renaming one changes both the generated SQL and the
        /// column Read looks up, so they stay in step.
        /// </summary>
        private const string COL_TOTAL = "TotalJobs";
        private const string COL_MIN_START = "MinStartTime";
        private const string COL_MAX_START = "MaxStartTime";
        private const string COL_AVG_DURATION = "AvgDuration";
        private const string COL_MAX_DURATION = "MaxDuration";
        private const string COL_MAX_DURATION_JOB_ID = "MaxDurationJobId";

        /// <summary>
        /// environmentId must be zero or greater. The two extract-refresh arguments are optional,
        /// and the entity filter is applied only when both are supplied.
        /// </summary>
        public BackgroundJobStatsByTypeQuery(IQueryHelper queryHelper, int environmentId, TableauBackgroundJobType jobType, ExtractRefreshEntityType? extractRefreshEntityType, long? extractRefreshEntityId)
        {
            this.QueryHelper = Guard.AgainstNull(queryHelper, nameof(queryHelper));
            this.EnvironmentId = Guard.AgainstNumbersLessThanZero(environmentId, nameof(environmentId));
            this.JobType = jobType;
            this.ExtractRefreshEntityType = extractRefreshEntityType;
            this.ExtractRefreshEntityId = extractRefreshEntityId;
        }

        public IQueryHelper QueryHelper { get; }

        public int EnvironmentId { get; }

        public TableauBackgroundJobType JobType { get; }
        public ExtractRefreshEntityType? ExtractRefreshEntityType { get; }
        public long? ExtractRefreshEntityId { get; }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            Guard.AgainstNull(cmd, nameof(cmd));

            // Stays empty, adding no filter, unless both the entity type and the entity id have
            // values; a type without an id filters nothing.
            string extractRefreshSql = string.Empty;

            if (this.ExtractRefreshEntityType.HasValue)
            {
                if (this.ExtractRefreshEntityId.HasValue)
                {
                    // Semi-join: a job counts only if at least one ExtractRefresh row links it
                    // (JobId = t.Id) to the requested entity type and id. Several matching rows
                    // still count the job once.
                    extractRefreshSql = $@"AND EXISTS
(SELECT 1
 FROM {this.QueryHelper.QuoteTable("ExtractRefresh")} ef
 WHERE {this.QueryHelper.QuoteColumnWithPrefix("ef", "JobId")} = {this.QueryHelper.QuoteColumnWithPrefix("t", "Id")}
   AND {this.QueryHelper.QuoteColumnWithPrefix("ef", "TableauEntityType")} = @entityType
   AND {this.QueryHelper.QuoteColumnWithPrefix("ef", "TableauEntityId")} = @entityId)";

                    // The enum is bound as its numeric value, so the stored TableauEntityType must
                    // hold the same integer.
                    cmd.AddParameter("entityType", (long)this.ExtractRefreshEntityType.Value);
                    cmd.AddParameter("entityId", this.ExtractRefreshEntityId);
                }
            }

            // The CTE tags every row with the constant groupkey 0, and the outer query groups on
            // it. This gives one row when jobs match and no row at all when none do, which Read
            // detects. The correlated subquery picks the Id of a job whose Duration equals the
            // overall maximum; ties go to the latest StartTimestampUtc, and Limit(1) keeps exactly
            // one.
            cmd.CommandText = $@"
;WITH {this.QueryHelper.QuoteTable("jobs")} (
    {this.QueryHelper.QuoteColumn("groupkey")},
    {this.QueryHelper.QuotedColumnList("Id", "StartTimestampUtc", "Duration")}
)
AS (
    SELECT 0, {this.QueryHelper.QuotedColumnListWithPrefix("t", "Id", "StartTimestampUtc", "Duration")}
    FROM {this.QueryHelper.QuoteTable("TableauBackgroundJob")} t
    WHERE {this.QueryHelper.QuoteColumnWithPrefix("t", "EnvironmentId")} = @envId
      AND {this.QueryHelper.QuoteColumnWithPrefix("t", "Type")} = @jobType
      {extractRefreshSql}
)

SELECT
    COUNT({this.QueryHelper.QuoteColumnWithPrefix("jobs", "Id")}) as {this.QueryHelper.QuoteColumn(COL_TOTAL)},
    MIN({this.QueryHelper.QuoteColumnWithPrefix("jobs", "StartTimestampUtc")}) as {this.QueryHelper.QuoteColumn(COL_MIN_START)},
    MAX({this.QueryHelper.QuoteColumnWithPrefix("jobs", "StartTimestampUtc")}) as {this.QueryHelper.QuoteColumn(COL_MAX_START)},
    AVG({this.QueryHelper.QuoteColumnWithPrefix("jobs", "Duration")}) as {this.QueryHelper.QuoteColumn(COL_AVG_DURATION)},
    MAX({this.QueryHelper.QuoteColumnWithPrefix("jobs", "Duration")}) as {this.QueryHelper.QuoteColumn(COL_MAX_DURATION)},
    (
        SELECT {this.QueryHelper.QuoteColumnWithPrefix("t2", "Id")}
        FROM {this.QueryHelper.QuoteTable("jobs")} t2
        WHERE {this.QueryHelper.QuoteColumnWithPrefix("t2", "Duration")} = MAX({this.QueryHelper.QuoteColumnWithPrefix("jobs", "Duration")})
        ORDER BY {this.QueryHelper.QuoteColumnWithPrefix("t2", "StartTimestampUtc")} DESC
        {this.QueryHelper.Limit(1)}
    ) as {this.QueryHelper.QuoteColumn(COL_MAX_DURATION_JOB_ID)}
FROM {this.QueryHelper.QuoteTable("jobs")}
GROUP BY {this.QueryHelper.QuoteColumnWithPrefix("jobs", "groupkey")}
";

            // Both filter parameters are always bound, while entityType and entityId exist only
            // when the EXISTS clause was added.
            cmd.AddParameter("envId", this.EnvironmentId);
            cmd.AddParameter("jobType", (long)this.JobType);
        }

        /// <summary>
        /// Expects at most one row. Duration aggregates are converted with
        /// GetTimeSpanFromMilliseconds.
        /// </summary>
        public Result Read(IDataReader reader)
        {
            Guard.AgainstNull(reader, nameof(reader));

            // No row means no job matched, so the zero result is returned instead of reading
            // columns.
            if (!reader.Read())
            {
                return Result.ZeroJobsResult;
            }

            var totalJobs = reader.GetInt64(COL_TOTAL);
            var minStart = reader.GetNullableDateTimeUtc(COL_MIN_START);
            var maxStart = reader.GetNullableDateTimeUtc(COL_MAX_START);
            var avgDuration = reader.GetTimeSpanFromMilliseconds(COL_AVG_DURATION);
            var maxDuration = reader.GetTimeSpanFromMilliseconds(COL_MAX_DURATION);
            var maxDurationJobId = reader.GetInt64(COL_MAX_DURATION_JOB_ID);

            DateRange? startTimeRange = null;
            // A range is built only when both bounds are present; otherwise StartTimeRangeUtc
            // stays null.
            if (minStart.HasValue && maxStart.HasValue)
            {
                startTimeRange = new DateRange(minStart.Value, maxStart.Value);
            }

            return new Result(totalJobs, startTimeRange, avgDuration, maxDuration, maxDurationJobId);
        }

        public class Result
        {
            /// <summary>
            /// Shared instance for the no-jobs case: zero counts and durations, no range, and a job
            /// id of 0 that the constructor turns into null.
            /// </summary>
            public static Result ZeroJobsResult = new Result(0, null, TimeSpan.Zero, TimeSpan.Zero, 0L);

            /// <summary>
            /// Rejects negative counts, negative durations (checked through Ticks) and negative job
            /// ids.
            /// </summary>
            public Result(long totalJobs, DateRange? startTimeRangeUtc, TimeSpan averageDuration, TimeSpan maxDuration, long maxDurationJobId)
            {
                Guard.AgainstNumbersLessThanZero(totalJobs, nameof(totalJobs));
                Guard.AgainstNumbersLessThanZero(averageDuration.Ticks, nameof(averageDuration));
                Guard.AgainstNumbersLessThanZero(maxDuration.Ticks, nameof(maxDuration));
                Guard.AgainstNumbersLessThanZero(maxDurationJobId, nameof(maxDurationJobId));

                this.TotalJobs = totalJobs;
                this.StartTimeRangeUtc = startTimeRangeUtc;
                this.AverageDuration = averageDuration;
                this.MaxDuration = maxDuration;
                // 0 marks "no job" and is stored as null. For example, ZeroJobsResult passes 0L,
                // so its MaxDurationJobId is null.
                this.MaxDurationJobId = maxDurationJobId == 0L ? null : maxDurationJobId;
            }

            public long TotalJobs { get; }
            public DateRange? StartTimeRangeUtc { get; }

            public TimeSpan AverageDuration { get; }
            public TimeSpan MaxDuration { get; }
            public long? MaxDurationJobId { get; }
        }
    }
}
