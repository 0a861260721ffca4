/*
 * Builds and reads one SQL statement that summarises every gateway request sharing the reference
 * request's VizQL request type and Tableau view id, plus the data query executions linked to those
 * requests. SetupDbCommand writes a chain of common table expressions: a set of matching requests,
 * the query executions joined to that set, and one small table per statistic. Each of these tables
 * is tagged with the reference id so the final SELECT can join them into a single row. Read maps
 * that row, by the aliases in As, into a RequestStatsItem wrapped in a
 * GatewayRequestStatsQueryResult, which has no stats when no row comes back.
 */
using System;
using System.Data;
using System.Data.Common;
using Seldavex.PowerTools.Data;
using static Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.GatewayRequestStatsQueryResult;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// Read looks columns up by the aliases that SetupDbCommand writes, so both must use the names
    /// in As; the request id fixed at construction is embedded in the SQL text as a literal, not
    /// bound as a parameter.
    /// </summary>
    public class GatewayRequestStatsQuery : IDbQuery<GatewayRequestStatsQueryResult>
    {
        private readonly IQueryHelper _helper;
        private readonly long _requestId;

        public GatewayRequestStatsQuery(IQueryHelper queryHelper, long requestId)
        {
            // A null helper fails here, not at the first quoting call; requestId is not checked,
            // and an id with no row simply yields no statistics.
            _helper = queryHelper ?? throw new ArgumentNullException(nameof(queryHelper));
            _requestId = requestId;
        }

        public void SetupDbCommand(DbCommand cmd, IDatabaseType dbType)
        {
            if (cmd == null)
            {
                throw new ArgumentNullException(nameof(cmd));
            }

            // Only these two CTE names are quoted up front; names such as ReferenceRequest and
            // FirstOccurrence stay raw because each use quotes them through QuoteTable or
            // QuoteColumnWithPrefix.
            var matchingRequests = _helper.QuoteColumn("MatchingRequests");
            var matchingQueries = _helper.QuoteTable("MatchingQueries");
            var referenceRequest = "ReferenceRequest";
            var firstOccurrence = "FirstOccurrence";
            var lastOccurrence = "LastOccurrence";
            // Example: three matching requests lasting 100, 300 and 500 ms give AvgDuration 300,
            // TotalNum 3, and MaxDuration 500 with that request's id; Read turns these millisecond
            // values into TimeSpans.
            var avgDuration = "AvgDuration";
            var totalNum = "TotalNum";
            var maxDuration = "MaxDuration";
            var avgQueryDuration = "AvgQueryDuration";
            var maxQueryDuration = "MaxQueryDuration";
            var referenceId = "ReferenceId";
            // referenceId is kept in two forms: quoted for the CTE column lists, raw for
            // QuoteColumnWithPrefix in the join conditions.
            var quotedReferenceId = _helper.QuoteColumn(referenceId);
            var id = _helper.QuoteColumn("Id");
            var startTimestampUtc = _helper.QuoteColumn("StartTimestampUtc");
            var endTimestampUtc = _helper.QuoteColumn("EndTimestampUtc");
            var duration = _helper.QuoteColumn("Duration");
            var amount = _helper.QuoteColumn("Amount");

            // The final SELECT inner joins the request statistics on ReferenceId, so an id with no
            // GatewayRequest row leaves MatchingRequests empty and returns no row. The two query
            // statistics are LEFT JOINed, so requests with no TableauDataQueryExecution rows still
            // give one row, with NULL query duration and id. Every joined table holds at most one
            // row, so the statement returns at most one.
            cmd.CommandType = CommandType.Text;
            // The first CTE joins GatewayRequest to the reference row on both type and view id,
            // then unions in the reference row itself; in SQL a NULL never compares equal, so
            // without that branch such a request would not match even itself, and UNION DISTINCT
            // drops the duplicate otherwise. Every CTE selects the literal request id as
            // ReferenceId so all statistic tables share one key. Where Limit(1) follows an ORDER
            // BY, ties leave the chosen row unspecified.
            cmd.CommandText =
$@"
WITH
{matchingRequests} ({id}, {quotedReferenceId}, {startTimestampUtc}, {endTimestampUtc}, {duration}) AS (
    SELECT
        {_helper.QuoteColumn("Id")}
       ,{_requestId}
       ,{_helper.QuoteColumn("StartTimestampUtc")}
       ,{_helper.QuoteColumn("EndTimestampUtc")}
       ,{_helper.QuoteColumn("Duration")}
    FROM {_helper.QuoteTable("GatewayRequest")}
    INNER JOIN (
        SELECT
            {_helper.QuoteColumn("VizQLRequestType")}
           ,{_helper.QuoteColumn("TableauViewId")}
        FROM {_helper.QuoteTable("GatewayRequest")}
        WHERE {_helper.QuoteColumn("Id")} = {_requestId}
    ) AS {_helper.QuoteTable(referenceRequest)}
		ON {_helper.QuoteColumnWithPrefix("GatewayRequest", "VizQLRequestType")}
            = {_helper.QuoteColumnWithPrefix(referenceRequest, "VizQLRequestType")}
		AND {_helper.QuoteColumnWithPrefix("GatewayRequest", "TableauViewId")}
            = {_helper.QuoteColumnWithPrefix(referenceRequest, "TableauViewId")}
    UNION DISTINCT
    SELECT
        {_helper.QuoteColumn("Id")}
       ,{_requestId}
       ,{_helper.QuoteColumn("StartTimestampUtc")}
       ,{_helper.QuoteColumn("EndTimestampUtc")}
       ,{_helper.QuoteColumn("Duration")}
    FROM {_helper.QuoteTable("GatewayRequest")}
    WHERE {_helper.QuoteColumn("Id")} = {_requestId}

),
{matchingQueries} ({quotedReferenceId}, {id}, {duration}) AS (
    SELECT
        {_requestId}
       ,{_helper.QuoteColumnWithPrefix("TableauDataQueryExecution", "Id")}
       ,{_helper.QuoteColumnWithPrefix("TableauDataQueryExecution", "Duration")}
    FROM {matchingRequests} INNER JOIN {_helper.QuoteTable("TableauDataQueryExecution")}
        ON {matchingRequests}.{id}
            = {_helper.QuoteColumnWithPrefix("TableauDataQueryExecution", "GatewayRequestId")}
),
{_helper.QuoteTable(firstOccurrence)} ({quotedReferenceId}, {id}, {startTimestampUtc}) AS (
    SELECT {quotedReferenceId}, {id}, {startTimestampUtc} FROM {matchingRequests} ORDER BY {startTimestampUtc} ASC {_helper.Limit(1)}
),
{_helper.QuoteTable(lastOccurrence)} ({quotedReferenceId}, {id}, {endTimestampUtc}) AS (
    SELECT {quotedReferenceId}, {id}, {endTimestampUtc} FROM {matchingRequests} ORDER BY {endTimestampUtc} DESC {_helper.Limit(1)}
),
{_helper.QuoteTable(avgDuration)} ({quotedReferenceId}, {amount}) AS (
	SELECT {quotedReferenceId}, AVG({duration}) FROM {matchingRequests} GROUP BY {quotedReferenceId}
)
,{_helper.QuoteTable(totalNum)} ({quotedReferenceId}, {amount}) AS (
    SELECT {quotedReferenceId}, COUNT({id}) FROM {matchingRequests} GROUP BY {quotedReferenceId}
),
{_helper.QuoteTable(maxDuration)} ({quotedReferenceId}, {id}, {amount}) AS (
	SELECT {quotedReferenceId}, {id}, {duration} FROM {matchingRequests} ORDER BY {duration} DESC {_helper.Limit(1)}
),
{_helper.QuoteTable(avgQueryDuration)} ({quotedReferenceId}, {amount}) AS (
    SELECT {quotedReferenceId}, AVG({_helper.QuoteColumn("Duration")})
    FROM {matchingQueries} GROUP BY {quotedReferenceId}
),
{_helper.QuoteTable(maxQueryDuration)} ({quotedReferenceId}, {id}, {amount}) AS (
    SELECT {quotedReferenceId}, {id}, {duration} FROM {matchingQueries} ORDER BY {duration} DESC {_helper.Limit(1)}
)
SELECT
     {_helper.QuoteTable(firstOccurrence)}.{id} AS {As.FirstOccurrenceId}
    ,{_helper.QuoteTable(firstOccurrence)}.{startTimestampUtc} AS {As.FirstOccurrenceStart}
    ,{_helper.QuoteTable(lastOccurrence)}.{id} AS {As.LastOccurrenceId}
    ,{_helper.QuoteTable(lastOccurrence)}.{endTimestampUtc} AS {As.LastOccurrenceEnd}
    ,{_helper.QuoteTable(avgDuration)}.{amount} AS {As.AvgDuration}
    ,{_helper.QuoteTable(totalNum)}.{amount} AS {As.TotalNum}
    ,{_helper.QuoteTable(maxDuration)}.{amount} AS {As.MaxDuration}
    ,{_helper.QuoteTable(maxDuration)}.{id} AS {As.MaxDurationOccurrenceId}
    ,{_helper.QuoteTable(avgQueryDuration)}.{amount} AS {As.AvgQueryDuration}
    ,{_helper.QuoteTable(maxQueryDuration)}.{id} AS {As.MaxQueryDurationOccurrenceId}
    ,{_helper.QuoteTable(maxQueryDuration)}.{amount} AS {As.MaxQueryDuration}
FROM
    {_helper.QuoteTable(firstOccurrence)} INNER JOIN
    {_helper.QuoteTable(lastOccurrence)} ON {_helper.QuoteColumnWithPrefix(firstOccurrence, referenceId)}
        = {_helper.QuoteColumnWithPrefix(lastOccurrence, referenceId)} INNER JOIN
    {_helper.QuoteTable(avgDuration)} ON {_helper.QuoteColumnWithPrefix(firstOccurrence, referenceId)}
        = {_helper.QuoteColumnWithPrefix(avgDuration, referenceId)} INNER JOIN
    {_helper.QuoteTable(totalNum)} ON {_helper.QuoteColumnWithPrefix(firstOccurrence, referenceId)}
        = {_helper.QuoteColumnWithPrefix(totalNum, referenceId)} INNER JOIN
    {_helper.QuoteTable(maxDuration)} ON {_helper.QuoteColumnWithPrefix(firstOccurrence, referenceId)}
        = {_helper.QuoteColumnWithPrefix(maxDuration, referenceId)} LEFT JOIN
    {_helper.QuoteTable(avgQueryDuration)} ON {_helper.QuoteColumnWithPrefix(firstOccurrence, referenceId)}
        = {_helper.QuoteColumnWithPrefix(avgQueryDuration, referenceId)} LEFT JOIN
    {_helper.QuoteTable(maxQueryDuration)} ON {_helper.QuoteColumnWithPrefix(firstOccurrence, referenceId)}
        = {_helper.QuoteColumnWithPrefix(maxQueryDuration, referenceId)}
";

        }

        /// <summary>
        /// Only the first row is read, which is all the statement can return; with no row the
        /// result carries null stats. Ids, request durations and the count are read as non-null
        /// because a row exists only when a request matched; the query-duration fields are nullable
        /// to match the LEFT JOINs.
        /// </summary>
        public GatewayRequestStatsQueryResult Read(IDataReader reader)
        {
            IRequestStats item = null;
            if (reader.Read())
            {
                item = new RequestStatsItem
                {
                    FirstOccurrenceId = reader.GetInt64(As.FirstOccurrenceId),
                    FirstOccurrenceStartUtc = reader.GetNullableDateTimeUtc(As.FirstOccurrenceStart),
                    LastOccurrenceId = reader.GetInt64(As.LastOccurrenceId),
                    LastOccurrenceEndUtc = reader.GetNullableDateTimeUtc(As.LastOccurrenceEnd),
                    AverageDuration = reader.GetTimeSpanFromMilliseconds(As.AvgDuration),
                    TotalRequests = reader.GetInt64(As.TotalNum),
                    MaxDuration = reader.GetTimeSpanFromMilliseconds(As.MaxDuration),
                    MaxDurationOccurrenceId = reader.GetInt64(As.MaxDurationOccurrenceId),
                    AverageQueryDuration = reader.GetNullableTimeSpanFromMilliseconds(As.AvgQueryDuration),
                    MaxQueryDuration = reader.GetNullableTimeSpanFromMilliseconds(As.MaxQueryDuration),
                    MaxQueryDurationOccurrenceId = reader.GetNullableInt64(As.MaxQueryDurationOccurrenceId),
                };
            }

            return new GatewayRequestStatsQueryResult(item);
        }

        /// <summary>
        /// Column aliases shared by the SQL text and Read; changing a value changes the result
        /// column names on both sides at once.
        /// </summary>
        private static class As
        {
            public static readonly string FirstOccurrenceId = "FirstOccurrenceId";
            public static readonly string FirstOccurrenceStart = "FirstOccurrenceStart";
            public static readonly string LastOccurrenceId = "LastOccurrenceId";
            public static readonly string LastOccurrenceEnd = "LastOccurrenceEnd";
            public static readonly string AvgDuration = "AvgDuration";
            public static readonly string TotalNum = "TotalNum";
            public static readonly string MaxDuration = "MaxDuration";
            public static readonly string MaxDurationOccurrenceId = "MaxDurationOccurrenceId";
            public static readonly string AvgQueryDuration = "AvgQueryDuration";
            public static readonly string MaxQueryDuration = "MaxQueryDuration";
            public static readonly string MaxQueryDurationOccurrenceId = "MaxQueryDurationOccurrenceId";
        }
    }
}
