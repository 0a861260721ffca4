/*
 * Replaces two PostgreSQL routines through raw SQL. One is the procedure that folds rows of
 * gatewayrequestsessionleveljournal into vizqlsessionsummary, and the other is the trigger
 * function that appends those journal rows. Up installs versions that carry
 * WorstInitialLoadCategory from the journal into the summary and wrap sums and durations in
 * COALESCE. Down re-creates both routines without that column and without those guards. Every
 * statement uses CREATE OR REPLACE, so it overwrites any existing definition and leaves tables and
 * columns untouched.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class ServerHealthFixSessionNullException : Migration
    {
        /// <summary>
        /// Passing false as the second Sql argument keeps each statement inside the migration's
        /// transaction, so both routines commit or fail together with the migration. Table and
        /// column references inside PL/pgSQL bodies resolve only when the body runs, so the order
        /// of the two statements carries no dependency. The procedure first snapshots the journal
        /// into valuestoagg and fully recomputes sessions flagged by Action 3 rows into
        /// sessionstorecalc. It then deletes the snapshotted rows, upserts increments from Action 1
        /// rows, and finally overwrites the recomputed sessions. Because that overwrite runs last,
        /// a full recomputation always wins over an increment for the same session.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {  
            // Only journal rows with a non-null VizQLSessionId enter the snapshot, so rows without
            // one are never aggregated or deleted by this procedure. The DELETE sits in a CTE that
            // nothing reads, but PostgreSQL still executes data-modifying CTEs. Filtering that
            // DELETE by snapshot Id leaves rows inserted after the snapshot for the next call. As
            // an example, take session 42 with Action 1 rows of 2 s and 3 s for requests 7 and 8.
            // This yields requestDuration 5000, requestCount 2 and longest 3000, and a stored 1000
            // and 1 become 6000 and 3. COALESCE stops a NULL increment from nulling the total,
            // while GREATEST and LEAST skip NULL arguments.
            migrationBuilder.Sql(
                @"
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
                    (SELECT COUNT(DISTINCT vv.""GatewayRequestId"")
                     FROM valuestoagg vv
                     WHERE ""GatewayRequestId"" IS NOT NULL
                       AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")        AS requestCount,
                    MAX(""TableauUsername"")                                  AS tableauusername,
                    MAX(""TableauUserDomain"")                                AS tableauuserdomain,
                    MAX(""EndTimestampUtc"")                                  AS latestEndTimestampUtc,
                    (SELECT MIN(""StartTimestampUtc"")
                     FROM valuestoagg vv
                     WHERE ""StartTimestampUtc"" IS NOT NULL
                       AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")
                                                                            AS earliestStartTimestampUtc,
                    (SELECT MAX(""StartTimestampUtc"")
                     FROM valuestoagg vv
                     WHERE ""StartTimestampUtc"" IS NOT NULL
                       AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")        AS latestRequestStartTimestampUtc,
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

",false);

            // Appends one journal row per firing, with Action 1 and the new row's
            // InitialLoadRequestCategory copied into WorstInitialLoadCategory, but with no
            // GatewayRequestId and no durations. The procedure's distinct request count skips null
            // GatewayRequestId, so such rows add nothing to RequestCount. Their null
            // RequestDuration is coalesced to zero in the sum. In effect they only raise the
            // session's WorstInitialLoadCategory through GREATEST: category 2 arriving over a
            // stored 1 leaves 2. A row whose VizQLSessionId is null is never picked up by the
            // snapshot. COST 1 only sets the planner's per-call estimate. RETURN new hands the row
            // back unchanged.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION gatewayrequest_initialloadrequestcategory_sessionsummary() RETURNS trigger
    COST 1
    LANGUAGE plpgsql
AS
$$
BEGIN

    INSERT INTO gatewayrequestsessionleveljournal(""VizQLSessionId"", ""WorstInitialLoadCategory"", ""Action"")
    VALUES (new.""VizQLSessionId"",
            new.""InitialLoadRequestCategory"",
            1);

    RETURN new;
END
$$;

",false);
        }

        /// <summary>
        /// Re-creates the procedure and the trigger function in the same order and transaction mode
        /// as Up. Only routine bodies change here: the WorstInitialLoadCategory columns of the
        /// journal and summary tables stay in place. After Down runs, however, no routine writes to
        /// or reads from those columns.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {   
                // Runs the same pipeline as Up, but the snapshot, sessionstorecalc and
                // totalsincrement all omit WorstInitialLoadCategory, so neither upsert touches
                // that summary column. Increments are added to the stored sums directly, without a
                // COALESCE fallback. SessionDuration is end epoch minus start epoch times 1000
                // with no default, so 10:00:00 to 10:00:05 gives 5000, and a missing timestamp
                // gives NULL under SQL arithmetic. GREATEST on TableauUsername and
                // TableauUserDomain keeps the lexically greater string, for example 'bob' over
                // 'alice'. It does not keep the latest value.
                migrationBuilder.Sql(@"
create or replace procedure aggregate_gatewayrequestjournalentries_vizqlsessionsummary(INOUT latency interval[])
    language plpgsql
as
$$
BEGIN
    -- snapshot of values.
    DROP TABLE IF EXISTS valuestoagg;
    CREATE TEMP TABLE valuestoagg as

    SELECT ""Id"",
           ""VizQLSessionId"",
           ""Action"",
           ""RequestDuration"",
           ""GatewayRequestId"",
           ""InsertedAtUtc"",
           ""TableauUsername"",
           ""TableauUserDomain"",
           ""StartTimestampUtc"",
           ""EndTimestampUtc""
    FROM gatewayrequestsessionleveljournal vlj
    where ""VizQLSessionId"" IS NOT NULL;

            DROP TABLE IF EXISTS sessionstorecalc;
            CREATE TEMP TABLE sessionstorecalc
    AS(
        SELECT vs.""Id""                    AS ""VizQLSessionId"",
               SUM(g.""Duration"")          AS requestDuration,
               count(*)                   AS requestCount,
               Max(g.""TableauUsername"")   AS tableauusername,
               Max(g.""TableauUserDomain"") AS tableauuserdomain,
               Max(g.""EndTimestampUtc"")   AS latestEndTimestampUtc,
               Min(g.""StartTimestampUtc"") AS earliestStartTimestampUtc,
               Max(g.""StartTimestampUtc"") AS latestRequestStartTimestampUtc,
               MAX(g.""Duration"")          AS longestRequestDuration
        FROM gatewayrequest g
                 JOIN vizqlsession vs ON g.""VizQLSessionId"" = vs.""Id""
        where vs.""Id"" in (select distinct ""VizQLSessionId""
                          from gatewayrequestsessionleveljournal vlj
                          WHERE vlj.""Action"" = 3)

        GROUP BY vs.""Id""
    );

            WITH deleted AS(
                DELETE

                FROM gatewayrequestsessionleveljournal j

                WHERE j.""Id"" IN(SELECT ""Id"" FROM valuestoagg)
            ),
     totalsincrement AS(
         SELECT v.""VizQLSessionId""                                      AS ""VizQLSessionId"",
                extract(EPOCH FROM(sum(coalesce(v.""RequestDuration"", INTERVAL '0 SEC')))) * 1000
                        AS requestDuration,
                (SELECT count(distinct vv.""GatewayRequestId"")
                 FROM valuestoagg vv
                 WHERE ""GatewayRequestId"" is not null
                   AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")        AS requestCount,
                Max(""TableauUsername"")                                  AS tableauusername,
                Max(""TableauUserDomain"")                                AS tableauuserdomain,
                Max(""EndTimestampUtc"")                                  AS latestEndTimestampUtc,
                (SELECT min(""StartTimestampUtc"")
                 FROM valuestoagg vv
                 WHERE ""StartTimestampUtc"" is not null
                   AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")
                                                                        AS earliestStartTimestampUtc,
                (SELECT Max(""StartTimestampUtc"")
                 FROM valuestoagg vv
                    WHERE ""StartTimestampUtc"" is not null
                   AND vv.""VizQLSessionId"" = v.""VizQLSessionId"")        AS latestRequestStartTimestampUtc,
                (extract(EPOCH FROM(Max(v.""RequestDuration""))) * 1000) AS longestRequestDuration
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
                                    ""SessionDuration"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           (EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc)) * 1000
    FROM totalsincrement

    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum"" = vs.""RequestDurationSum"" + excluded.""RequestDurationSum"",
            ""RequestCount"" = vs.""RequestCount"" + excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration"" = GREATEST(vs.""LongestRequestDuration"", excluded.""LongestRequestDuration""),
            ""TableauUsername"" = GREATEST(vs.""TableauUsername"", excluded.""TableauUsername""),
            ""TableauUserDomain"" = GREATEST(vs.""TableauUserDomain"", excluded.""TableauUserDomain""),
            ""StartTimestampUtc"" = LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""),
            ""EndTimestampUtc"" = GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""),
            ""SessionDuration"" =
                        (
                            EXTRACT('epoch' FROM GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""))
                                -
                            EXTRACT('epoch' FROM LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""))
                        ) * 1000
    ;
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
                                            ""SessionDuration"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           (EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc)) * 1000
    FROM sessionstorecalc
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum"" = excluded.""RequestDurationSum"",
            ""RequestCount"" = excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = excluded.""LatestRequestStartTimestampUtc"",
            ""LongestRequestDuration"" = excluded.""LongestRequestDuration"",
            ""TableauUsername"" = excluded.""TableauUsername"",
            ""TableauUserDomain"" = excluded.""TableauUserDomain"",
            ""StartTimestampUtc"" = excluded.""StartTimestampUtc"",
            ""EndTimestampUtc"" = excluded.""EndTimestampUtc"",
            ""SessionDuration"" =
                (
                    EXTRACT('epoch' FROM excluded.""EndTimestampUtc"")
                        -
                    EXTRACT('epoch' FROM excluded.""StartTimestampUtc"")
                ) * 1000
    ;

            latency = ARRAY(select Now() - ""InsertedAtUtc"" from valuestoagg)::interval[];

            END
$$;
            ",false);
            
            // Schema-qualifies the function with public and spells out VOLATILE NOT LEAKPROOF,
            // which are PostgreSQL's defaults for a new function. The $BODY$ quoting only changes
            // the delimiter. Unlike Up, the body also stores new.Id as GatewayRequestId, so each
            // journal row counts toward the procedure's distinct requestCount. For example,
            // firings for requests 7, 8 and 8 within one batch add 2 to the session's
            // RequestCount.
            migrationBuilder.Sql(
                @"
CREATE OR REPLACE FUNCTION public.gatewayrequest_initialloadrequestcategory_sessionsummary()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS
$BODY$
BEGIN

    INSERT INTO gatewayrequestsessionleveljournal(""VizQLSessionId"", ""WorstInitialLoadCategory"", ""GatewayRequestId"", ""Action"")
    VALUES (new.""VizQLSessionId"",
            new.""InitialLoadRequestCategory"",
            new.""Id"",
            1);

    RETURN new;
END
$BODY$;",false);
        }
    }
}
