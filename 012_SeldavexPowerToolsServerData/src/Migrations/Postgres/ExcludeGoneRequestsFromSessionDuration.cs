/*
 * Changes three PostgreSQL routines so that gateway requests answered with status 410 stop
 * counting toward per-session summaries, and Down puts back the unfiltered versions. The trigger
 * function writes journal rows as requests are inserted. The aggregation procedure drains the
 * session-level journal into vizqlsessionsummary, adding increments and fully recomputing sessions
 * flagged with Action 3. The rebuild procedure truncates the summary and recomputes every session
 * from gatewayrequest. All three filters must match, or incremental and full results would
 * disagree. Replacing routines leaves stored summary rows untouched, so they reflect the new rule
 * only after a rebuild or recalculation, and each Sql call passes false so it runs inside the
 * migration transaction.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Aggregation procedure changes so we don't count the gone requests for the total session time
    /// </summary>
    /// <inheritdoc />
    public partial class ExcludeGoneRequestsFromSessionDuration : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Full rebuild: empties vizqlsessionsummary and regroups every gatewayrequest row that
            // has a session id. The ResponseCode IS NULL test is needed because NULL != 410 yields
            // NULL, which would drop requests that have no code. Session duration is the span from
            // the earliest start to the latest end in milliseconds: start 10:00:00.000 and end
            // 10:00:02.500 give 2.5 × 1000 = 2500. If either timestamp is null the span is null
            // and COALESCE stores 0. The clear_journal_table CTE runs even though nothing reads
            // it, emptying the session journal in the same statement so a later incremental run
            // cannot add those requests a second time.
            migrationBuilder.Sql(@"CREATE OR REPLACE PROCEDURE public.rebuild_vizqlsessionsummary(
	)
LANGUAGE 'plpgsql'
AS $BODY$

BEGIN

    TRUNCATE TABLE vizqlsessionsummary;

    WITH tmp_vizqlsessionsummary AS (
        SELECT g.""VizQLSessionId""                  AS ""VizQLSessionId"",
               SUM(g.""Duration"")                   AS duration,
               COUNT(*)                            AS count,
               MAX(g.""TableauUsername"")            AS tableauusername,
               MAX(g.""TableauUserDomain"")          AS tableauuserdomain,
               MAX(g.""EndTimestampUtc"")            AS maxendtime,
               MIN(g.""StartTimestampUtc"")          AS minstarttime,
               MAX(g.""StartTimestampUtc"")          AS maxstarttime,
               MAX(g.""Duration"")                   AS maxduration,
               MAX(g.""InitialLoadRequestCategory"") AS worstinitialload
        FROM gatewayrequest g
        WHERE g.""VizQLSessionId"" IS NOT NULL
        AND (g.""ResponseCode"" is null OR g.""ResponseCode"" != 410) -- HTTP GONE
        GROUP BY g.""VizQLSessionId""
    ),
     clear_journal_table AS (
         DELETE FROM gatewayrequestsessionleveljournal WHERE TRUE
     )
    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""SessionDuration"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""TableauUsername"",
                                   ""TableauUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           duration,
           COALESCE(CAST((EXTRACT('epoch' FROM maxendtime) - EXTRACT('epoch' FROM minstarttime)) *
                1000 AS bigint), 0)
               AS sessionDuration,
           count,
           maxstarttime,
           maxduration,
           tableauusername,
           tableauuserdomain,
           minstarttime,
           maxendtime,
           coalesce(worstinitialload, 0)
    FROM tmp_vizqlsessionsummary;

END;

$BODY$;", false);

            // Row trigger function for gatewayrequest inserts. Every request gets a view-level
            // journal row with Action 1, so view totals still include 410 responses, and only the
            // session-level journal is filtered. Duration arrives in milliseconds and becomes an
            // interval by multiplying by one millisecond, so 1500 turns into 00:00:01.5. The
            // session journal row does not set WorstInitialLoadCategory; when that column is null,
            // the aggregation procedure's COALESCE turns it into 0. Requests with a null session
            // id are journaled only at view level. Returning NEW leaves the inserted row
            // unchanged.
            migrationBuilder.Sql(@"
create or replace function gatewayrequest_journal_increment() returns trigger
    cost 1
    language plpgsql
as
$$
BEGIN

    insert into gatewayrequestviewleveljournal(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"")
    values(new.""TableauViewId"",
            new.""Id"",
            1,
            new.""Duration"" * '1 millisecond'::interval);

    -- Journal requests to the session, as long as it is not HTTP GONE
    if (new.""VizQLSessionId"" is not null AND (new.""ResponseCode"" is null OR new.""ResponseCode"" != 410))
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"", ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""TableauUsername"", ""TableauUserDomain"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""TableauUsername"",
                new.""TableauUserDomain"");
    END IF;
    return new;

    END
$$;
", false);

            // Incremental aggregation. valuestoagg snapshots the journal, and the delete removes
            // only snapshot Ids, so rows journaled during the run wait for the next call. For each
            // session, Action 1 rows are summed with intervals turned into milliseconds, then
            // upserted. Sums and counts add, extremes use GREATEST or LEAST, and the span is
            // recomputed from the merged bounds: stored 10:00:00–10:00:05 plus new
            // 10:00:03–10:00:09 gives 9000. Sessions with Action 3 entries are then rebuilt from
            // gatewayrequest and overwritten outright, so this second upsert must stay last.
            // latency returns NOW() minus InsertedAtUtc for each snapshot row.
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE aggregate_gatewayrequestjournalentries_vizqlsessionsummary(INOUT latency interval[])
    LANGUAGE plpgsql
AS
$$
BEGIN
    -- snapshot of values.
    DROP TABLE IF EXISTS valuestoagg;
    CREATE TEMP TABLE valuestoagg AS

    SELECT ""Id"",
           ""VizQLSessionId"",
           ""Action"",
           ""RequestDuration"",
           ""GatewayRequestId"",
           ""InsertedAtUtc"",
           ""TableauUsername"",
           ""TableauUserDomain"",
           ""StartTimestampUtc"",
           ""EndTimestampUtc"",
           ""WorstInitialLoadCategory""
    FROM gatewayrequestsessionleveljournal vlj
    WHERE ""VizQLSessionId"" IS NOT NULL;

    DROP TABLE IF EXISTS sessionstorecalc;
    CREATE TEMP TABLE sessionstorecalc
    AS (
        SELECT vs.""Id""                                          AS ""VizQLSessionId"",
               SUM(g.""Duration"")                                AS requestDuration,
               COUNT(*)                                         AS requestCount,
               MAX(g.""TableauUsername"")                         AS tableauusername,
               MAX(g.""TableauUserDomain"")                       AS tableauuserdomain,
               MAX(g.""EndTimestampUtc"")                         AS latestEndTimestampUtc,
               MIN(g.""StartTimestampUtc"")                       AS earliestStartTimestampUtc,
               MAX(g.""StartTimestampUtc"")                       AS latestRequestStartTimestampUtc,
               MAX(g.""Duration"")                                AS longestRequestDuration,
               COALESCE(MAX(g.""InitialLoadRequestCategory""), 0) AS worstinitialloadcategory
        FROM gatewayrequest g
                 JOIN vizqlsession vs ON g.""VizQLSessionId"" = vs.""Id""
        WHERE vs.""Id"" IN (SELECT DISTINCT ""VizQLSessionId""
                          FROM gatewayrequestsessionleveljournal vlj
                          WHERE vlj.""Action"" = 3)
        AND (g.""ResponseCode"" is null OR g.""ResponseCode"" != 410) -- HTTP GONE
        GROUP BY vs.""Id""
    );

    WITH deleted AS (
        DELETE
            FROM gatewayrequestsessionleveljournal j
                WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
    ),
         totalsincrement AS (
             SELECT v.""VizQLSessionId""                                      AS ""VizQLSessionId"",
                    EXTRACT(EPOCH FROM (SUM(COALESCE(v.""RequestDuration"", INTERVAL '0 SEC')))) * 1000
                                                                            AS requestDuration,
                    COUNT(DISTINCT ""GatewayRequestId"")                      AS requestCount,
                    MAX(""TableauUsername"")                                  AS tableauusername,
                    MAX(""TableauUserDomain"")                                AS tableauuserdomain,
                    MAX(""EndTimestampUtc"")                                  AS latestEndTimestampUtc,
                    MIN(""StartTimestampUtc"")                                AS earliestStartTimestampUtc,
                    MAX(""StartTimestampUtc"")                                AS latestRequestStartTimestampUtc,
                    (EXTRACT(EPOCH FROM (MAX(v.""RequestDuration""))) * 1000) AS longestRequestDuration,
                    COALESCE(MAX(v.""WorstInitialLoadCategory""), 0)          AS worstinitialloadcategory
             FROM valuestoagg v
             WHERE v.""Action"" = 1
             GROUP BY v.""VizQLSessionId""
         )
    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""TableauUsername"",
                                   ""TableauUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM totalsincrement
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = vs.""RequestDurationSum"" + COALESCE(excluded.""RequestDurationSum"", 0),
            ""RequestCount""                   = vs.""RequestCount"" + COALESCE(excluded.""RequestCount"", 0),
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration""         = GREATEST(vs.""LongestRequestDuration"",
                                                        excluded.""LongestRequestDuration""),
            ""TableauUsername""                = GREATEST(vs.""TableauUsername"", excluded.""TableauUsername""),
            ""TableauUserDomain""              = GREATEST(vs.""TableauUserDomain"", excluded.""TableauUserDomain""),
            ""StartTimestampUtc""              = LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""),
            ""EndTimestampUtc""                = GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""),
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM
                                         GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""))
                                 -
                                 EXTRACT('epoch' FROM
                                         LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""))
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = GREATEST(vs.""WorstInitialLoadCategory"",
                                                        excluded.""WorstInitialLoadCategory"");

    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""TableauUsername"",
                                   ""TableauUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM sessionstorecalc
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = excluded.""RequestDurationSum"",
            ""RequestCount""                   = excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = excluded.""LatestRequestStartTimestampUtc"",
            ""LongestRequestDuration""         = excluded.""LongestRequestDuration"",
            ""TableauUsername""                = excluded.""TableauUsername"",
            ""TableauUserDomain""              = excluded.""TableauUserDomain"",
            ""StartTimestampUtc""              = excluded.""StartTimestampUtc"",
            ""EndTimestampUtc""                = excluded.""EndTimestampUtc"",
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM excluded.""EndTimestampUtc"")
                                 -
                                 EXTRACT('epoch' FROM excluded.""StartTimestampUtc"")
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = excluded.""WorstInitialLoadCategory"";

    latency = ARRAY(SELECT NOW() - ""InsertedAtUtc"" FROM valuestoagg)::interval[];

END
$$;
", false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down restores the rebuild without the 410 filter. Gone requests again add to
            // RequestDurationSum and RequestCount, can raise LongestRequestDuration and can widen
            // the start-to-end span. Like Up, it only swaps the procedure definition. Summary rows
            // already stored keep their values until the procedure is called, and calling it also
            // empties the session journal again.
            migrationBuilder.Sql(@"CREATE OR REPLACE PROCEDURE public.rebuild_vizqlsessionsummary(
	)
LANGUAGE 'plpgsql'
AS $BODY$

BEGIN

    TRUNCATE TABLE vizqlsessionsummary;

    WITH tmp_vizqlsessionsummary AS (
        SELECT g.""VizQLSessionId""                  AS ""VizQLSessionId"",
               SUM(g.""Duration"")                   AS duration,
               COUNT(*)                            AS count,
               MAX(g.""TableauUsername"")            AS tableauusername,
               MAX(g.""TableauUserDomain"")          AS tableauuserdomain,
               MAX(g.""EndTimestampUtc"")            AS maxendtime,
               MIN(g.""StartTimestampUtc"")          AS minstarttime,
               MAX(g.""StartTimestampUtc"")          AS maxstarttime,
               MAX(g.""Duration"")                   AS maxduration,
               MAX(g.""InitialLoadRequestCategory"") AS worstinitialload
        FROM gatewayrequest g
        WHERE g.""VizQLSessionId"" IS NOT NULL
        GROUP BY g.""VizQLSessionId""
    ),
     clear_journal_table AS (
         DELETE FROM gatewayrequestsessionleveljournal WHERE TRUE
     )
    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""SessionDuration"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""TableauUsername"",
                                   ""TableauUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           duration,
           COALESCE(CAST((EXTRACT('epoch' FROM maxendtime) - EXTRACT('epoch' FROM minstarttime)) *
                1000 AS bigint), 0)
               AS sessionDuration,
           count,
           maxstarttime,
           maxduration,
           tableauusername,
           tableauuserdomain,
           minstarttime,
           maxendtime,
           coalesce(worstinitialload, 0)
    FROM tmp_vizqlsessionsummary;

END;

$BODY$;", false);
            // Restores the trigger function that journals every request with a session id at
            // session level, whatever its response code. The view-level journal row, its Action 1
            // value and the millisecond-to-interval conversion are written the same way in both
            // versions. Session journal rows already written under the filtered version are not
            // backfilled, so 410 requests inserted while Up was applied stay absent from session
            // increments.
            migrationBuilder.Sql(@"
create or replace function gatewayrequest_journal_increment() returns trigger
    cost 1
    language plpgsql
as
$$
BEGIN

    insert into gatewayrequestviewleveljournal(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"")
    values(new.""TableauViewId"",
            new.""Id"",
            1,
            new.""Duration"" * '1 millisecond'::interval);
            if (new.""VizQLSessionId"" is not null)
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"", ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""TableauUsername"", ""TableauUserDomain"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""TableauUsername"",
                new.""TableauUserDomain"");
            END IF;
            return new;

            END
$$;
", false);
            // Restores the aggregation procedure whose Action 3 recalculation reads all of a
            // session's gatewayrequest rows, 410 included. Its snapshot, increment and overwrite
            // steps match the Up version, so the only difference is which requests enter the
            // recomputed totals. Journal rows written under either trigger version are processed
            // as they stand. The latency output is still one interval per snapshot row, measured
            // from NOW(), which in PostgreSQL is the start time of the current transaction.
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE aggregate_gatewayrequestjournalentries_vizqlsessionsummary(INOUT latency interval[])
    LANGUAGE plpgsql
AS
$$
BEGIN
    -- snapshot of values.
    DROP TABLE IF EXISTS valuestoagg;
    CREATE TEMP TABLE valuestoagg AS

    SELECT ""Id"",
           ""VizQLSessionId"",
           ""Action"",
           ""RequestDuration"",
           ""GatewayRequestId"",
           ""InsertedAtUtc"",
           ""TableauUsername"",
           ""TableauUserDomain"",
           ""StartTimestampUtc"",
           ""EndTimestampUtc"",
           ""WorstInitialLoadCategory""
    FROM gatewayrequestsessionleveljournal vlj
    WHERE ""VizQLSessionId"" IS NOT NULL;

    DROP TABLE IF EXISTS sessionstorecalc;
    CREATE TEMP TABLE sessionstorecalc
    AS (
        SELECT vs.""Id""                                          AS ""VizQLSessionId"",
               SUM(g.""Duration"")                                AS requestDuration,
               COUNT(*)                                         AS requestCount,
               MAX(g.""TableauUsername"")                         AS tableauusername,
               MAX(g.""TableauUserDomain"")                       AS tableauuserdomain,
               MAX(g.""EndTimestampUtc"")                         AS latestEndTimestampUtc,
               MIN(g.""StartTimestampUtc"")                       AS earliestStartTimestampUtc,
               MAX(g.""StartTimestampUtc"")                       AS latestRequestStartTimestampUtc,
               MAX(g.""Duration"")                                AS longestRequestDuration,
               COALESCE(MAX(g.""InitialLoadRequestCategory""), 0) AS worstinitialloadcategory
        FROM gatewayrequest g
                 JOIN vizqlsession vs ON g.""VizQLSessionId"" = vs.""Id""
        WHERE vs.""Id"" IN (SELECT DISTINCT ""VizQLSessionId""
                          FROM gatewayrequestsessionleveljournal vlj
                          WHERE vlj.""Action"" = 3)
        GROUP BY vs.""Id""
    );

    WITH deleted AS (
        DELETE
            FROM gatewayrequestsessionleveljournal j
                WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
    ),
         totalsincrement AS (
             SELECT v.""VizQLSessionId""                                      AS ""VizQLSessionId"",
                    EXTRACT(EPOCH FROM (SUM(COALESCE(v.""RequestDuration"", INTERVAL '0 SEC')))) * 1000
                                                                            AS requestDuration,
                    COUNT(DISTINCT ""GatewayRequestId"")                      AS requestCount,
                    MAX(""TableauUsername"")                                  AS tableauusername,
                    MAX(""TableauUserDomain"")                                AS tableauuserdomain,
                    MAX(""EndTimestampUtc"")                                  AS latestEndTimestampUtc,
                    MIN(""StartTimestampUtc"")                                AS earliestStartTimestampUtc,
                    MAX(""StartTimestampUtc"")                                AS latestRequestStartTimestampUtc,
                    (EXTRACT(EPOCH FROM (MAX(v.""RequestDuration""))) * 1000) AS longestRequestDuration,
                    COALESCE(MAX(v.""WorstInitialLoadCategory""), 0)          AS worstinitialloadcategory
             FROM valuestoagg v
             WHERE v.""Action"" = 1
             GROUP BY v.""VizQLSessionId""
         )
    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""TableauUsername"",
                                   ""TableauUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM totalsincrement
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = vs.""RequestDurationSum"" + COALESCE(excluded.""RequestDurationSum"", 0),
            ""RequestCount""                   = vs.""RequestCount"" + COALESCE(excluded.""RequestCount"", 0),
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration""         = GREATEST(vs.""LongestRequestDuration"",
                                                        excluded.""LongestRequestDuration""),
            ""TableauUsername""                = GREATEST(vs.""TableauUsername"", excluded.""TableauUsername""),
            ""TableauUserDomain""              = GREATEST(vs.""TableauUserDomain"", excluded.""TableauUserDomain""),
            ""StartTimestampUtc""              = LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""),
            ""EndTimestampUtc""                = GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""),
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM
                                         GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""))
                                 -
                                 EXTRACT('epoch' FROM
                                         LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""))
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = GREATEST(vs.""WorstInitialLoadCategory"",
                                                        excluded.""WorstInitialLoadCategory"");

    INSERT
    INTO vizqlsessionsummary AS vs(""Id"",
                                   ""RequestDurationSum"",
                                   ""RequestCount"",
                                   ""LatestRequestStartTimestampUtc"",
                                   ""LongestRequestDuration"",
                                   ""TableauUsername"",
                                   ""TableauUserDomain"",
                                   ""StartTimestampUtc"",
                                   ""EndTimestampUtc"",
                                   ""SessionDuration"",
                                   ""WorstInitialLoadCategory"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           COALESCE(EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc), 0) *
           1000,
           worstinitialloadcategory
    FROM sessionstorecalc
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = excluded.""RequestDurationSum"",
            ""RequestCount""                   = excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = excluded.""LatestRequestStartTimestampUtc"",
            ""LongestRequestDuration""         = excluded.""LongestRequestDuration"",
            ""TableauUsername""                = excluded.""TableauUsername"",
            ""TableauUserDomain""              = excluded.""TableauUserDomain"",
            ""StartTimestampUtc""              = excluded.""StartTimestampUtc"",
            ""EndTimestampUtc""                = excluded.""EndTimestampUtc"",
            ""SessionDuration""                =
                COALESCE((
                                 EXTRACT('epoch' FROM excluded.""EndTimestampUtc"")
                                 -
                                 EXTRACT('epoch' FROM excluded.""StartTimestampUtc"")
                             ) * 1000, 0),
            ""WorstInitialLoadCategory""       = excluded.""WorstInitialLoadCategory"";

    latency = ARRAY(SELECT NOW() - ""InsertedAtUtc"" FROM valuestoagg)::interval[];

END
$$;
", false);
        }
    }
}
