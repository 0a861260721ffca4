/*
 * Removes the Type column from vizqlsessionsummary and gatewayrequestsessionleveljournal, and
 * rewrites the three PostgreSQL routines that read or wrote it so they keep working without it. Up
 * drops the columns first, then replaces the aggregation procedure and the update and insert
 * trigger functions with create or replace. Down adds the columns back with a default of 0 and
 * reinstalls the routines that carry Type. All three routines share one flow: the trigger
 * functions append rows to the session journal, and the procedure snapshots those rows, folds them
 * into vizqlsessionsummary and deletes them. BuildTargetModel only describes the resulting EF Core
 * model and changes no data.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Seldavex.PowerTools.Server.Data.Postgres;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The DbContext attribute ties this migration to PostgresMasterServiceDbContext, so only that
    /// context's migrator applies it. The Migration attribute gives the identifier that EF Core
    /// sorts migrations by and records once Up succeeds.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210414224053_VizQLSessionSummary_Remove_Type_Column")]
    public class VizQLSessionSummary_Remove_Type_Column : Migration
    {
        /// <summary>
        /// Steps run in the listed order: both columns are dropped first, then the three routines
        /// are replaced with bodies that no longer name Type. The bodies Down restores still select
        /// or insert Type, so any call to them between the drops and the replacements would fail on
        /// the missing column. None of the three routines calls another, so their order relative to
        /// each other has no effect.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
           // The aggregation procedure's insert list names Type on this table, which is why the
           // procedure is redefined below. DropColumn discards the stored values, and Down
           // re-creates the column filled with 0, so those values do not come back.
           migrationBuilder.DropColumn(
                name: "Type",
                table: "vizqlsessionsummary");

            // Both trigger functions insert into this table with an explicit column list, and the
            // procedure selects from it by column name, so all three are rewritten to match. Rows
            // already waiting in the journal keep every other column and are picked up by the next
            // aggregation run.
            migrationBuilder.DropColumn(
                name: "Type",
                table: "gatewayrequestsessionleveljournal");

            // Redefines the aggregation without Type. It copies every journal row that has a
            // session into the temp table valuestoagg, and separately recomputes, straight from
            // gatewayrequest, full totals for each session that has an Action 3 row. The WITH
            // clause's DELETE removes exactly the snapshotted rows; PostgreSQL runs a
            // data-modifying WITH statement even though nothing references it. Action 1 rows are
            // then summed per session and upserted, adding counts and durations to any existing
            // summary. Afterwards the recomputed totals overwrite their sessions, so a recompute
            // wins over an increment in the same run. The INOUT latency array gets now() minus
            // InsertedAtUtc per snapshotted row.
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
           ""SeldavexUsername"",
           ""SeldavexUserDomain"",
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
               Max(g.""SeldavexUsername"")   AS seldavexusername,
               Max(g.""SeldavexUserDomain"") AS seldavexuserdomain,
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
                Max(""SeldavexUsername"")                                  AS seldavexusername,
                Max(""SeldavexUserDomain"")                                AS seldavexuserdomain,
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
                                    ""SeldavexUsername"",
                                    ""SeldavexUserDomain"",
                                    ""StartTimestampUtc"",
                                    ""EndTimestampUtc"",
                                    ""SessionDuration"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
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
            ""SeldavexUsername"" = GREATEST(vs.""SeldavexUsername"", excluded.""SeldavexUsername""),
            ""SeldavexUserDomain"" = GREATEST(vs.""SeldavexUserDomain"", excluded.""SeldavexUserDomain""),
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
                                            ""SeldavexUsername"",
                                            ""SeldavexUserDomain"",
                                            ""StartTimestampUtc"",
                                            ""EndTimestampUtc"",
                                            ""SessionDuration"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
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
            ""SeldavexUsername"" = excluded.""SeldavexUsername"",
            ""SeldavexUserDomain"" = excluded.""SeldavexUserDomain"",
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
            ");

            // Replaces the update trigger function with one that no longer writes Type. It takes
            // at most one branch. A request that gains a session gets an Action 1 row carrying its
            // duration as an interval, its timestamps and its user. A request that moves between
            // sessions gets that Action 1 row for the new session plus a bare Action 3 row naming
            // the old one, which makes the procedure recompute the old session. A request whose
            // session is unchanged but whose username or domain changed gets an Action 1 row with
            // no request id and zero duration; this includes changes to or from null, since IS
            // DISTINCT FROM is used.
            migrationBuilder.Sql(@"
create or replace function gatewayrequest_journal_vizqlsessionid_update() returns trigger
    cost 1
    language plpgsql
as
$$
BEGIN
    --If the gateway request got assigned a vizQLSession, Journal it as added
    if (new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is null)
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""SeldavexUsername"", ""SeldavexUserDomain"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""SeldavexUsername"",
                new.""SeldavexUserDomain"");

            --If the gateway request moved from one session to another, Journal the new sessionId as added and the old one as deleted
    ELSEIF(new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is not null and
            new.""VizQLSessionId"" <> old.""VizQLSessionId"")
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                      ""SeldavexUsername"", ""SeldavexUserDomain"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""SeldavexUsername"",
                new.""SeldavexUserDomain"");

            insert into gatewayrequestsessionleveljournal(""VizQLSessionId"",
                                                          ""Action"")
        values(old.""VizQLSessionId"",
                3);
            --Insert a journal entry record if the UserName or the Domain was updated. This will let the aggregation procedure pick it up.
       ELSEIF(new.""VizQLSessionId"" is not null and ((new.""SeldavexUsername"" IS DISTINCT FROM old.""SeldavexUsername"") or(new.""SeldavexUserDomain"" IS DISTINCT FROM old.""SeldavexUserDomain"")))
        THEN
            insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                          ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                          ""SeldavexUsername"", ""SeldavexUserDomain"")
            values(new.""VizQLSessionId"",
                    null,
                    INTERVAL '0 SEC',
                    new.""StartTimestampUtc"",
                    1,
                    new.""EndTimestampUtc"",
                    new.""SeldavexUsername"",
                    new.""SeldavexUserDomain"");
            END IF;

            return new;

            END
$$;
            ");

            // Redefines the insert trigger function without Type, for the same reason as the
            // update function. Every new request gets a view-level journal row, even when
            // SeldavexViewId is null. It gets a session-level row only if it already has a session.
            // Requests that receive a session later are journaled by the update function instead.
            // Both journal rows hold Duration as an interval; for example, 1500 milliseconds
            // becomes 1.5 seconds.
            migrationBuilder.Sql(@"
create or replace function gatewayrequest_journal_increment() returns trigger
    cost 1
    language plpgsql
as
$$
BEGIN

    insert into gatewayrequestviewleveljournal(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"")
    values(new.""SeldavexViewId"",
            new.""Id"",
            1,
            new.""Duration"" * '1 millisecond'::interval);
            if (new.""VizQLSessionId"" is not null)
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"", ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""SeldavexUsername"", ""SeldavexUserDomain"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""SeldavexUsername"",
                new.""SeldavexUserDomain"");
            END IF;
            return new;

            END
$$;
");

        }

        /// <summary>
        /// Reverses Up in the same shape: the Type columns come back first, then the three routines
        /// are replaced with bodies that read and write Type again. The columns must exist before
        /// any restored routine runs, because those bodies name Type in their select and insert
        /// lists. Type is not null with a default of 0, so rows kept across Up and Down all read 0
        /// until later aggregations fill in values. The summary's Type can then only rise, because
        /// the restored procedure merges it with GREATEST in both upserts.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {

            // PostgreSQL has no one-byte integer type, so byte maps to smallint here. Because the
            // column is NOT NULL, the default of 0 is what lets it be added to a table that
            // already has rows: every existing summary gets Type 0.
            migrationBuilder.AddColumn<byte>(
                name: "Type",
                table: "vizqlsessionsummary",
                type: "smallint",
                nullable: false,
                defaultValue: (byte)0);

            // Same shape on the session journal. Journal rows written while Up's triggers were in
            // place carry no Type, so they come back as 0 and feed 0 into the restored procedure's
            // MAX(Type) when it next runs.
            migrationBuilder.AddColumn<byte>(
                name: "Type",
                table: "gatewayrequestsessionleveljournal",
                type: "smallint",
                nullable: false,
                defaultValue: (byte)0);
            // Restores the procedure with Type carried through. Both paths take a maximum, either
            // MAX(Type) over the snapshotted Action 1 rows or MAX(RequestType) over the session's
            // gateway requests. A CASE then maps it: 2 becomes 1, 1 becomes 2, and anything else
            // becomes 0. For example, journal rows with Type 1 and 2 give a maximum of 2, which is
            // stored as 1. Unlike every other column, Type is merged with GREATEST even in the
            // recompute upsert, so a recomputed session keeps the larger of its stored and
            // recomputed values. All other steps match the procedure Up installs.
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
           ""SeldavexUsername"",
           ""SeldavexUserDomain"",
           ""StartTimestampUtc"",
           ""EndTimestampUtc"",
            ""Type""
    FROM gatewayrequestsessionleveljournal vlj
    where ""VizQLSessionId"" IS NOT NULL;

            DROP TABLE IF EXISTS sessionstorecalc;
            CREATE TEMP TABLE sessionstorecalc
    AS(
        SELECT vs.""Id""                    AS ""VizQLSessionId"",
               SUM(g.""Duration"")          AS requestDuration,
               count(*)                   AS requestCount,
               Max(g.""SeldavexUsername"")   AS seldavexusername,
               Max(g.""SeldavexUserDomain"") AS seldavexuserdomain,
               Max(g.""EndTimestampUtc"")   AS latestEndTimestampUtc,
               Min(g.""StartTimestampUtc"") AS earliestStartTimestampUtc,
               Max(g.""StartTimestampUtc"") AS latestRequestStartTimestampUtc,
               MAX(g.""Duration"")          AS longestRequestDuration,
               MAX(g.""RequestType"")       AS reqtype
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
                Max(""SeldavexUsername"")                                  AS seldavexusername,
                Max(""SeldavexUserDomain"")                                AS seldavexuserdomain,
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
                (extract(EPOCH FROM(Max(v.""RequestDuration""))) * 1000) AS longestRequestDuration,
                MAX(""Type"")                                             as reqtype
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
                                    ""SeldavexUsername"",
                                    ""SeldavexUserDomain"",
                                    ""StartTimestampUtc"",
                                    ""EndTimestampUtc"",
                                    ""SessionDuration"",
                                    ""Type"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           (EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc)) * 1000,
           (CASE
                WHEN reqtype = 2 THEN 1
                WHEN reqtype = 1 THEN 2
                ELSE 0
               END) AS type
    FROM totalsincrement

    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum"" = vs.""RequestDurationSum"" + excluded.""RequestDurationSum"",
            ""RequestCount"" = vs.""RequestCount"" + excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration"" = GREATEST(vs.""LongestRequestDuration"", excluded.""LongestRequestDuration""),
            ""SeldavexUsername"" = GREATEST(vs.""SeldavexUsername"", excluded.""SeldavexUsername""),
            ""SeldavexUserDomain"" = GREATEST(vs.""SeldavexUserDomain"", excluded.""SeldavexUserDomain""),
            ""StartTimestampUtc"" = LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""),
            ""EndTimestampUtc"" = GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""),
            ""SessionDuration"" =
                        (
                            EXTRACT('epoch' FROM GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""))
                                -
                            EXTRACT('epoch' FROM LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""))
                        ) * 1000,
            ""Type"" = GREATEST(vs.""Type"", excluded.""Type"");
            INSERT
            INTO vizqlsessionsummary AS vs(""Id"",
                                            ""RequestDurationSum"",
                                            ""RequestCount"",
                                            ""LatestRequestStartTimestampUtc"",
                                            ""LongestRequestDuration"",
                                            ""SeldavexUsername"",
                                            ""SeldavexUserDomain"",
                                            ""StartTimestampUtc"",
                                            ""EndTimestampUtc"",
                                            ""SessionDuration"",
                                            ""Type"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           seldavexusername,
           seldavexuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           (EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc)) * 1000,
           (CASE
                WHEN reqtype = 2 THEN 1
                WHEN reqtype = 1 THEN 2
                ELSE 0
               END) AS type
    FROM sessionstorecalc
    ON CONFLICT(""Id"")
        DO UPDATE
        SET ""RequestDurationSum"" = excluded.""RequestDurationSum"",
            ""RequestCount"" = excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = excluded.""LatestRequestStartTimestampUtc"",
            ""LongestRequestDuration"" = excluded.""LongestRequestDuration"",
            ""SeldavexUsername"" = excluded.""SeldavexUsername"",
            ""SeldavexUserDomain"" = excluded.""SeldavexUserDomain"",
            ""StartTimestampUtc"" = excluded.""StartTimestampUtc"",
            ""EndTimestampUtc"" = excluded.""EndTimestampUtc"",
            ""SessionDuration"" =
                (
                    EXTRACT('epoch' FROM excluded.""EndTimestampUtc"")
                        -
                    EXTRACT('epoch' FROM excluded.""StartTimestampUtc"")
                ) * 1000,
            ""Type"" = GREATEST(vs.""Type"", excluded.""Type"");

            latency = ARRAY(select Now() - ""InsertedAtUtc"" from valuestoagg)::interval[];

            END
$$;
            ");

            // Restores the update trigger function that also copies RequestType into the journal's
            // Type column. Its first two branches match Up's, but the third differs in three ways.
            // It compares username and domain with <>, which yields null rather than true when
            // either side is null, so a change to or from null writes nothing. It does not check
            // for a session, so its row can have a null VizQLSessionId, which the procedure's
            // snapshot skips. Its timestamps are null, so that row cannot move a summary's start
            // or end.
            migrationBuilder.Sql(@"
create or replace function gatewayrequest_journal_vizqlsessionid_update() returns trigger
    cost 1
    language plpgsql
as
$$
BEGIN
    --If the gateway request got assigned a vizQLSession, Journal it as added
    if (new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is null)
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""SeldavexUsername"", ""SeldavexUserDomain"", ""Type"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""SeldavexUsername"",
                new.""SeldavexUserDomain"",
                new.""RequestType"");

            --If the gateway request moved from one session to another, Journal the new sessionId as added and the old one as deleted
    ELSEIF(new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is not null and
            new.""VizQLSessionId"" <> old.""VizQLSessionId"")
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                      ""SeldavexUsername"", ""SeldavexUserDomain"", ""Type"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""SeldavexUsername"",
                new.""SeldavexUserDomain"",
                new.""RequestType"");

            insert into gatewayrequestsessionleveljournal(""VizQLSessionId"",
                                                          ""Action"")
        values(old.""VizQLSessionId"",
                3);
            --Insert a journal entry record if the UserName or the Domain was updated. This will let the aggregation procedure pick it up.
       ELSEIF((new.""SeldavexUsername"" <> old.""SeldavexUsername"") or(new.""SeldavexUserDomain"" <> old.""SeldavexUserDomain""))
        THEN
            insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                          ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                          ""SeldavexUsername"", ""SeldavexUserDomain"", ""Type"")
            values(new.""VizQLSessionId"",
                    null,
                    INTERVAL '0 SEC',
                    null,
                    1,
                    null,
                    new.""SeldavexUsername"",
                    new.""SeldavexUserDomain"",
                    new.""RequestType"");
            END IF;

            return new;

            END
$$;

            ");

            // Restores the insert trigger function with RequestType copied into the session
            // journal's Type; the view-level journal row is written exactly as in Up's version.
            // Both trigger functions end with return new. In a row trigger fired before the
            // change, that stores the row as given. In one fired after the change, PostgreSQL
            // ignores the returned value.
            migrationBuilder.Sql(@"
create or replace function gatewayrequest_journal_increment() returns trigger
    cost 1
    language plpgsql
as
$$
BEGIN

    insert into gatewayrequestviewleveljournal(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"")
    values(new.""SeldavexViewId"",
            new.""Id"",
            1,
            new.""Duration"" * '1 millisecond'::interval);
            if (new.""VizQLSessionId"" is not null)
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"", ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""SeldavexUsername"", ""SeldavexUserDomain"", ""Type"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""SeldavexUsername"",
                new.""SeldavexUserDomain"",
                new.""RequestType"");
            END IF;
            return new;

            END
$$;
            ");

        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Model-wide settings. Identity columns are created GENERATED BY DEFAULT, so an
            // explicit key value on insert is accepted and an omitted one draws the column's next
            // sequence value. Names that EF Core generates for keys, indexes and constraints are
            // shortened to fit PostgreSQL's maximum identifier length of 63.
            modelBuilder
                .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                .HasAnnotation("ProductVersion", "3.1.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // The unique index on ServerId, together with the one-to-one relationship configured
            // in the second pass, allows at most one agent per server. Inserting a second agent
            // for the same server fails on that index.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Agent", b =>
                {
                    // Every Id carrying this annotation is an identity column: the database
                    // supplies the value when the insert leaves it out, and ValueGeneratedOnAdd
                    // makes EF Core read the generated value back after saving.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // text has no length limit, unlike the character varying columns in this
                    // model, which reject longer values.
                    b.Property<string>("BuildVersion")
                        .HasColumnType("text");

                    b.Property<string>("InfoVersion")
                        .HasColumnType("text");

                    b.Property<bool>("IsConnected")
                        .HasColumnType("boolean");

                    // Guid maps to PostgreSQL's native uuid type, stored as 16 bytes rather than
                    // as text.
                    b.Property<Guid>("Key")
                        .HasColumnType("uuid");

                    // timestamp without time zone stores no offset, and PostgreSQL applies no
                    // conversion on write or read, so the value comes back exactly as written.
                    // This holds for every timestamp column in the model.
                    b.Property<DateTime>("LastCommunicationTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // IsRequired makes the column NOT NULL. character varying(512) makes
                    // PostgreSQL reject a longer value with an error rather than truncate it,
                    // unless only trailing spaces exceed the limit.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("ProductVersion")
                        .HasColumnType("text");

                    b.Property<DateTime>("RegisteredTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Foreign key to server; the relationship in the second pass cascades, so
                    // deleting a server deletes its agent.
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerId")
                        .IsUnique();

                    b.ToTable("agent");
                });

            // Palette with an optional name. Its swatches and the users pointing at it are both
            // configured to cascade from it, so deleting a palette deletes them too.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ColorPalette", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("colorpalette");
                });

            // One color within a palette, positioned by Index. The index on ColorPaletteId serves
            // lookups of all swatches of a palette; nothing in this model makes a palette and
            // Index pair unique.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Color")
                        .HasColumnType("integer");

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    // The byte property maps to smallint, whose range runs from -32768 to 32767,
                    // while the property only holds 0 to 255. A value outside 0 to 255 written by
                    // raw SQL does not fit the property.
                    b.Property<byte>("Index")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("colorswatch");
                });

            // Per-project daily totals with a bigint identity key. Each row belongs to one project
            // through SeldavexProjectId, which cascades. The only index is on that column, so
            // nothing here makes a project and DateUtc pair unique.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Stored as a full timestamp; the model does not restrict it to midnight.
                    b.Property<DateTime>("DateUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("SeldavexProjectId")
                        .HasColumnType("bigint");

                    // The totals are non-nullable bigint properties, so a row always carries every
                    // total, and an unset one saves as 0.
                    b.Property<long>("TotalExtractDiskSpaceKB")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalExtractRefreshTaskDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalQueryDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalViewRequestDurationMilliseconds")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("SeldavexProjectId");

                    b.ToTable("dailyaggregate");
                });

            // Progress record of one data migration, found by the required MigrationId. The three
            // flags are independent booleans, and the model imposes no order among IsInitialized,
            // IsCompleted and IsFinalized.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.DataMigrationHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // TimeSpan maps to interval, which resolves to microseconds. The
                    // sub-microsecond part of a TimeSpan, its last ticks of 100 nanoseconds, is
                    // lost on write.
                    b.Property<TimeSpan>("Elapsed")
                        .HasColumnType("interval");

                    // numeric without precision or scale keeps the exact decimal written, with no
                    // rounding, unlike the decimal(18,4) columns elsewhere.
                    b.Property<decimal>("EstimatedPercentComplete")
                        .HasColumnType("numeric");

                    b.Property<TimeSpan>("EstimatedTimeRemaining")
                        .HasColumnType("interval");

                    b.Property<bool>("IsCompleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsFinalized")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsInitialized")
                        .HasColumnType("boolean");

                    // Plain timestamp written by the application; unlike InsertedAtUtc on the
                    // journals, it is not generated by the database.
                    b.Property<DateTime>("LastUpdatedAtUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("MigrationId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("State")
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.ToTable("datamigrationhistory");
                });

            // Session-level journal after Up, with no Type property. The trigger functions append
            // to it, and the aggregation procedure snapshots, aggregates and deletes its rows. A
            // row inserted after a run has taken its snapshot is not in valuestoagg, so the
            // delete, which matches only snapshotted Ids, leaves it for the next run.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.GatewayRequestSessionLevelJournal", b =>
            {
                // The procedure selects rows to delete by Id membership in its snapshot, not by an
                // Id range, so gaps in the identity sequence do not affect it.
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("bigint")
                    .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                // The trigger functions write 1 for a request counted in a session and 3 for a
                // session that lost a request. The procedure sums only Action 1 rows. An Action 3
                // row only makes its session a candidate for full recomputation, and it is deleted
                // with the rest of the snapshot.
                b.Property<int>("Action")
                    .HasColumnType("integer");

                // Nullable because Action 3 rows leave it empty. The procedure takes the latest
                // end only over Action 1 rows, so an Action 3 row never reaches that Max.
                b.Property<DateTime?>("EndTimestampUtc")
                    .HasColumnType("timestamp without time zone");

                // Null on Action 3 rows and on rows written for a username or domain change. The
                // procedure counts distinct non-null values per session across the snapshot, so
                // such rows add nothing to RequestCount, and a request journaled twice for one
                // session in a batch counts once.
                b.Property<long?>("GatewayRequestId")
                    .HasColumnType("bigint");

                // Set by the database on insert and update, never by EF Core. The procedure's
                // latency output is now() minus this value for each snapshotted row. Because now()
                // is the start of the calling transaction, a row inserted at 12:00:00 and
                // aggregated in a transaction begun at 12:00:05 reports 5 seconds.
                b.Property<DateTime>("InsertedAtUtc")
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("timestamp without time zone");

                // Duration as an interval, built by the triggers from GatewayRequest.Duration in
                // milliseconds. The procedure sums it, treating null as zero, and converts the sum
                // back to milliseconds. For example, rows of 1.5 s and 0.25 s give an epoch value
                // of 1.75, and 1.75 × 1000 = 1750.
                b.Property<TimeSpan>("RequestDuration")
                    .HasColumnType("interval");

                // Nullable like the end time. The procedure's earliest-start and latest-start
                // subqueries read every snapshotted row of a session, not only Action 1 rows, and
                // skip null starts, so Action 3 rows never affect either value.
                b.Property<DateTime?>("StartTimestampUtc")
                    .HasColumnType("timestamp without time zone");

                // Column names are set explicitly to the property names. The length of 256 matches
                // GatewayRequest's own username and domain columns, so the triggers' copies always
                // fit. The procedure keeps the largest value by string comparison, first through
                // Max and then through GREATEST.
                b.Property<string>("SeldavexUserDomain")
                    .HasColumnName("SeldavexUserDomain")
                    .HasColumnType("character varying(256)")
                    .HasMaxLength(256);

                b.Property<string>("SeldavexUsername")
                    .HasColumnName("SeldavexUsername")
                    .HasColumnType("character varying(256)")
                    .HasMaxLength(256);

                // Nullable. The procedure snapshots only rows where this is set, so a row written
                // without a session is neither aggregated nor deleted by it.
                b.Property<long?>("VizQLSessionId")
                    .HasColumnType("bigint");

                b.HasKey("Id");

                b.ToTable("gatewayrequestsessionleveljournal");
            });

            // View-level journal filled by the insert trigger function with one Action 1 row for
            // each new gateway request. It has no Type column before or after this migration, so
            // Up and Down only rewrite the trigger that writes to it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.GatewayRequestViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    // Holds GatewayRequest.Duration times one millisecond, so a 250 ms request is
                    // stored as 0.25 seconds.
                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    // Nullable because the trigger copies SeldavexViewId even when the request has
                    // no view.
                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("gatewayrequestviewleveljournal");
                });

            // Incident with optional links to an environment, a server and a process. Those three
            // relationships set no delete behaviour, so removing the target does not cascade to
            // the incident. Its slow-query, slow-view and extract-failure contexts cascade from
            // it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    // Non-nullable, unlike ArchivedTimestampUtc, so every incident carries a value
                    // here; when unset in code, DateTime's default minimum value is what gets
                    // saved.
                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ClosedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("Details")
                        .HasColumnType("text");

                    // Generated by the database on insert and update. EF Core does not write it
                    // and reads the stored value back after saving, so assigning it in code does
                    // not change the row.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerId")
                        .HasColumnType("integer");

                    b.Property<byte>("Severity")
                        .HasColumnType("smallint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("Trigger")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The incident's own Type, unrelated to the columns this migration drops.
                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("ServerId");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("incident");
                });

            // Role with an optional name. Membership lives in UserInRole, which cascades from both
            // Role and User.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Role", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Name")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("role");
                });

            // Server within an environment. ServerEnvironmentId is required and cascades, and
            // agent, gateway request, performance value, process, system specs and several staging
            // tables are in turn configured to cascade from server.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // byte stored as smallint, like the other byte properties in this model.
                    b.Property<byte>("ColorPaletteIndex")
                        .HasColumnType("smallint");

                    b.Property<byte>("CurrentSeldavexPlatform")
                        .HasColumnType("smallint");

                    b.Property<string>("Description")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("HostName")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // The property is IsInitialNode, but the column is IsPrimary, so raw SQL must
                    // use IsPrimary.
                    b.Property<bool>("IsInitialNode")
                        .HasColumnName("IsPrimary")
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.ToTable("server");
                });

            // Environment whose gateway URL, identifier and name are required. The repository
            // connection settings are all optional, and RepoPort is nullable, so an unset port
            // stays distinct from 0.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("ApiUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Stored in the column CurrentSeldavexVersion as decimal(18,2). PostgreSQL
                    // rounds any value with more than two fractional digits on write.
                    b.Property<decimal>("CurrentSeldavexVersionValue")
                        .HasColumnName("CurrentSeldavexVersion")
                        .HasColumnType("decimal(18,2)");

                    // Both passwords are mapped as bytea with no length limit; the model leaves
                    // their format to the code that writes them.
                    b.Property<byte[]>("EncryptedApiPassword")
                        .HasColumnType("bytea");

                    b.Property<byte[]>("EncryptedRepoPassword")
                        .HasColumnType("bytea");

                    b.Property<string>("GatewayUrl")
                        .IsRequired()
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("PendingDeletion")
                        .HasColumnType("boolean");

                    b.Property<string>("RepoDatabase")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<int?>("RepoPort")
                        .HasColumnType("integer");

                    b.Property<string>("RepoServer")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    // At most 64 characters; a longer thumbprint is rejected on write.
                    b.Property<string>("RepoSslCertificateThumbprint")
                        .HasColumnType("character varying(64)")
                        .HasMaxLength(64);

                    b.Property<byte>("RepoSslMode")
                        .HasColumnType("smallint");

                    b.Property<string>("RepoUsername")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("serverenvironment");
                });

            // Background task on one server, cascading from it. Duration is database-generated
            // like the incident's. The extract refresh of a task is one-to-one through the unique
            // TaskId index on ExtractRefresh and cascades from the task.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Generated by the database; EF Core only reads it back after insert and
                    // update.
                    b.Property<long?>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ErrorMessage")
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long>("ProcessIndex")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Status")
                        .HasColumnType("integer");

                    b.Property<int>("SeldavexTaskId")
                        .HasColumnType("integer");

                    // An int column, while Incident and PerformanceValue store their Type as
                    // smallint.
                    b.Property<int>("Type")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("backgroundertask");
                });

            // Link row between an incident and an extract refresh. Both foreign keys are required
            // and cascade, so deleting either side removes the link, and each key has its own
            // index for lookups from that side.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("ExtractRefreshId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ExtractRefreshId");

                    b.HasIndex("IncidentId");

                    b.ToTable("extractfailureincidentcontext");
                });

            // Extract refresh of one background task; the unique index on TaskId allows a task at
            // most one refresh. SiteId is optional and does not cascade, whereas the task
            // relationship does.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<long>("SeldavexEntityId")
                        .HasColumnType("bigint");

                    // Required, and capped at 256 characters.
                    b.Property<string>("SeldavexEntityName")
                        .IsRequired()
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("SeldavexEntityType")
                        .HasColumnType("integer");

                    b.Property<long>("SeldavexSiteEntityId")
                        .HasColumnType("bigint");

                    b.Property<long>("TaskId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("SiteId");

                    b.HasIndex("TaskId")
                        .IsUnique();

                    b.ToTable("extractrefresh");
                });

            // Source table for the trigger functions. Duration, RequestType, VizQLSessionId,
            // SeldavexUsername and SeldavexUserDomain all feed the session journal.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    // This Id is what the trigger functions copy into the journals'
                    // GatewayRequestId column.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Generated by the database on insert and update. The trigger functions treat
                    // it as milliseconds when they multiply it by one millisecond, and the
                    // procedure's recompute path sums it directly as bigint. Both aggregation
                    // paths therefore produce milliseconds.
                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    // Non-nullable, so journal rows copied from a request always carry an end
                    // time; under Up's triggers, only the Action 3 rows lack one.
                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("HttpMethod")
                        .IsRequired()
                        .HasColumnType("text");

                    // Stored in the column IPAddress as raw bytes. The property name has the Value
                    // suffix and the column name does not, so raw SQL must use IPAddress.
                    b.Property<byte[]>("IPAddressValue")
                        .HasColumnName("IPAddress")
                        .HasColumnType("bytea");

                    b.Property<DateTime?>("NewestVizQLSessionTimestamp")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("Port")
                        .HasColumnType("integer");

                    b.Property<long>("RequestContentLength")
                        .HasColumnType("bigint");

                    // Down's trigger functions copy this into the journal's Type column. After Up,
                    // nothing in this migration reads it.
                    b.Property<byte>("RequestType")
                        .HasColumnType("smallint");

                    b.Property<int>("ResponseCode")
                        .HasColumnType("integer");

                    b.Property<long>("ResponseContentLength")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    // At most 100 characters, the same limit as the request id columns of the
                    // staging tables and data query executions.
                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("SeldavexSiteId")
                        .HasColumnType("bigint");

                    b.Property<string>("SeldavexUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("SeldavexUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    // Copied by the insert trigger into the view-level journal as ViewId, null
                    // included.
                    b.Property<long?>("SeldavexViewId")
                        .HasColumnType("bigint");

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<byte>("ViewRequestType")
                        .HasColumnType("smallint");

                    b.Property<short>("VizQLRequestType")
                        .HasColumnType("smallint");

                    // A change of this value on update is what the update trigger journals. The
                    // procedure's recompute path joins gatewayrequest to vizqlsession on it,
                    // grouping every request of a session.
                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    // Stored in the column XForwardedForIPAddress, without the Value suffix.
                    b.Property<byte[]>("XForwardedForIPAddressValue")
                        .HasColumnName("XForwardedForIPAddress")
                        .HasColumnType("bytea");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("SeldavexSiteId");

                    b.HasIndex("SeldavexViewId");

                    // Indexes the column that the recompute join and the session's Requests
                    // navigation both use.
                    b.HasIndex("VizQLSessionId");

                    b.ToTable("gatewayrequest");
                });

            // One measured value for a server at TimestampUtc, optionally tied to a CPU core, a
            // network adapter or a process. Only the server link cascades; the adapter and process
            // links are optional and set no delete behaviour.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int?>("CpuCoreNumber")
                        .HasColumnType("integer");

                    // decimal(18,4) keeps 14 digits before the point and 4 after. PostgreSQL
                    // rounds extra fractional digits on write, so 12.34567 is stored as 12.3457.
                    b.Property<decimal?>("Percentage")
                        .HasColumnType("decimal(18,4)");

                    b.Property<decimal?>("ScalarValue")
                        .HasColumnType("decimal(18,4)");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("ServerNetworkAdapterId")
                        .HasColumnType("integer");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.HasIndex("ServerNetworkAdapterId");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("performancevalue");
                });

            // CPU entry of a system-specs record, cascading from it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Clock")
                        .HasColumnType("integer");

                    b.Property<int>("Cores")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("SystemSpecsId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servercpu");
                });

            // Network adapter of a system-specs record. Performance values can point at it through
            // an optional foreign key that does not cascade.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Bandwidth")
                        .HasColumnType("bigint");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("SystemSpecsId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("SystemSpecsId");

                    b.ToTable("servernetworkadapter");
                });

            // Hardware snapshot of a server, cascading from it. The index on ServerId is not
            // unique, so a server can have several specs rows, each with its own
            // StartTimestampUtc.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("OperatingSystemFriendlyName")
                        .HasColumnType("text");

                    b.Property<int?>("OperatingSystemID")
                        .HasColumnType("integer");

                    b.Property<string>("OperatingSystemVersion")
                        .HasColumnType("text");

                    b.Property<long>("Ram")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("serversystemspecs");
                });

            // Link row between an incident and a data query execution. Both foreign keys are
            // required and cascade, so deleting either side removes it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.Property<long>("SeldavexDataQueryExecutionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("IncidentId");

                    b.HasIndex("SeldavexDataQueryExecutionId");

                    b.ToTable("slowqueryincidentcontext");
                });

            // Link row between an incident and a gateway request, cascading from both sides; since
            // gateway requests cascade from their server, these links are configured to go with
            // them.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long>("IncidentId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("IncidentId");

                    b.ToTable("slowviewincidentcontext");
                });

            // Query text per environment, cascading from the environment. InsertedAtUtc is
            // database-generated, and the summary row shares this Id.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ConnectionTypeName")
                        .HasColumnType("text");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    // Required and unbounded text.
                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("seldavexdataquery");
                });

            // One run of a data query on a server. Only ServerId is required and cascades; the
            // request, query and session links are optional and set no delete behaviour.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQueryExecution", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("Duration")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("bigint");

                    b.Property<DateTime>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("GatewayRequestId")
                        .HasColumnType("bigint");

                    b.Property<long?>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    // bigint foreign key to vizqlsession.Id, not the string identifier kept in
                    // that table's own VizQLSessionId column.
                    b.Property<long?>("VizQLSessionId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("GatewayRequestId");

                    b.HasIndex("QueryId");

                    b.HasIndex("ServerId");

                    b.HasIndex("VizQLSessionId");

                    b.ToTable("seldavexdataqueryexecution");
                });

            // Summary sharing its key with SeldavexDataQuery. Its Id has no value generation
            // because it must equal the query's Id, as set by the one-to-one relationship in the
            // second pass.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuerySummary", b =>
                {
                    b.Property<long>("Id")
                        .HasColumnType("bigint");

                    b.Property<long>("Count")
                        .HasColumnType("bigint");

                    b.Property<decimal>("DurationAverage")
                        .HasColumnType("numeric");

                    b.Property<decimal>("DurationSum")
                        .HasColumnType("numeric");

                    // An integer column, so an average stored here has no fractional part, while
                    // DurationAverage is numeric.
                    b.Property<long>("ResultCountAverage")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCountSum")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("StartTimestampUtcMax")
                        .HasColumnType("timestamp without time zone");

                    // Generated by the database on insert and update and only read back by EF
                    // Core.
                    b.Property<DateTime>("UpdatedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("seldavexdataquerysummary");
                });

            // Staging row for a query start on one server, cascading from it. QueryHash is a
            // bigint, and ProcessId is optional.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    // At most 50 characters, shorter than TempProtocolConstruct's ProtocolId of
                    // 512.
                    b.Property<string>("ProtocolId")
                        .HasColumnType("character varying(50)")
                        .HasMaxLength(50);

                    b.Property<long>("QueryHash")
                        .HasColumnType("bigint");

                    b.Property<string>("QueryText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempbeginquery");
                });

            // Staging state of a hardware trigger. RunningIncidentId optionally points at an
            // incident without cascade, and ServerId is a plain column with no relationship
            // configured in this model.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("RunningIncidentId")
                        .HasColumnType("bigint");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("TriggerEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("TriggerHash")
                        .HasColumnType("text");

                    b.Property<DateTime?>("TriggerStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("RunningIncidentId");

                    b.ToTable("temphardwaretriggerstate");
                });

            // Staging row describing a protocol construct on a server, cascading from it.
            // ProtocolId and SessionId are strings of up to 512 characters, and ThreadId and
            // ProcessId are optional.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceAttributes")
                        .HasColumnType("text");

                    b.Property<long?>("ProcessId")
                        .HasColumnType("bigint");

                    b.Property<string>("ProtocolAttributes")
                        .HasColumnType("text");

                    b.Property<string>("ProtocolId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("SessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("ThreadId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempprotocolconstruct");
                });

            // Staging row tying a request id to site, workbook and view details. SeldavexViewId
            // optionally links to a view without cascade, while the environment link is required
            // and cascades.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    // Content URLs allow 4000 characters, against 256 for the names.
                    b.Property<string>("SiteContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("SiteName")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<long?>("SeldavexViewId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ViewContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("ViewName")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("WorkbookContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.HasKey("Id");

                    b.HasIndex("ServerEnvironmentId");

                    b.HasIndex("SeldavexViewId");

                    b.ToTable("temprequestview");
                });

            // Staging row whose VizQLSessionId is a string of up to 512 characters. That is the
            // same type as vizqlsession's own VizQLSessionId column, not the bigint foreign keys
            // of that name elsewhere.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerEnvironmentId")
                        .HasColumnType("integer");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("temprequestvizqlsession");
                });

            // Staging row pairing a request id with a username and domain, both capped at 256 like
            // the gateway request's columns; it cascades from its server.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempSeldavexUsernameSeldavexRequestId", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsUsed")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<string>("SeldavexRequestId")
                        .HasColumnType("character varying(100)")
                        .HasMaxLength(100);

                    b.Property<string>("SeldavexUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("SeldavexUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<DateTime>("TimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ServerId");

                    b.ToTable("tempseldavexusernameseldavexrequestid");
                });

            // Session whose bigint Id is what gateway requests, executions, the session journal
            // and the session summary refer to. Its own VizQLSessionId is a separate string of up
            // to 512 characters.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("InitialLoadEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("InitialSeldavexViewId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtTimeStampUtc")
                        .HasColumnType("timestamp without time zone");

                    // Optional self-reference to another session, configured without cascade.
                    b.Property<long?>("ParentVizQLSessionId")
                        .HasColumnType("bigint");

                    b.Property<int?>("SeldavexProcessId")
                        .HasColumnType("integer");

                    // This table keeps its Type; Up drops Type only from vizqlsessionsummary and
                    // gatewayrequestsessionleveljournal.
                    b.Property<byte>("Type")
                        .HasColumnType("smallint");

                    b.Property<string>("VizQLSessionId")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("InitialSeldavexViewId");

                    b.HasIndex("ParentVizQLSessionId");

                    b.HasIndex("SeldavexProcessId");

                    b.ToTable("vizqlsession");
                });

            // Query-level journal of data query executions, shaped like the gateway request
            // journals, with an Action code, a Duration interval and a database-generated
            // InsertedAtUtc. Every other column, including ExecutionId and QueryId, is
            // non-nullable.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataQueryExecutionQueryLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("QueryId")
                        .HasColumnType("bigint");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.ToTable("seldavexdataqueryexecutionqueryleveljournal");
                });

            // View-level counterpart of the execution journal. ViewId is nullable, as in the
            // gateway request view journal, while ExecutionId and ResultCount are required.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataQueryExecutionViewLevelJournal", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("Action")
                        .HasColumnType("integer");

                    b.Property<TimeSpan>("Duration")
                        .HasColumnType("interval");

                    b.Property<long>("ExecutionId")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("InsertedAtUtc")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("ResultCount")
                        .HasColumnType("bigint");

                    b.Property<long?>("ViewId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.ToTable("seldavexdataqueryexecutionviewleveljournal");
                });

            // Data source of a site, cascading from the site; the project link is optional and
            // does not cascade. IsPopulated is database-generated, so EF Core only reads it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataSource", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("DataSourceTypeValue")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId")
                        .HasColumnType("bigint");

                    b.Property<int?>("SeldavexDataSourceId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexDataSourceLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("SeldavexSiteId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SeldavexSiteId");

                    b.ToTable("seldavexdatasource");
                });

            // Domain registered for an environment, cascading from it. The index on EnvironmentId
            // is not unique, so the same domain can be stored twice for one environment.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDomain", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<string>("Domain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("seldavexdomain");
                });

            // Process on a server. The unique index over ServerId, Type and Index allows one
            // process for each type and index on a server; for example, a second row with server
            // 4, type 2 and index 0 is rejected.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<long>("Index")
                        .HasColumnType("bigint");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ServerId", "Type", "Index")
                        .IsUnique();

                    b.ToTable("seldavexprocess");
                });

            // Current status keyed by ServerId, Type and Port together, with no generated column.
            // Saving a second row with the same three values is rejected by the primary key.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessCurrentStatus", b =>
                {
                    b.Property<int>("ServerId")
                        .HasColumnType("integer");

                    b.Property<short>("Type")
                        .HasColumnType("smallint");

                    b.Property<long>("Port")
                        .HasColumnType("bigint");

                    b.Property<byte>("Status")
                        .HasColumnType("smallint");

                    b.HasKey("ServerId", "Type", "Port");

                    b.ToTable("seldavexprocesscurrentstatus");
                });

            // One start of a process, with operating-system PID and parent PID as bigint. The end
            // columns are nullable, so a row can exist without an end, and rows cascade with their
            // process.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessHistory", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int?>("EndStatusCode")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("PID")
                        .HasColumnType("bigint");

                    b.Property<long>("ParentPID")
                        .HasColumnType("bigint");

                    b.Property<int>("ProcessId")
                        .HasColumnType("integer");

                    b.Property<string>("StartArguments")
                        .HasColumnType("text");

                    b.Property<string>("StartCommand")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<DateTime>("StartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProcessId");

                    b.ToTable("seldavexprocesshistory");
                });

            // Project within a site, cascading from it. ParentProjectId is an optional
            // self-reference without cascade, so projects form a tree, and deleting a parent is
            // not cascaded to its children.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProject", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ParentProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("SeldavexProjectId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexProjectLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("ParentProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("seldavexproject");
                });

            // Site of an environment, cascading from it. Workbooks, projects and data sources are
            // in turn configured to cascade from the site.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<int>("EnvironmentId")
                        .HasColumnType("integer");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("SeldavexSiteId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexSiteLuid")
                        .HasColumnType("uuid");

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("seldavexsite");
                });

            // View within a workbook, cascading from it, with a summary that shares its Id.
            // ContentUrlViewSegment is unbounded text, while ContentUrl is capped at 4000
            // characters.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexView", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("ArchivedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<string>("ContentUrlViewSegment")
                        .HasColumnType("text");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<int?>("SeldavexViewId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexViewLuid")
                        .HasColumnType("uuid");

                    b.Property<long>("WorkbookId")
                        .HasColumnType("bigint");

                    b.HasKey("Id");

                    b.HasIndex("WorkbookId");

                    b.ToTable("seldavexview");
                });

            // Summary keyed by the view's Id, with no value generation. Durations are numeric,
            // counts are bigint, and UpdatedAtUtc is set by the database.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexViewSummary", b =>
            {
                b.Property<long>("Id")
                    .HasColumnType("bigint");

                b.Property<long>("QueryExecutionCount")
                    .HasColumnType("bigint");

                b.Property<decimal>("QueryExecutionDurationSum")
                    .HasColumnType("numeric");

                b.Property<long>("RequestCount")
                    .HasColumnType("bigint");

                b.Property<decimal>("RequestDurationAverage")
                    .HasColumnType("numeric");

                b.Property<decimal>("RequestDurationSum")
                    .HasColumnType("numeric");

                b.Property<DateTime>("UpdatedAtUtc")
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("timestamp without time zone");

                b.HasKey("Id");

                b.ToTable("seldavexviewsummary");
            });

            // Workbook of a site, cascading from the site. The project link is optional and does
            // not cascade, and views cascade from the workbook.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexWorkbook", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<DateTime>("ArchiveInvalidatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<string>("ContentUrl")
                        .HasColumnType("character varying(4000)")
                        .HasMaxLength(4000);

                    b.Property<DateTime?>("CreatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsPopulated")
                        .ValueGeneratedOnAddOrUpdate()
                        .HasColumnType("boolean");

                    b.Property<string>("Name")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUserDomain")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<string>("OwnerUsername")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.Property<long?>("ProjectId")
                        .HasColumnType("bigint");

                    b.Property<long>("SiteId")
                        .HasColumnType("bigint");

                    b.Property<int?>("SeldavexWorkbookId")
                        .HasColumnType("integer");

                    b.Property<Guid?>("SeldavexWorkbookLuid")
                        .HasColumnType("uuid");

                    b.Property<DateTime?>("UpdatedTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SiteId");

                    b.ToTable("seldavexworkbook");
                });

            // Application user. ColorPaletteId is required and cascades, so deleting a palette
            // deletes every user assigned to it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.User", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("ColorPaletteId")
                        .HasColumnType("integer");

                    b.Property<string>("LoginProvider")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderDisplayName")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    b.Property<string>("LoginProviderKey")
                        .HasColumnType("character varying(2048)")
                        .HasMaxLength(2048);

                    // A string of up to 512 characters; the model stores whatever the writing code
                    // produced.
                    b.Property<string>("PasswordHash")
                        .HasColumnType("character varying(512)")
                        .HasMaxLength(512);

                    b.Property<bool>("RefreshRoles")
                        .HasColumnType("boolean");

                    b.Property<string>("SecurityStamp")
                        .HasColumnType("character varying(64)")
                        .HasMaxLength(64);

                    b.Property<bool>("ShowDataMigrationCompletedNotification")
                        .HasColumnType("boolean");

                    b.Property<string>("Username")
                        .HasColumnType("character varying(256)")
                        .HasMaxLength(256);

                    b.HasKey("Id");

                    b.HasIndex("ColorPaletteId");

                    b.ToTable("user");
                });

            // Link between a user and a role with its own identity key. Both sides cascade, and
            // the two separate indexes do not make a user and role pair unique.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn);

                    b.Property<int>("RoleId")
                        .HasColumnType("integer");

                    b.Property<int>("UserId")
                        .HasColumnType("integer");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("userinrole");
                });

            // Target of the aggregation procedure, with no Type after Up. Its Id is the session's
            // Id and is never generated; the procedure's ON CONFLICT on Id relies on that key to
            // find the existing row of a session and merge into it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
            {
                b.Property<long>("Id")
                    .HasColumnType("bigint");

                // Merged with GREATEST on increments, so it only moves later, and replaced
                // outright when the session is recomputed.
                b.Property<DateTime?>("EndTimestampUtc")
                    .HasColumnType("timestamp without time zone");

                // Increments keep the later of the stored and new values; a recompute replaces it
                // with Max of the session's request starts.
                b.Property<DateTime?>("LatestRequestStartTimestampUtc")
                    .HasColumnType("timestamp without time zone");

                // Milliseconds as numeric. Increments keep the larger of the stored and new
                // values, so a batch whose longest request is 800 ms leaves a stored 1200
                // unchanged.
                b.Property<decimal>("LongestRequestDuration")
                    .HasColumnType("numeric");

                // Increments add the batch's distinct request count; a recompute replaces it with
                // count(*) over the session's gateway requests.
                b.Property<long>("RequestCount")
                    .HasColumnType("bigint");

                // Milliseconds as numeric. An increment adds the batch sum, so 5000 stored plus a
                // batch of 1750 gives 6750; a recompute replaces it with the SUM of
                // GatewayRequest.Duration.
                b.Property<decimal>("RequestDurationSum")
                    .HasColumnType("numeric");

                // End minus start in milliseconds, always derived from the timestamps being
                // stored. For example, a start of 10:00:00 and an end of 10:02:30 span 150
                // seconds, stored as 150000.
                b.Property<decimal>("SessionDuration")
                    .HasColumnType("numeric");

                // Merged with LEAST on increments, so it only moves earlier.
                b.Property<DateTime?>("StartTimestampUtc")
                    .HasColumnType("timestamp without time zone");

                // GREATEST keeps the larger string of the stored and incoming values, so a new
                // username replaces the stored one only if it sorts higher. A recompute overwrites
                // it with Max over the session's requests.
                b.Property<string>("SeldavexUserDomain")
                    .HasColumnName("SeldavexUserDomain")
                    .HasColumnType("character varying(256)")
                    .HasMaxLength(256);

                b.Property<string>("SeldavexUsername")
                    .HasColumnName("SeldavexUsername")
                    .HasColumnType("character varying(256)")
                    .HasMaxLength(256);

                // Generated by the database on insert and update; EF Core only reads it.
                b.Property<DateTime>("UpdatedAtUtc")
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("timestamp without time zone");

                b.HasKey("Id");

                b.ToTable("vizqlsessionsummary");
            });

            // Shape of a query result holding counts, maxima and the Ids of the executions that
            // hold them; this model configures no key for it.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.DataQueryExecutionStatsQueryResult", b =>
                {
                    b.Property<long>("ExecutionCount")
                        .HasColumnType("bigint");

                    b.Property<DateTime>("FirstExecutionStartTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime>("LastExecutionEndTimestampUtc")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long>("MaxDuration")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxDurationExecutionId")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCount")
                        .HasColumnType("bigint");

                    b.Property<long>("MaxResultCountExecutionId")
                        .HasColumnType("bigint");

                    b.ToTable("dataqueryexecutionstatsqueryresult");
                });

            // Result shape mapped to queryaggregations with the lowercase column names id,
            // avgduration and avgrowcount, so SQL that fills it must produce those names.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.QueryAggregates", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .HasAnnotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn)
                        .HasColumnName("id");

                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision")
                        .HasColumnName("avgduration");

                    b.Property<long>("AvgRowCount")
                        .HasColumnType("bigint")
                        .HasColumnName("avgrowcount");

                    b.HasKey("Id");

                    b.ToTable("queryaggregations");
                });

            // Duration statistics per category. MaxDuration is an int, while AvgDuration is double
            // precision.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsBySessionIdQueryType", b =>
                {
                    b.Property<double>("AvgDuration")
                        .HasColumnType("double precision");

                    b.Property<string>("Category")
                        .HasColumnType("text");

                    b.Property<int>("MaxDuration")
                        .HasColumnType("integer");

                    b.Property<long>("MaxDurationId")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsbysessionidquerytype");
                });

            // Every column is nullable, so a row of this shape may carry nulls in any field.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsByWorkbookIdQueryResultType", b =>
                {
                    b.Property<int?>("AvgDuration")
                        .HasColumnType("integer");

                    b.Property<string>("Category")
                        .HasColumnType("text");

                    b.Property<int?>("MaxDuration")
                        .HasColumnType("integer");

                    b.Property<long?>("MaxDurationId")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("MaxSessionStartTime")
                        .HasColumnType("timestamp without time zone");

                    b.Property<DateTime?>("MinSessionStartTime")
                        .HasColumnType("timestamp without time zone");

                    b.Property<long?>("TotalSessions")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsbyworkbookidqueryresulttype");
                });

            // Totals and maxima across sessions; of its columns, only TotalSessions is
            // non-nullable.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Queries.Results.VizQLSessionStatsResult", b =>
                {
                    b.Property<double?>("MaxQueryDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("MaxQueryDurationId")
                        .HasColumnType("bigint");

                    b.Property<double?>("MaxRequestDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("MaxRequestDurationId")
                        .HasColumnType("bigint");

                    b.Property<long?>("TotalQueries")
                        .HasColumnType("bigint");

                    b.Property<double?>("TotalQueryTime")
                        .HasColumnType("double precision");

                    b.Property<double?>("TotalRequestDuration")
                        .HasColumnType("double precision");

                    b.Property<long?>("TotalRequests")
                        .HasColumnType("bigint");

                    b.Property<long>("TotalSessions")
                        .HasColumnType("bigint");

                    b.ToTable("vizqlsessionstatsresult");
                });

#pragma warning disable 612, 618
            // Relationships start here, inside a block that silences compiler warnings 612 and 618
            // about obsolete members. The required one-to-one between Agent and Server uses
            // Agent.ServerId, and deleting the server cascades to its agent.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Agent", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithOne("Agent")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.Agent", "ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The palette owns its swatches through the ColorSwatches collection; the link is
            // required and cascades.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ColorSwatch", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany("ColorSwatches")
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // There is no inverse navigation on project; deleting a project deletes its daily
            // aggregates.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.DailyAggregate", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProject", "SeldavexProject")
                        .WithMany()
                        .HasForeignKey("SeldavexProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Three optional links without OnDelete. EF Core's default for optional relationships
            // applies, which does not cascade in the database.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Incident", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            // Servers collection on the environment; required and cascading.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.Server", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany("Servers")
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractFailureIncidentContext", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "ExtractRefresh")
                        .WithMany()
                        .HasForeignKey("ExtractRefreshId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("ExtractFailureContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The one-to-one with BackgrounderTask puts the foreign key on ExtractRefresh.TaskId,
            // matching the unique index declared with the entity.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "Site")
                        .WithMany()
                        .HasForeignKey("SiteId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.BackgrounderTask", "Task")
                        .WithOne("ExtractRefresh")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ExtractRefresh", "TaskId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Only the server link is required and cascades; the site, view and session links are
            // optional.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "SeldavexSite")
                        .WithMany()
                        .HasForeignKey("SeldavexSiteId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", "SeldavexView")
                        .WithMany()
                        .HasForeignKey("SeldavexViewId");

                    // Requests collection on VizQLSession. Deleting a session is not cascaded to
                    // its requests, and Up's update trigger journals a request only when it gains
                    // or changes to a non-null session.
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany("Requests")
                        .HasForeignKey("VizQLSessionId");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.PerformanceValue", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", "ServerNetworkAdapter")
                        .WithMany()
                        .HasForeignKey("ServerNetworkAdapterId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            // Cpus collection on the specs record; CPUs go with the specs that own them.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerCpu", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("Cpus")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // NetworkAdapters collection on the specs record, cascading the same way.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerNetworkAdapter", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", "SystemSpecs")
                        .WithMany("NetworkAdapters")
                        .HasForeignKey("SystemSpecsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.ServerSystemSpecs", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowQueryIncidentContext", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowQueryContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQueryExecution", "SeldavexDataQueryExecution")
                        .WithMany()
                        .HasForeignKey("SeldavexDataQueryExecutionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SlowViewIncidentContext", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany()
                        .HasForeignKey("GatewayRequestId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "Incident")
                        .WithMany("SlowViewContexts")
                        .HasForeignKey("IncidentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // DataQueryExecutions collection on GatewayRequest. The query and session links have
            // no inverse navigation and do not cascade.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQueryExecution", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.GatewayRequest", "GatewayRequest")
                        .WithMany("DataQueryExecutions")
                        .HasForeignKey("GatewayRequestId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", "Query")
                        .WithMany()
                        .HasForeignKey("QueryId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "VizQLSession")
                        .WithMany()
                        .HasForeignKey("VizQLSessionId");
                });

            // Shared-key one-to-one: the summary's Id is also its foreign key to the query. There
            // is no navigation from summary back to query, and the summary cascades with its
            // query.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuerySummary", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuery", null)
                        .WithOne("Summary")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.SeldavexDataQuerySummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempBeginQuery", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempHardwareTriggerState", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Incident", "RunningIncident")
                        .WithMany()
                        .HasForeignKey("RunningIncidentId");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempProtocolConstruct", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestView", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "ServerEnvironment")
                        .WithMany()
                        .HasForeignKey("ServerEnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", "SeldavexView")
                        .WithMany()
                        .HasForeignKey("SeldavexViewId");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempRequestVizQLSession", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.TempSeldavexUsernameSeldavexRequestId", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany()
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Environment is required and cascades; the initial view, the parent session and the
            // process are optional links without cascade.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", "InitialSeldavexView")
                        .WithMany()
                        .HasForeignKey("InitialSeldavexViewId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", "ParentVizQLSession")
                        .WithMany()
                        .HasForeignKey("ParentVizQLSessionId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "SeldavexProcess")
                        .WithMany()
                        .HasForeignKey("SeldavexProcessId");
                });

            // DataSources collection on the site, which cascades; the project link is optional and
            // does not.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDataSource", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProject", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "SeldavexSite")
                        .WithMany("DataSources")
                        .HasForeignKey("SeldavexSiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexDomain", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("AllSeldavexProcesses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // ServerId is both part of the composite key and the foreign key, so moving a status
            // row to another server means changing its key.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessCurrentStatus", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Server", "Server")
                        .WithMany("SeldavexProcessCurrentStatuses")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProcessHistory", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProcess", "Process")
                        .WithMany()
                        .HasForeignKey("ProcessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The navigation name Projects appears both on the parent project and on the site,
            // each backed by a different foreign key.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexProject", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProject", "ParentProject")
                        .WithMany("Projects")
                        .HasForeignKey("ParentProjectId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "Site")
                        .WithMany("Projects")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerEnvironment", "Environment")
                        .WithMany("Sites")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexView", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexWorkbook", "Workbook")
                        .WithMany("Views")
                        .HasForeignKey("WorkbookId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Shared-key one-to-one with the view, as for query summaries.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexViewSummary", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexView", null)
                        .WithOne("Summary")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.SeldavexViewSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Workbooks collection on both project and site; only the site link is required and
            // cascades.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.SeldavexWorkbook", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexProject", "Project")
                        .WithMany("Workbooks")
                        .HasForeignKey("ProjectId");

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.SeldavexSite", "Site")
                        .WithMany("Workbooks")
                        .HasForeignKey("SiteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.User", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ColorPalette", "ColorPalette")
                        .WithMany()
                        .HasForeignKey("ColorPaletteId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Both sides of the membership cascade, so deleting a user or a role removes its
            // links.
            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.UserInRole", b =>
                {
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Seldavex.PowerTools.Server.Data.Models.VizQLSessionSummary", b =>
                {
                    // Shared key: vizqlsessionsummary.Id is the foreign key to vizqlsession. An
                    // upsert by the procedure for an Id with no vizqlsession row is rejected by
                    // this constraint, and deleting a session deletes its summary.
                    b.HasOne("Seldavex.PowerTools.Server.Data.Models.ServerMonitoring.VizQLSession", null)
                        .WithOne("Summary")
                        .HasForeignKey("Seldavex.PowerTools.Server.Data.Models.VizQLSessionSummary", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
