/*
 * Reverts the session-level aggregation schema on PostgreSQL. The start and end timestamps and the
 * user name and domain move from vizqlsessionsummary back onto vizqlsession, and the journal loses
 * its Type column and gets RequestStartTimestampUtc back. The migration then recreates the
 * vizqlsession duration trigger, the vizqlsessionroot view, the two gateway request journal
 * trigger functions, and the procedures that aggregate, rebuild and delete session data, all
 * against those restored columns. Structural changes come first, because the trigger and the view
 * name columns that only exist after the AddColumn and rename steps have run.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Seldavex.PowerTools.Server.Data.Migrations;


namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class UpdateGatewayRequestSessionLevelAggregation : Migration
    {
        /// <summary>
        /// The steps run in the order written. Reordering breaks them: the NOT NULL step needs the
        /// rename before it, and the trigger and view need the re-added vizqlsession columns.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Raw SQL is used here, while the same column name on vizqlsessionsummary is dropped
            // with DropColumn further down. Any values in the journal's Type column are discarded.
            migrationBuilder.Sql(
                "ALTER TABLE public.gatewayrequestsessionleveljournal DROP COLUMN \"Type\";");


            // DropColumn takes the column name first and the table second. Values in these four
            // summary columns are lost, because nothing copies them into the vizqlsession columns
            // added below.
            migrationBuilder.DropColumn("EndTimestampUtc","vizqlsessionsummary");
            migrationBuilder.DropColumn("StartTimestampUtc","vizqlsessionsummary");
            migrationBuilder.DropColumn("TableauUserDomain","vizqlsessionsummary");
            migrationBuilder.DropColumn("TableauUsername","vizqlsessionsummary");

            // The third positional argument is the store type, so this becomes a timestamp without
            // time zone column. Existing vizqlsession rows get NULL, since no data is backfilled.
            migrationBuilder.AddColumn<DateTime>(
                "EndTimestampUtc",
                "vizqlsession",
                "timestamp without time zone",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                "StartTimestampUtc",
                "vizqlsession",
                "timestamp without time zone",
                nullable: true);

            // No store type is given, so the provider picks one from string plus maxLength 256.
            // Like the timestamps, the user name and domain start as NULL on every existing
            // session.
            migrationBuilder.AddColumn<string>(
                "TableauUsername",
                "vizqlsession",
                maxLength: 256,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                "TableauUserDomain",
                "vizqlsession",
                maxLength: 256,
                nullable: true);

            // After the rename, the journal's start time is stored as RequestStartTimestampUtc
            // again. The trigger functions and the aggregation procedure below insert into or read
            // that column name.
            migrationBuilder.Sql(
                @"
ALTER TABLE public.gatewayrequestsessionleveljournal DROP COLUMN ""EndTimestampUtc"";
ALTER TABLE public.gatewayrequestsessionleveljournal RENAME ""StartTimestampUtc"" TO ""RequestStartTimestampUtc"";
ALTER TABLE public.gatewayrequestsessionleveljournal DROP COLUMN ""TableauUsername"";
ALTER TABLE public.gatewayrequestsessionleveljournal DROP COLUMN ""TableauUserDomain"";");

            // SET NOT NULL checks existing rows, so it fails if any journal row still holds NULL
            // in either column. It must follow the rename above, because it refers to the renamed
            // column.
            migrationBuilder.Sql(@"
ALTER TABLE public.gatewayrequestsessionleveljournal
    ALTER COLUMN ""RequestDuration"" SET NOT NULL;

ALTER TABLE public.gatewayrequestsessionleveljournal
    ALTER COLUMN ""RequestStartTimestampUtc"" SET NOT NULL;");


            // Removes the SessionDuration and Type columns from the summary, leaving the request
            // totals that the aggregation and rebuild procedures write.
            migrationBuilder.Sql(@"
ALTER TABLE public.vizqlsessionsummary DROP COLUMN ""SessionDuration"";");

            // Same DropColumn(name, table) argument order as above: drops Type from
            // vizqlsessionsummary.
            migrationBuilder.DropColumn(
                "Type",
                "vizqlsessionsummary");

            // Because of the UPDATE OF column list, the trigger fires on updates only when
            // StartTimestampUtc or EndTimestampUtc appear in the SET list, plus on every insert.
            // CREATE TRIGGER fails unless public."vizqlsession_Duration"() exists, and both
            // columns must already be re-added.
            migrationBuilder.Sql(@"
    CREATE TRIGGER ""TRG_vizqlsession_Duration""
    BEFORE INSERT OR UPDATE OF ""StartTimestampUtc"", ""EndTimestampUtc""
    ON public.vizqlsession
    FOR EACH ROW
    EXECUTE PROCEDURE public.""vizqlsession_Duration""();");


            // The recursive CTE starts from sessions with no parent, then walks down to children.
            // Each child carries its root's Id, EndTimestampUtc and InsertedAtTimeStampUtc. For
            // example, with session 5 as a root, 7 a child of 5 and 9 a child of 7, all three rows
            // report RootVizQLSessionId 5 and session 5's end time. Sessions whose chain never
            // reaches a parentless row do not appear in the view at all.
            migrationBuilder.Sql(@"
CREATE OR REPLACE VIEW public.vizqlsessionroot
 AS
 WITH RECURSIVE rs AS (
         SELECT vizqlsession.""Id"",
            vizqlsession.""ParentVizQLSessionId"",
            vizqlsession.""Id"" AS ""RootVizQLSessionId"",
            vizqlsession.""EndTimestampUtc"" AS ""RootEndTimestampUtc"",
            vizqlsession.""InsertedAtTimeStampUtc"" AS ""RootInsertedAtTimeStampUtc""
           FROM vizqlsession
          WHERE (vizqlsession.""ParentVizQLSessionId"" IS NULL)
        UNION ALL
         SELECT c.""Id"",
            c.""ParentVizQLSessionId"",
            p.""RootVizQLSessionId"",
            p.""RootEndTimestampUtc"",
            p.""RootInsertedAtTimeStampUtc""
           FROM (rs p
             JOIN vizqlsession c ON ((p.""Id"" = c.""ParentVizQLSessionId"")))
        )
 SELECT rs.""Id"",
    rs.""ParentVizQLSessionId"",
    rs.""RootVizQLSessionId"",
    rs.""RootEndTimestampUtc"",
    rs.""RootInsertedAtTimeStampUtc""
   FROM rs;

ALTER TABLE public.vizqlsessionroot
    OWNER TO postgres;
");


            // Every gateway request insert writes a view-level journal row with Action 1. A
            // session-level row is written only when the request already has a VizQLSessionId.
            // Duration is multiplied by a one-millisecond interval, so a Duration of 1500 is
            // journaled as 1.5 seconds. Returning NEW keeps the inserted row unchanged if the
            // function runs as a BEFORE row trigger.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.gatewayrequest_journal_increment()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$
BEGIN
                    insert into gatewayrequestviewleveljournal(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"")
                    values (new.""TableauViewId"",
                            new.""Id"",
                            1,
                            new.""Duration"" * '1 millisecond'::interval);
                    if (new.""VizQLSessionId"" is not null)
                    THEN
                        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                                      ""RequestStartTimestampUtc"", ""Action"")
                        values (new.""VizQLSessionId"",
                                new.""Id"",
                                new.""Duration"" * '1 millisecond'::interval,
                                new.""StartTimestampUtc"",
                                1);
                    END IF;
                    return new;

                END
$BODY$;");


            // Restores the incremental aggregation. Action 1 and 2 journal rows are snapshotted into
            // valuestoagg first, so rows inserted while the procedure runs are neither summed nor
            // deleted. Those snapshot rows are then deleted and Action 1 rows are folded into
            // vizqlsessionsummary. Sessions that have Action 2 rows are recomputed in full from
            // gatewayrequest. The INOUT latency array gets one entry per consumed journal row,
            // equal to now minus its insert time.
            migrationBuilder.Sql(@"
-- PROCEDURE: public.aggregate_gatewayrequestjournalentries_vizqlsessionsummary(interval[])

-- DROP PROCEDURE public.aggregate_gatewayrequestjournalentries_vizqlsessionsummary(interval[]);

CREATE OR REPLACE PROCEDURE public.aggregate_gatewayrequestjournalentries_vizqlsessionsummary(
	INOUT latency interval[])
LANGUAGE 'plpgsql'
AS $BODY$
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
           ""RequestStartTimestampUtc""
    FROM gatewayrequestsessionleveljournal vlj
    where ""VizQLSessionId"" IS NOT NULL
    AND vlj.""Action"" IN (1, 2);

    DROP TABLE IF EXISTS sessionstorecalc;
    CREATE TEMP TABLE sessionstorecalc
    as (
        SELECT g.""VizQLSessionId""       as ""VizQLSessionId"",
               SUM(""Duration"")          AS duration,
               count(*)                 as count,
               Max(""StartTimestampUtc"") as maxstarttime,
               MAX(""Duration"")          as maxduration
        FROM gatewayrequest g
        WHERE g.""VizQLSessionId"" IN (SELECT ""VizQLSessionId"" FROM valuestoagg WHERE ""Action"" = 2)
        GROUP BY g.""VizQLSessionId""
    );

    with deleted AS (
        DELETE FROM gatewayrequestsessionleveljournal j
            WHERE j.""Id"" IN (SELECT ""Id"" FROM valuestoagg)
    ),
     totalsincrement AS (
         SELECT v.""VizQLSessionId""                                      as ""VizQLSessionId"",
                (extract(epoch from (sum(v.""RequestDuration""))) * 1000) AS duration,
                count(*)                                                as count,
                Max(""RequestStartTimestampUtc"")                         as maxstarttime,
                (extract(epoch from (Max(v.""RequestDuration""))) * 1000) as maxduration
         FROM valuestoagg v
         WHERE v.""Action"" = 1
         GROUP BY v.""VizQLSessionId""
     )
    -- Aggregate the increments
    INSERT
    INTO vizqlsessionsummary AS vs (""Id"",
                                    ""RequestDurationSum"",
                                    ""RequestCount"",
                                    ""LatestRequestStartTimestampUtc"",
                                    ""LongestRequestDuration"")
    SELECT ""VizQLSessionId"",
           duration,
           count,
           maxstarttime,
           maxduration
    FROM totalsincrement
    ON CONFLICT (""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = GREATEST(vs.""RequestDurationSum"" + excluded.""RequestDurationSum"", 0),
            ""RequestCount""                   = GREATEST(vs.""RequestCount"" + excluded.""RequestCount"", 0),
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration""         = GREATEST(vs.""LongestRequestDuration"", excluded.""LongestRequestDuration"");

    -- Totally recalculate sessions that have had decrements
    INSERT
    INTO vizqlsessionsummary AS vs (""Id"",
                                    ""RequestDurationSum"",
                                    ""RequestCount"",
                                    ""LatestRequestStartTimestampUtc"",
                                    ""LongestRequestDuration"")
    SELECT ""VizQLSessionId"",
           duration,
           count,
           maxstarttime,
           maxduration
    FROM sessionstorecalc
    ON CONFLICT (""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = excluded.""RequestDurationSum"",
            ""RequestCount""                   = excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = excluded.""LatestRequestStartTimestampUtc"",
            ""LongestRequestDuration""         = excluded.""LongestRequestDuration"";

    latency = ARRAY(select Now() - ""InsertedAtUtc"" from valuestoagg)::interval[];

END
$BODY$;");


            // This update trigger function journals session membership changes only. A request
            // that gains a session gets Action 1 for the new session. A request that moves from
            // session 10 to 11 gets Action 1 for 11 and Action 2 for 10, both carrying the
            // request's current duration. Clearing the session, or keeping the same one, writes
            // nothing. The aggregation procedure does not subtract Action 2 durations; it
            // recomputes those sessions from gatewayrequest.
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
                                                                      ""RequestStartTimestampUtc"", ""Action"")
                        values (new.""VizQLSessionId"",
                                new.""Id"",
                                new.""Duration"" * '1 millisecond'::interval,
                                new.""StartTimestampUtc"",
                                1);
                        --If the gateway request moved from one session to another, Journal the new sessionId as added and the old one as deleted
                    ELSEIF (new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is not null and
                            new.""VizQLSessionId"" <> old.""VizQLSessionId"")
                    THEN
                        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"",
                                                                      ""RequestDuration"",
                                                                      ""RequestStartTimestampUtc"", ""Action"")
                        values (new.""VizQLSessionId"",
                                new.""Id"",
                                new.""Duration"" * '1 millisecond'::interval,
                                new.""StartTimestampUtc"",
                                1);

                        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"",
                                                                      ""RequestDuration"",
                                                                      ""RequestStartTimestampUtc"", ""Action"")
                        values (old.""VizQLSessionId"",
                                new.""Id"",
                                new.""Duration"" * '1 millisecond'::interval,
                                new.""StartTimestampUtc"",
                                2);
                    END IF;
                    return new;

                END
$$;

");
            // Rebuilds the whole summary from gatewayrequest, grouped by session, and then empties
            // the journal. Any pending increments are therefore already covered by the rebuilt
            // totals. Sums stay in raw Duration units. These match the incremental path, which
            // converts journal intervals back with epoch times 1000, so 1.5 seconds becomes 1500.
            // After the truncate, sessions with no remaining gateway requests are left with no
            // summary row.
            migrationBuilder.Sql(
                @"
CREATE OR REPLACE PROCEDURE public.rebuild_vizqlsessionsummary(
)
    LANGUAGE 'plpgsql'
AS
$BODY$
begin
    create temp table tmp_vizqlsessionsummary
    as
        (
            select ""VizQLSessionId""         as ""Id""
                 , count(""VizQLSessionId"")  as ""RequestCount""
                 , SUM(""Duration"")          as ""RequestDurationSum""
                 , Max(""Duration"")          as ""LongestRequestDuration""
                 , Max(""StartTimestampUtc"") as ""LatestRequestStartTimestampUtc""

            from gatewayrequest
            where ""VizQLSessionId"" is not null
            group by ""VizQLSessionId"");

    truncate table vizqlsessionsummary;
    insert into vizqlsessionsummary (""Id"", ""RequestCount"", ""RequestDurationSum"", ""LongestRequestDuration"",
                                     ""LatestRequestStartTimestampUtc"")
    select ""Id"", ""RequestCount"", ""RequestDurationSum"", ""LongestRequestDuration"", ""LatestRequestStartTimestampUtc""
    from tmp_vizqlsessionsummary;
    drop table tmp_vizqlsessionsummary;
    delete from gatewayrequestsessionleveljournal;
end;
$BODY$;
");

            // Removes sessions older than older_than together with their whole subtree. A root
            // qualifies by its EndTimestampUtc, or its InsertedAtTimeStampUtc when the end time is
            // NULL, and children inherit the root's timestamp. Session ids are then processed in
            // batches of up to 10000. Each batch deletes that batch's query executions and gateway
            // requests, clears ParentVizQLSessionId on children that point into the batch, and
            // deletes the sessions. Only deleted session rows are added to totaldeleted, and a
            // NULL starting value stays NULL. COMMIT AND CHAIN commits each batch separately,
            // which requires the procedure to be called outside an explicit transaction block.
            // With no qualifying roots, maxsessionid is NULL and the loop exits immediately.
            migrationBuilder.Sql(@"
create or replace procedure delete_vizqltreedata(older_than timestamp with time zone, INOUT totaldeleted integer)
	language plpgsql
as $$
DECLARE
    DECLARE lastransessionid           bigint := 0;
    DECLARE currentsessionbatch        bigint[];
    DECLARE maxsessionid               bigint := 0;
    DECLARE lastbatchdeleted           int    := 0 ;
BEGIN

    CREATE TEMP TABLE sessionstodelete AS
    WITH RECURSIVE rs (vizid, timestamputc) AS (
        SELECT ""vizqlsession"".""Id"",
               COALESCE(""vizqlsession"".""EndTimestampUtc"",
                        ""vizqlsession"".""InsertedAtTimeStampUtc"") AS timestamputc
        FROM ""vizqlsession""
        WHERE ""ParentVizQLSessionId"" IS NULL
          AND COALESCE(""vizqlsession"".""EndTimestampUtc"",
                       ""vizqlsession"".""InsertedAtTimeStampUtc"") < older_than
        UNION ALL
        SELECT ""c"".""Id"",
               ""p"".""timestamputc"" AS timestamputc
        FROM rs p
                 JOIN ""vizqlsession"" c ON ""p"".""vizid"" = ""c"".""ParentVizQLSessionId""
    )
    SELECT *
    FROM rs
    ORDER BY rs.vizid ASC;

    maxsessionid := (SELECT max(vizid) FROM sessionstodelete)::bigint;

    LOOP
        EXIT WHEN lastransessionid >= maxsessionid OR maxsessionid IS NULL;

        currentsessionbatch := ARRAY(
                SELECT vizid::bigint
                FROM sessionstodelete
                WHERE vizid > lastransessionid
                LIMIT 10000)::BIGINT[];

        DELETE
        FROM tableaudataqueryexecution ex
        WHERE ex.""VizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));

        -- GatewayRequest
        DELETE
        FROM gatewayrequest g
        WHERE g.""VizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));

        lastransessionid := (SELECT Max(x) FROM unnest(currentsessionbatch) AS x);

        -- VizQLSessions
        UPDATE vizqlsession SET ""ParentVizQLSessionId"" = NULL WHERE ""ParentVizQLSessionId"" IN (SELECT * FROM unnest(currentsessionbatch));
        DELETE FROM vizqlsession s WHERE s.""Id"" IN (SELECT * FROM unnest(currentsessionbatch));

        GET DIAGNOSTICS lastbatchdeleted = ROW_COUNT;
        totaldeleted = totaldeleted + lastbatchdeleted;

        COMMIT AND CHAIN;

    END LOOP;

END;

$$;


");
        }
    }
}
