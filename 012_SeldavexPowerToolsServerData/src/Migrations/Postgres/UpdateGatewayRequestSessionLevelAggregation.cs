/*
 * Moves per-session time range, user and type data from vizqlsession into vizqlsessionsummary, and
 * into the session-level journal that feeds it, using Entity Framework Core migration steps mixed
 * with raw PostgreSQL. Up first reshapes the tables. It then replaces the trigger functions that
 * write journal rows for gateway requests, and installs procedures that read those rows. One
 * procedure folds the journal into the summary incrementally; another rebuilds the summary from
 * the gatewayrequest table and empties the journal. A third deletes old session trees in committed
 * batches. The schema changes have to come first, because the functions and procedures name the
 * new and renamed columns.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{

    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210303211608_UpdateGatewayRequestSessionLevelAggregation")]
    public partial class UpdateGatewayRequestSessionLevelAggregation : Migration
    {

        /// <summary>
        /// Runs the steps strictly in the order written. The trigger and view on vizqlsession are
        /// removed before its columns are dropped, and every column is added before any SQL body
        /// that refers to it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {


            // The trigger is dropped without IF EXISTS, so the migration fails if it is not
            // present on vizqlsession.
            migrationBuilder.Sql(
            @"DROP TRIGGER ""TRG_vizqlsession_Duration"" ON public.vizqlsession;");

            // PostgreSQL refuses to drop a column that a view still references, so the view goes
            // before the column drops that follow.
            migrationBuilder.Sql(
            @"DROP VIEW public.vizqlsessionroot;");

            // Dropping these columns discards their values on existing vizqlsession rows; nothing
            // here copies them into the summary first.
            migrationBuilder.DropColumn(
            name: "EndTimestampUtc",
            table: "vizqlsession");

            migrationBuilder.DropColumn(
            name: "StartTimestampUtc",
            table: "vizqlsession");


            migrationBuilder.DropColumn(
            name: "TableauUserDomain",
            table: "vizqlsession");

            migrationBuilder.DropColumn(
            name: "TableauUsername",
            table: "vizqlsession");

            // Both timestamps are nullable, so summary rows that existed before this migration
            // keep NULL until they are aggregated or rebuilt.
            migrationBuilder.AddColumn<System.DateTime>(
            name: "EndTimestampUtc",
            table: "vizqlsessionsummary",
            nullable: true);

            migrationBuilder.AddColumn<System.DateTime>(
            name: "StartTimestampUtc",
            table: "vizqlsessionsummary",
            nullable: true);

     
            // The 256-character limit matches the character varying(256) user columns added to the
            // journal table in raw SQL below.
            migrationBuilder.AddColumn<string>(
                name: "TableauUserDomain",
                table: "vizqlsessionsummary",
                maxLength: 256,
                nullable: true);

     
            migrationBuilder.AddColumn<string>(
                name: "TableauUsername",
                table: "vizqlsessionsummary",
                maxLength: 256,
                nullable: true);

            // NOT NULL with a default of 0 lets the column be added to a table that already has
            // rows; each existing row receives 0.
            migrationBuilder.AddColumn<byte>(
                name: "Type",
                table: "vizqlsessionsummary",
                nullable: false,
                defaultValue: (byte)0);
     
            // Raw SQL renames RequestStartTimestampUtc to StartTimestampUtc, so the trigger
            // functions and procedures below must use the new name. It also adds the end timestamp
            // and the two user columns that the triggers now copy from gateway requests.
            migrationBuilder.Sql(@"
ALTER TABLE public.gatewayrequestsessionleveljournal
ADD COLUMN ""EndTimestampUtc"" timestamp without time zone;

ALTER TABLE public.gatewayrequestsessionleveljournal
    RENAME ""RequestStartTimestampUtc"" TO ""StartTimestampUtc"";

ALTER TABLE public.gatewayrequestsessionleveljournal
    ADD COLUMN ""TableauUsername"" character varying(256) COLLATE pg_catalog.""default"";

ALTER TABLE public.gatewayrequestsessionleveljournal
    ADD COLUMN ""TableauUserDomain"" character varying(256) COLLATE pg_catalog.""default"";");

            // The journal's Type column receives the gateway request's RequestType from the
            // triggers and is later mapped to the summary's Type by the aggregation.
            migrationBuilder.AddColumn<byte>(
                name: "Type",
                table: "gatewayrequestsessionleveljournal",
                nullable: false,
                defaultValue: (byte)0);

            // SessionDuration is stored in milliseconds, as end minus start in epoch seconds times
            // 1000. The default of 0.0 fills rows that already exist.
            migrationBuilder.Sql(@"
ALTER TABLE public.vizqlsessionsummary
    ADD COLUMN ""SessionDuration"" numeric NOT NULL default 0.0;");

            // Both columns must accept NULL. Removal journal rows (Action 3) leave RequestDuration
            // and StartTimestampUtc unset, and user-change rows write a null start timestamp.
            migrationBuilder.Sql(
            @"
ALTER TABLE public.gatewayrequestsessionleveljournal
    ALTER COLUMN ""RequestDuration"" DROP NOT NULL;

ALTER TABLE public.gatewayrequestsessionleveljournal
    ALTER COLUMN ""StartTimestampUtc"" DROP NOT NULL;");


            // Trigger function that journals a gateway request twice. It always writes a
            // view-level row with Action 1, and it writes a session-level row only when the
            // request already has a VizQLSessionId. Duration in milliseconds becomes an interval,
            // so 1500 becomes 00:00:01.5. The function returns new, leaving the row unchanged.
            migrationBuilder.Sql(
                @"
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
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"", ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"", ""TableauUsername"", ""TableauUserDomain"", ""Type"")
        values(new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""TableauUsername"",
                new.""TableauUserDomain"",
                new.""RequestType"");
    END IF;
    return new;

END
$$;
            ");


             // Trigger function for changes to a gateway request, with three exclusive branches. A
             // session newly assigned writes an Action 1 row. A move between two sessions writes
             // Action 1 for the new session and Action 3 for the old one, so the aggregation
             // recomputes the old session from scratch. A change of user name or domain alone
             // writes an Action 1 row with zero duration and no request id. That row adds nothing
             // to sums or counts but still feeds the user columns. Because <> yields unknown when
             // either side is NULL, a change from or to NULL takes none of these branches.
             migrationBuilder.Sql(
                @"
create or replace function gatewayrequest_journal_vizqlsessionid_update() returns trigger
    cost 1
    language plpgsql
as $$
BEGIN
    --If the gateway request got assigned a vizQLSession, Journal it as added
    if (new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is null)
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",""TableauUsername"", ""TableauUserDomain"", ""Type"")
        values (new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""TableauUsername"",
                new.""TableauUserDomain"",
                new.""RequestType"");

        --If the gateway request moved from one session to another, Journal the new sessionId as added and the old one as deleted
    ELSEIF (new.""VizQLSessionId"" is not null and old.""VizQLSessionId"" is not null and
            new.""VizQLSessionId"" <> old.""VizQLSessionId"")
    THEN
        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                      ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                      ""TableauUsername"", ""TableauUserDomain"", ""Type"")
        values (new.""VizQLSessionId"",
                new.""Id"",
                new.""Duration"" * '1 millisecond'::interval,
                new.""StartTimestampUtc"",
                1,
                new.""EndTimestampUtc"",
                new.""TableauUsername"",
                new.""TableauUserDomain"",
                new.""RequestType"");

        insert into gatewayrequestsessionleveljournal(""VizQLSessionId"",
                                                      ""Action"")
        values (old.""VizQLSessionId"",
                3);
        -- Insert a journal entry record if the UserName or the Domain was updated. This will let the aggregation procedure pick it up.
    ELSEIF ((new.""TableauUsername"" <> old.""TableauUsername"") or (new.""TableauUserDomain"" <> old.""TableauUserDomain""))
        THEN
            insert into gatewayrequestsessionleveljournal(""VizQLSessionId"", ""GatewayRequestId"", ""RequestDuration"",
                                                          ""StartTimestampUtc"", ""Action"", ""EndTimestampUtc"",
                                                          ""TableauUsername"", ""TableauUserDomain"", ""Type"")
            values (new.""VizQLSessionId"",
                    null,
                    INTERVAL '0 SEC',
                    null,
                    1,
                    null,
                    new.""TableauUsername"",
                    new.""TableauUserDomain"",
                    new.""RequestType"");
        END IF;

        return new;

    END
$$;

");
            // Procedure that folds journal rows into vizqlsessionsummary. It snapshots the journal
            // rows that have a session id into valuestoagg, then deletes exactly those snapshot
            // ids, so rows added meanwhile stay for the next run. Any session with an Action 3 row
            // in the journal is recomputed in full from gatewayrequest; all others are updated by
            // increments. For example, Action 1 rows for requests 10 and 11 in session 7, lasting
            // 1 s and 2 s, add 3000 ms to RequestDurationSum and 2 to RequestCount, and offer 2000
            // ms as LongestRequestDuration. The data-modifying WITH clause runs even though
            // nothing selects from it. Request type 2 maps to 1, type 1 to 2, and anything else to
            // 0. The second upsert runs after the first, so full recalculations overwrite
            // increments for the same session. The INOUT latency array returns, for each snapshot
            // row, how long it waited since InsertedAtUtc.
            migrationBuilder.Sql(
                @"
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
               Max(g.""TableauUsername"")   AS tableauusername,
               Max(g.""TableauUserDomain"") AS tableauuserdomain,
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
                extract(EPOCH FROM(sum(coalesce(v.""RequestDuration"",INTERVAL '0 SEC')))) * 1000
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
                                    ""TableauUsername"",
                                    ""TableauUserDomain"",
                                    ""StartTimestampUtc"",
                                    ""EndTimestampUtc"",
                                    ""SessionDuration"",
                                    ""Type"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           (EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc)) * 1000,
           (CASE
                WHEN reqtype = 2 THEN 1
                WHEN reqtype = 1 THEN 2
                ELSE 0
               END) AS type
    FROM totalsincrement

    ON CONFLICT (""Id"")
        DO UPDATE
        SET ""RequestDurationSum""             = vs.""RequestDurationSum"" + excluded.""RequestDurationSum"",
            ""RequestCount""                   = vs.""RequestCount"" + excluded.""RequestCount"",
            ""LatestRequestStartTimestampUtc"" = GREATEST(vs.""LatestRequestStartTimestampUtc"", excluded.""LatestRequestStartTimestampUtc""),
            ""LongestRequestDuration""         = GREATEST(vs.""LongestRequestDuration"", excluded.""LongestRequestDuration""),
            ""TableauUsername""                = GREATEST(vs.""TableauUsername"", excluded.""TableauUsername""),
            ""TableauUserDomain""              = GREATEST(vs.""TableauUserDomain"", excluded.""TableauUserDomain""),
            ""StartTimestampUtc""              = LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""),
            ""EndTimestampUtc""                = GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""),
            ""SessionDuration""                =
                        (
                            EXTRACT('epoch' FROM GREATEST(vs.""EndTimestampUtc"", excluded.""EndTimestampUtc""))
                                -
                            EXTRACT('epoch' FROM LEAST(vs.""StartTimestampUtc"", excluded.""StartTimestampUtc""))
                        ) *1000,
            ""Type""                           = GREATEST(vs.""Type"", excluded.""Type"");
    INSERT
    INTO vizqlsessionsummary AS vs (""Id"",
                                    ""RequestDurationSum"",
                                    ""RequestCount"",
                                    ""LatestRequestStartTimestampUtc"",
                                    ""LongestRequestDuration"",
                                    ""TableauUsername"",
                                    ""TableauUserDomain"",
                                    ""StartTimestampUtc"",
                                    ""EndTimestampUtc"",
                                    ""SessionDuration"",
                                    ""Type"")
    SELECT ""VizQLSessionId"",
           requestDuration,
           requestCount,
           latestRequestStartTimestampUtc,
           longestRequestDuration,
           tableauusername,
           tableauuserdomain,
           earliestStartTimestampUtc,
           latestEndTimestampUtc,
           (EXTRACT('epoch' FROM latestEndTimestampUtc) - EXTRACT('epoch' FROM earliestStartTimestampUtc)) * 1000,
           (CASE
                WHEN reqtype = 2 THEN 1
                WHEN reqtype = 1 THEN 2
                ELSE 0
               END) AS type
    FROM sessionstorecalc
    ON CONFLICT (""Id"")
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
                (
                    EXTRACT('epoch' FROM excluded.""EndTimestampUtc"")
                        -
                    EXTRACT('epoch' FROM excluded.""StartTimestampUtc"")
                ) * 1000,
            ""Type""                           = GREATEST(vs.""Type"" , excluded.""Type"");

    latency = ARRAY(select Now() - ""InsertedAtUtc"" from valuestoagg)::interval[];

END
$$;
            ");
            // Procedure that rebuilds the summary from scratch. It aggregates every gateway
            // request with a session id by session, truncates vizqlsessionsummary, and inserts one
            // row per session. It then empties the session journal, whose pending entries the
            // rebuild has already covered. SessionDuration is end minus start in milliseconds cast
            // to bigint: a start of 10:00:00 and an end of 10:00:02.5 give 2500. The type mapping
            // is the same as in the incremental procedure.
            migrationBuilder.Sql(@"
create or replace procedure rebuild_vizqlsessionsummary()
    language plpgsql
as
$$
begin
    create temp table tmp_vizqlsessionsummary
    as
        (
            SELECT g.""VizQLSessionId""         as ""VizQLSessionId"",
                   SUM(g.""Duration"")          AS duration,
                   count(*) as count,
                   Max(g.""TableauUsername"") as tableauusername,
                   Max(g.""TableauUserDomain"") as tableauuserdomain,
                   Max(g.""EndTimestampUtc"") as maxendtime,
                   Min(g.""StartTimestampUtc"") as minstarttime,
                   Max(g.""StartTimestampUtc"") as maxstarttime,
                   MAX(g.""Duration"") as maxduration,
                   MAX(g.""RequestType"") as reqtype
            from gatewayrequest g
            where g.""VizQLSessionId"" is not null
            group by g.""VizQLSessionId""
        );

            truncate table vizqlsessionsummary;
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
                                            ""Type"")
    SELECT ""VizQLSessionId"",
           duration,
           CAST((EXTRACT('epoch' FROM maxendtime) - EXTRACT('epoch' FROM minstarttime)) *
                1000 AS bigint)
               as sessionDuration,
           count,
           maxstarttime,
           maxduration,
           tableauusername,
           tableauuserdomain,
           minstarttime,
           maxendtime,
           (CASE
                WHEN reqtype = 2 THEN 1
                WHEN reqtype = 1 THEN 2
                ELSE 0
               END) AS type
    from tmp_vizqlsessionsummary;

            drop table tmp_vizqlsessionsummary;

            delete from gatewayrequestsessionleveljournal where true;
            end
;
$$;
            ");

            // Procedure that deletes whole session trees older than older_than. Each root session
            // (no parent) with a summary row counts as old when its summary end time, or its
            // insert time if the end is NULL, falls before the cutoff. The recursive query adds
            // every descendant, carrying the root's timestamp. Sessions are then deleted in
            // batches of up to 10000 ids above the last id handled. Each batch removes query
            // executions and gateway requests first, then clears parent links that point into the
            // batch, so sessions in later batches no longer reference deleted ones. COMMIT AND
            // CHAIN commits each batch separately. The loop ends when no session qualifies (max id
            // is NULL) or the highest id has been passed. totaldeleted grows only by the number of
            // vizqlsession rows removed.
            migrationBuilder.Sql(@"
create or replace procedure delete_vizqltreedata(older_than timestamp with time zone, INOUT totaldeleted integer)
    language plpgsql
as
$$
DECLARE
    DECLARE lastransessionid           bigint := 0;
    DECLARE currentsessionbatch        bigint[];
    DECLARE maxsessionid               bigint := 0;
    DECLARE lastbatchdeleted           int    := 0 ;
BEGIN

    CREATE TEMP TABLE sessionstodelete AS
    WITH RECURSIVE rs (vizid, timestamputc) AS (
        SELECT v.""Id"",
               COALESCE(s.""EndTimestampUtc"",
                       v.""InsertedAtTimeStampUtc"") AS timestamputc
        FROM ""vizqlsession"" v
        INNER JOIN vizqlsessionsummary s
            on s.""Id""= v.""Id""
        WHERE v.""ParentVizQLSessionId"" IS NULL
          AND COALESCE(s.""EndTimestampUtc"",
                       v.""InsertedAtTimeStampUtc"") < older_than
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
