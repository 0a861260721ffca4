/*
 * Adds longest-request and longest-query columns to the per-view summary table in PostgreSQL and
 * replaces three stored procedures so that they fill these columns. Up first adds the four columns
 * with zero defaults, then redefines the procedures. The rebuild procedure recomputes every view's
 * row from the gateway request and query execution tables. The two aggregation procedures fold
 * pending journal rows into existing summary rows incrementally. They recompute a view from the
 * source tables when a removed entry may have been its current maximum.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20230203194409_TableauViewSummary_AddLongestRequestQueryDurations")]
    public partial class TableauViewSummary_AddLongestRequestQueryDurations : Migration
    {
        /// <summary>
        /// The steps run in order: the columns are added to the existing summary table first, then
        /// three CREATE OR REPLACE statements swap in new procedure bodies. Later calls to these
        /// procedures read and write the new columns. Each Sql call carries one whole procedure
        /// definition as a verbatim string, so doubled quotes inside it become the double-quoted,
        /// case-sensitive identifiers PostgreSQL needs for mixed-case column names.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing summary rows get a zero interval, which satisfies NOT NULL. A zero longest
            // duration also lets the first batch with a positive maximum win the greater-than
            // comparison in the gateway request upsert.
            migrationBuilder.AddColumn<TimeSpan>(
                name: "LongestRequestDuration",
                table: "tableauviewsummary",
                type: "interval",
                nullable: false,
                defaultValue: new TimeSpan(0, 0, 0, 0, 0));

            // Zero stands for no known longest request. The procedures also write 0 through
            // COALESCE when no matching request id is found, so the column never needs to be null.
            migrationBuilder.AddColumn<long>(
                name: "LongestRequestDurationId",
                table: "tableauviewsummary",
                type: "bigint",
                nullable: false,
                defaultValue: 0L);

            // A zero interval on existing rows means the first aggregated batch of query
            // executions with any positive duration replaces it in the upsert's greater-than
            // comparison.
            migrationBuilder.AddColumn<TimeSpan>(
                name: "QueryDurationMax",
                table: "tableauviewsummary",
                type: "interval",
                nullable: false,
                defaultValue: new TimeSpan(0, 0, 0, 0, 0));

            // Zero is the no-execution marker, and the procedures also fall back to it through
            // COALESCE. An Action 2 journal row matches this id only if its ExecutionId equals the
            // stored value.
            migrationBuilder.AddColumn<long>(
                name: "QueryDurationMaxId",
                table: "tableauviewsummary",
                type: "bigint",
                nullable: false,
                defaultValue: 0L);
            // Defines the full rebuild. One CREATE TABLE AS computes a fresh row for every view,
            // taking counts and sums from grouped CTEs. The longest request and longest query come
            // from DISTINCT ON, which keeps each view's first row in Duration DESC NULLS LAST
            // order; LAST_VALUE over the default frame then equals that top duration. Source
            // durations are millisecond numbers, so 1500 times interval '1 millisecond' gives 1.5
            // seconds. The DELETE CTEs run within the same statement and clear journal rows for
            // requests that have a view. The new table is constrained, swapped in by drop and
            // rename, and its trigger is recreated.
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE rebuild_tableauviewsummary()
    LANGUAGE plpgsql
AS
$$
BEGIN

    -- Calculate the new summary table
    CREATE TABLE tmp_tableauviewsummary AS
    WITH queries AS (SELECT g2.""TableauViewId"",
                            COUNT(qe.""Id"") AS ""QueryExecutionCount"",
                            COALESCE(SUM(qe.""Duration"") FILTER (WHERE qe.""Duration"" IS NOT NULL),
                                     0)    AS ""QueryExecutionDurationSum""
                     FROM tableaudataqueryexecution qe
                              JOIN gatewayrequest g2 ON qe.""GatewayRequestId"" = g2.""Id""
                     WHERE g2.""TableauViewId"" IS NOT NULL
                     GROUP BY g2.""TableauViewId""),
         requests AS (SELECT g.""TableauViewId"",
                             COUNT(g.""Id"") AS ""RequestCount"",
                             COALESCE(SUM(g.""Duration"") FILTER (WHERE g.""Duration"" IS NOT NULL),
                                      0)   AS ""RequestDurationSum""
                      FROM gatewayrequest g
                      WHERE g.""TableauViewId"" IS NOT NULL
                      GROUP BY g.""TableauViewId""),
         max_request_per_view AS (SELECT DISTINCT ON (""TableauViewId"") g.""Id""                          AS max_duration_request_id,
                                                                       ""TableauViewId""                 AS view_id,
                                                                       LAST_VALUE(""Duration"") OVER wnd AS max_duration
                                  FROM gatewayrequest g
                                      WINDOW wnd AS (
                                          PARTITION BY ""TableauViewId"" ORDER BY ""Duration"" DESC NULLS LAST
                                          )
                                  ORDER BY ""TableauViewId"", ""Duration"" DESC NULLS LAST),
         max_query_per_view AS (SELECT DISTINCT ON (""TableauViewId"") ex.""Id""                 AS max_duration_query_id,
                                                                     g2.""TableauViewId""                          AS view_id,
                                                                     LAST_VALUE(ex.""Duration"") OVER wnd AS max_query_duration
                                FROM tableaudataqueryexecution ex
                                         LEFT JOIN gatewayrequest g2 ON ex.""GatewayRequestId"" = g2.""Id""
                                WHERE ex.""GatewayRequestId"" IS NOT NULL
                                    WINDOW wnd AS (
                                        PARTITION BY g2.""TableauViewId"" ORDER BY ex.""Duration"" DESC NULLS LAST
                                        )
                                ORDER BY ""TableauViewId"", ex.""Duration"" DESC NULLS LAST),
         deletePendingQueryExecJournalRows AS (
             DELETE FROM tableaudataqueryexecutionviewleveljournal j
                 USING tableaudataqueryexecution e, gatewayrequest r
                 WHERE e.""Id"" = j.""ExecutionId""
                     AND r.""Id"" = e.""GatewayRequestId""
                     AND r.""TableauViewId"" IS NOT NULL),
         deletePendingGatewayRequestJournalRows AS (
             DELETE FROM gatewayrequestviewleveljournal j
                 USING gatewayrequest r
                 WHERE r.""Id"" = j.""GatewayRequestId""
                     AND r.""TableauViewId"" IS NOT NULL)
    SELECT v.""Id"",
           COALESCE(MAX(r.""RequestCount""), 0)                   AS ""RequestCount"",
           COALESCE(MAX(r.""RequestDurationSum""), 0)             AS ""RequestDurationSum"",
           COALESCE(MAX(q.""QueryExecutionCount""), 0)            AS ""QueryExecutionCount"",
           COALESCE(MAX(q.""QueryExecutionDurationSum""), 0)      AS ""QueryExecutionDurationSum"",
           NOW()                                                AS ""UpdatedAtUtc"",
           COALESCE(MAX(mr.max_duration_request_id), 0)         AS ""LongestRequestDurationId"",
           COALESCE(MAX(mr.max_duration) * interval '1 millisecond', '0 seconds'::interval) AS ""LongestRequestDuration"",
           COALESCE(MAX(mq.max_duration_query_id), 0)              AS ""QueryDurationMaxId"",
           COALESCE(MAX(mq.max_query_duration) * interval '1 millisecond ', '0 seconds'::interval) AS ""QueryDurationMax"",
           CASE
               WHEN COALESCE(MAX(r.""RequestDurationSum""), 0) = 0 OR COALESCE(MAX(r.""RequestCount""), 0) = 0
                   THEN 0
               ELSE MAX(r.""RequestDurationSum"") / MAX(r.""RequestCount"")
               END
                                                                AS ""RequestDurationAverage""
    FROM tableauview v
             LEFT JOIN queries q ON q.""TableauViewId"" = v.""Id""
             LEFT JOIN requests r ON r.""TableauViewId"" = v.""Id""
             LEFT JOIN max_request_per_view mr ON mr.view_id = v.""Id""
             left join max_query_per_view mq on mq.view_id = v.""Id""
    GROUP BY v.""Id"";

-- Alter to match the final table schema
    ALTER TABLE tmp_tableauviewsummary
        ADD CONSTRAINT ""PK_tmp_tableauviewsummary"" PRIMARY KEY (""Id""),
        ALTER COLUMN ""Id"" SET NOT NULL,
        ALTER COLUMN ""RequestCount"" SET NOT NULL,
        ALTER COLUMN ""RequestCount"" SET DEFAULT 0,
        ALTER COLUMN ""RequestDurationSum"" SET NOT NULL,
        ALTER COLUMN ""RequestDurationSum"" SET DEFAULT 0,
        ALTER COLUMN ""QueryExecutionCount"" SET NOT NULL,
        ALTER COLUMN ""QueryExecutionCount"" SET DEFAULT 0,
        ALTER COLUMN ""QueryExecutionDurationSum"" SET NOT NULL,
        ALTER COLUMN ""QueryExecutionDurationSum"" SET DEFAULT 0,
        ALTER COLUMN ""UpdatedAtUtc"" SET NOT NULL,
        ALTER COLUMN ""UpdatedAtUtc"" SET DEFAULT NOW(),
        ALTER COLUMN ""RequestDurationAverage"" SET NOT NULL,
        ALTER COLUMN ""RequestDurationAverage"" SET DEFAULT 0,
        ALTER COLUMN ""LongestRequestDurationId"" SET NOT NULL,
        ALTER COLUMN ""LongestRequestDurationId"" SET DEFAULT 0,
        ALTER COLUMN ""LongestRequestDuration"" SET NOT NULL,
        ALTER COLUMN ""LongestRequestDuration"" SET default '00:00:00'::interval,
        ALTER COLUMN ""QueryDurationMaxId"" SET NOT NULL,
        ALTER COLUMN ""QueryDurationMaxId"" SET DEFAULT 0,
        ALTER COLUMN ""QueryDurationMax"" SET NOT NULL,
        ALTER column ""QueryDurationMax"" set default '00:00:00'::interval;

-- Drop the old summary table
    DROP TABLE tableauviewsummary;

-- Rename the new table etc. to make final
    ALTER TABLE tmp_tableauviewsummary
        RENAME TO tableauviewsummary;
    ALTER TABLE tableauviewsummary
        RENAME CONSTRAINT ""PK_tmp_tableauviewsummary"" TO ""PK_tableauviewsummary"";

    -- (Re)create triggers on the replaced table
    CREATE TRIGGER update_tableauviewsummary_UpdatedAtUtc
        BEFORE UPDATE
        ON tableauviewsummary
        FOR EACH ROW
    EXECUTE PROCEDURE update_UpdatedAtUtc_column();

END;
$$;

");

            // Defines the query-execution journal drain. It snapshots journal rows with a view,
            // taking ViewId from the gateway request when the row lacks one. A view is set aside
            // when an Action 2 row targets its current QueryDurationMaxId; its journal rows are
            // deleted and it is later recomputed from the source tables. For the other views,
            // Action 1 totals minus Action 2 totals are added with a zero clamp: 2 s in and 0.5 s
            // out gives 1500 ms. The maximum and its id change only when the batch maximum is
            // larger. A batch with only removals yields 0 seconds, which keeps the stored maximum.
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE aggregate_queryexecutions_tableauviewsummary(INOUT latency interval[])
    LANGUAGE plpgsql
AS
$$

BEGIN

    -- snapshot of values.
    DROP TABLE IF EXISTS valuestoagg;
    CREATE TEMP TABLE valuestoagg AS
    SELECT *
    FROM (SELECT ""Id"",
                 COALESCE(""ViewId"", (SELECT g.""TableauViewId""
                                     FROM tableaudataqueryexecution ex
                                              JOIN gatewayrequest g ON ex.""GatewayRequestId"" = g.""Id""
                                     WHERE vlj.""ExecutionId"" = ex.""Id"")) AS ""ViewId"",
                 ""Action"",
                 ""Duration"",
                 ""InsertedAtUtc"",
                 ""ExecutionId""
          FROM tableaudataqueryexecutionviewleveljournal vlj) entries
    WHERE entries.""ViewId"" IS NOT NULL;

    -- When decrementing, if the query execution we are decrementing is the current TableauViewSummary QueryDurationMaxId.
    -- We will need to max() all the query executions for that view, to find the new Max().
    DROP TABLE IF EXISTS summaries_to_recalculate;
    CREATE TEMP TABLE summaries_to_recalculate AS (SELECT va.""ViewId""
                                                   FROM valuestoagg va
                                                            LEFT JOIN tableauviewsummary sm ON sm.""Id"" = va.""ViewId""
                                                   WHERE va.""Action"" = 2
                                                     AND va.""ExecutionId"" = sm.""QueryDurationMaxId"");

    DELETE FROM tableaudataqueryexecutionviewleveljournal j
        WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg WHERE ""ViewId"" IN (SELECT * FROM summaries_to_recalculate));

    DELETE FROM valuestoagg vs WHERE vs.""ViewId"" IN (SELECT * FROM summaries_to_recalculate);

    WITH deleted AS (
        DELETE FROM tableaudataqueryexecutionviewleveljournal j
            WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)),
         totalsincrement AS (SELECT v.""ViewId""                                       AS viewid,
                                    (EXTRACT(EPOCH FROM (SUM(v.""Duration""))) * 1000) AS duration,
                                    MAX(""Duration"")                                  AS max_duration,
                                    COUNT(*)                                         AS count
                             FROM valuestoagg v
                             WHERE v.""Action"" = 1
                             GROUP BY v.""ViewId""),
         max_duration_query AS (SELECT inc.viewid,
                                       (SELECT agg.""ExecutionId""
                                        FROM valuestoagg agg
                                        WHERE inc.viewid = agg.""ViewId""
                                          AND inc.max_duration = agg.""Duration""
                                        LIMIT 1) AS execution_id
                                FROM totalsincrement inc),
         totalsdecrement AS (SELECT v.""ViewId""                                       AS viewid,
                                    (EXTRACT(EPOCH FROM (SUM(v.""Duration""))) * 1000) AS duration,
                                    COUNT(*)                                         AS count
                             FROM valuestoagg v
                             WHERE v.""Action"" = 2
                             GROUP BY v.""ViewId""),
         totalagg AS (SELECT COALESCE(i.viewid, D.viewid)                      AS viewid,
                             COALESCE(i.duration, 0) - COALESCE(D.duration, 0) AS duration,
                             COALESCE(i.count, 0) - COALESCE(D.count, 0)       AS count,
                             coalesce(i.max_duration, '0 seconds'::interval)    as max_duration,
                             COALESCE(mdq.execution_id, 0)                     AS max_duration_query_id
                      FROM totalsIncrement i
                               FULL JOIN totalsdecrement D ON i.viewid = D.viewid
                               LEFT JOIN max_duration_query mdq ON mdq.""viewid"" = i.viewid)

    INSERT
    INTO tableauviewsummary AS vs (""Id"", ""QueryExecutionDurationSum"", ""QueryExecutionCount"", ""QueryDurationMax"",
                                   ""QueryDurationMaxId"")
    SELECT totalagg.viewid, totalagg.duration, totalagg.count, totalagg.max_duration, totalagg.max_duration_query_id
    FROM totalagg
    WHERE EXISTS(SELECT 1 FROM tableauview WHERE ""Id"" = totalagg.viewid)
    ORDER BY viewid
    ON CONFLICT (""Id"")
        DO UPDATE
        SET ""QueryExecutionDurationSum"" = GREATEST(
                    vs.""QueryExecutionDurationSum"" + excluded.""QueryExecutionDurationSum"",
                    0),
            ""QueryExecutionCount""       = GREATEST(vs.""QueryExecutionCount"" + excluded.""QueryExecutionCount"", 0),
            ""QueryDurationMax""          =
                CASE
                    WHEN excluded.""QueryDurationMax"" > vs.""QueryDurationMax""
                        THEN GREATEST(excluded.""QueryDurationMax"", '0 seconds'::interval)
                    ELSE
                        GREATEST(vs.""QueryDurationMax"", '0 seconds'::interval)
                        end,
            ""QueryDurationMaxId""        =
                CASE
                    WHEN excluded.""QueryDurationMax"" > vs.""QueryDurationMax""
                        THEN GREATEST(excluded.""QueryDurationMaxId"", 0)
                    else
                        Greatest(vs.""QueryDurationMaxId"", 0)
                    END;

    WITH query_executions_by_viewid AS (SELECT g2.""TableauViewId""                                 AS viewid,
                                               COALESCE(SUM(ex.""Duration""), 0)                    AS duration,
                                               (MAX(ex.""Duration"") * interval '1 millisecond')     AS max_duration_interval,
                                               MAX(ex.""Duration"")                                 AS max_duration_int,
                                               COALESCE(COUNT(ex.""Id""), 0)                        AS count
                                        FROM tableaudataqueryexecution ex
                                                 INNER JOIN gatewayrequest g2 ON ex.""GatewayRequestId"" = g2.""Id""
                                        WHERE g2.""TableauViewId"" IN (SELECT * FROM summaries_to_recalculate)
                                        GROUP BY g2.""TableauViewId""),
         max_duration_query AS (SELECT inc.viewid,
                                       (SELECT ex.""Id""
                                        FROM tableaudataqueryexecution ex
                                                 INNER JOIN gatewayrequest g3 ON ex.""GatewayRequestId"" = g3.""Id""
                                        WHERE inc.viewid = g3.""TableauViewId""
                                          AND inc.max_duration_int = ex.""Duration""
                                        LIMIT 1) AS execution_id
                                FROM query_executions_by_viewid inc)

    INSERT
    INTO tableauviewsummary AS vs (""Id"", ""QueryExecutionDurationSum"", ""QueryExecutionCount"", ""QueryDurationMax"",
                                   ""QueryDurationMaxId"")
    SELECT qex.viewid, qex.duration, qex.count, qex.max_duration_interval, mdq.execution_id
    FROM query_executions_by_viewid AS qex
             LEFT JOIN max_duration_query AS mdq ON mdq.viewid = qex.viewid
    WHERE EXISTS(SELECT 1 FROM tableauview WHERE ""Id"" = qex.viewid)
    ORDER BY viewid
    ON CONFLICT (""Id"")
        DO UPDATE
        SET ""QueryExecutionDurationSum"" = GREATEST(
                excluded.""QueryExecutionDurationSum"", 0),
            ""QueryExecutionCount""       = GREATEST(excluded.""QueryExecutionCount"", 0),
            ""QueryDurationMax""          = GREATEST(excluded.""QueryDurationMax"", '0 seconds'::interval),
            ""QueryDurationMaxId""        = GREATEST(excluded.""QueryDurationMaxId"", 0);

    latency = ARRAY(SELECT NOW() - ""InsertedAtUtc"" FROM valuestoagg)::interval[];

END

$$;


");

            // Defines the same drain for gateway request journal rows, and it also maintains
            // RequestDurationAverage. A view is set aside for recomputation when an Action 2 row's
            // Duration equals its current LongestRequestDuration. The upsert's average uses the
            // combined sum and count: 1000 ms over 4 requests plus a batch of 500 ms over 1 gives
            // 1500 / 5 = 300. The average is 0 if either clamped total is zero. Recomputation
            // overwrites sums, count, average and longest request with values read directly from
            // gatewayrequest. INOUT latency returns NOW() minus InsertedAtUtc for each snapshot
            // row that was folded in.
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE aggregate_gatewayrequestjournalentries_tableauviewsummary(INOUT latency interval[])
    LANGUAGE plpgsql
AS
$$

BEGIN

    -- snapshot of values.
    DROP TABLE IF EXISTS valuestoagg;
    CREATE TEMP TABLE valuestoagg AS
    SELECT *
    FROM (SELECT ""Id"",
                 COALESCE(""ViewId"", (SELECT ""TableauViewId""
                                     FROM gatewayrequest g
                                     WHERE g.""Id"" = j.""GatewayRequestId"")) AS ""ViewId"",
                 ""Action"",
                 ""Duration"",
                 ""GatewayRequestId"",
                 ""InsertedAtUtc""
          FROM gatewayrequestviewleveljournal j) entries
    WHERE entries.""ViewId"" IS NOT NULL;

    -- When decrementing, if the query execution we are decrementing is the current TableauViewSummary LongestRequestId.
    -- We will need to max() all the gatewayrequest for that view, to find the new Max().
    DROP TABLE IF EXISTS summaries_to_recalculate;
    CREATE TEMP TABLE summaries_to_recalculate AS (SELECT va.""ViewId""
                                                   FROM valuestoagg va
                                                            LEFT JOIN tableauviewsummary sm ON sm.""Id"" = va.""ViewId""
                                                   WHERE va.""Action"" = 2
                                                     AND va.""Duration"" = sm.""LongestRequestDuration"");

    DELETE FROM gatewayrequestviewleveljournal j
        WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg WHERE ""ViewId"" IN (SELECT * FROM summaries_to_recalculate));

    DELETE FROM valuestoagg vs WHERE vs.""ViewId"" IN (SELECT * FROM summaries_to_recalculate);

    WITH deleted AS (
        DELETE FROM gatewayrequestviewleveljournal j
            WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)),
         totalsincrement AS (SELECT valuestoagg.""ViewId""                                          viewid,
                                    (EXTRACT(EPOCH FROM (SUM(valuestoagg.""Duration""))) * 1000) AS duration,
                                    COUNT(*)                                                   AS count,
                                    MAX(""Duration"")                                            AS max_duration
                             FROM valuestoagg
                             WHERE valuestoagg.""Action"" = 1
                             GROUP BY valuestoagg.""ViewId""),
         max_duration_request AS (SELECT inc.viewid,
                                         (SELECT agg.""GatewayRequestId""
                                          FROM valuestoagg agg
                                          WHERE inc.viewid = agg.""ViewId""
                                            AND inc.max_duration = agg.""Duration""
                                          LIMIT 1) AS request_id
                                  FROM totalsincrement inc),
         totalsdecrement AS (SELECT valuestoagg.""ViewId""                                          viewid,
                                    (EXTRACT(EPOCH FROM (SUM(valuestoagg.""Duration""))) * 1000) AS duration,
                                    COUNT(*)                                                   AS count
                             FROM valuestoagg
                             WHERE valuestoagg.""Action"" = 2
                             GROUP BY valuestoagg.""ViewId""),
         totalagg AS (SELECT COALESCE(i.viewid, d.viewid)                      AS viewid,
                             COALESCE(i.duration, 0) - COALESCE(d.duration, 0) AS duration,
                             COALESCE(i.count, 0) - COALESCE(d.count, 0)       AS count,
                             COALESCE(i.max_duration, '0 seconds')                                   AS max_duration
                      FROM totalsincrement i
                               FULL JOIN totalsdecrement d ON i.viewid = d.viewid)
    INSERT
    INTO tableauviewsummary AS vs (""Id"", ""RequestDurationSum"", ""RequestCount"", ""RequestDurationAverage"",
                                   ""LongestRequestDuration"", ""LongestRequestDurationId"")
    SELECT totalagg.viewid,
           totalagg.duration,
           totalagg.count,
           CASE
               WHEN totalagg.duration < 1 OR totalagg.count < 1
                   THEN 0
               ELSE
                   totalagg.duration / totalagg.count
               END,
           totalagg.max_duration,
           coalesce(mr.request_id, 0)
    FROM totalagg
             LEFT JOIN max_duration_request mr ON totalagg.viewid = mr.viewid
    WHERE EXISTS(SELECT 1 FROM tableauview WHERE ""Id"" = totalagg.viewid)
    ORDER BY viewid
    ON CONFLICT (""Id"")
        DO UPDATE
        SET ""RequestDurationSum""       = GREATEST(vs.""RequestDurationSum"" + excluded.""RequestDurationSum"", 0),
            ""RequestCount""             = GREATEST(vs.""RequestCount"" + excluded.""RequestCount"", 0),
            ""RequestDurationAverage""   =
                CASE
                    WHEN GREATEST(vs.""RequestDurationSum"" + excluded.""RequestDurationSum"", 0) = 0 OR
                         GREATEST(vs.""RequestCount"" + excluded.""RequestCount"", 0) = 0
                        THEN 0
                    ELSE (vs.""RequestDurationSum"" + excluded.""RequestDurationSum"") /
                         (vs.""RequestCount"" + excluded.""RequestCount"")
                    END,
            ""LongestRequestDuration""   =
                CASE
                    WHEN  excluded.""LongestRequestDuration"" > vs.""LongestRequestDuration""
                        THEN excluded.""LongestRequestDuration""
                    ELSE
                        vs.""LongestRequestDuration""
                    END,
            ""LongestRequestDurationId"" =
                CASE
                    WHEN excluded.""LongestRequestDuration"" > vs.""LongestRequestDuration""
                        THEN excluded.""LongestRequestDurationId""
                    ELSE
                        vs.""LongestRequestDurationId""
                    END;

    WITH request_by_viewid AS (SELECT g2.""TableauViewId""                                 AS viewid,
                                      COALESCE(SUM(g2.""Duration""), 0)                    AS duration,
                                      (MAX(g2.""Duration"") * interval '1 millisecond')     AS max_duration_interval,
                                      MAX(g2.""Duration"")                                 AS max_duration_int,
                                      COALESCE(COUNT(g2.""Id""), 0)                        AS count
                               FROM gatewayrequest g2
                               WHERE g2.""TableauViewId"" IN (SELECT * FROM summaries_to_recalculate)
                               GROUP BY g2.""TableauViewId""),
         max_duration_request AS (SELECT inc.viewid, COALESCE(
                                         (SELECT g2.""Id""
                                          FROM gatewayrequest g2
                                          WHERE inc.viewid = g2.""TableauViewId""
                                            AND inc.max_duration_int = g2.""Duration""
                                          LIMIT 1), 0) AS request_id
                                  FROM request_by_viewid inc)
    INSERT
    INTO tableauviewsummary AS vs (""Id"", ""RequestDurationSum"", ""RequestCount"", ""RequestDurationAverage"",
                                   ""LongestRequestDuration"", ""LongestRequestDurationId"")
    SELECT r.viewid,
           r.duration,
           r.count,
           CASE
               WHEN r.duration < 1 OR r.count < 1
                   THEN 0
               ELSE
                   r.duration / r.count
               END,
           r.max_duration_interval,
           mdr.request_id
    FROM request_by_viewid r
             LEFT JOIN max_duration_request AS mdr ON mdr.viewid = r.viewid
    ON CONFLICT (""Id"")
        DO UPDATE
        SET ""RequestDurationSum""       = GREATEST(excluded.""RequestDurationSum"", 0),
            ""RequestCount""             = GREATEST(excluded.""RequestCount"", 0),
            ""RequestDurationAverage""   =
                CASE
                    WHEN GREATEST(excluded.""RequestDurationSum"", 0) = 0 OR
                         GREATEST(excluded.""RequestCount"", 0) = 0
                        THEN 0
                    ELSE excluded.""RequestDurationSum"" / excluded.""RequestCount""
                    END,
            ""LongestRequestDuration""   = Greatest(excluded.""LongestRequestDuration"", '0 seconds'::interval),
            ""LongestRequestDurationId"" = Greatest(excluded.""LongestRequestDurationId"", 0);

    latency = ARRAY(SELECT NOW() - ""InsertedAtUtc"" FROM valuestoagg)::interval[];

END

$$;

");
        }
    }
}
