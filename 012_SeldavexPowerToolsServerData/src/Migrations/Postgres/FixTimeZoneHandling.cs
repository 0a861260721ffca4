/*
 * Redefines the Postgres trigger function, the three batch upsert functions and the two summary
 * rebuild procedures, then switches many timestamp column defaults from timezone('utc'::text,
 * now()) to now() and adds two InsertedAtUtc columns. The upsert functions each take an array of
 * stub rows, write the merged rows, and (except the temp request view one) return the affected
 * rows. The rebuild procedures build a replacement summary table, drop the live one and rename the
 * replacement into place. They also clear the matching journal tables and re-attach the
 * UpdatedAtUtc trigger defined first in Up. The column changes run after all function definitions,
 * inside the same migration.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220315133041_FixTimeZoneHandling")]
    public partial class FixTimeZoneHandling : Migration
    {
        /// <summary>
        /// now() is the transaction start time as timestamptz, so every row touched in one
        /// transaction gets the same UpdatedAtUtc. That holds however many statements the
        /// transaction runs. The trigger body assigns NEW before returning it, so any value a
        /// caller writes to UpdatedAtUtc is overwritten.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Update function defs
            
            migrationBuilder.Sql(
                @"CREATE OR REPLACE FUNCTION update_UpdatedAtUtc_column()
RETURNS TRIGGER AS $$
BEGIN
    NEW.""UpdatedAtUtc"" = now();
    RETURN NEW;
END;
$$ language 'plpgsql';");

            // Runs as four statements. A VOLATILE SQL function takes a fresh snapshot per
            // statement, so the lock statement completes before the insert/update statement reads
            // gatewayrequest. Locks are transaction-scoped advisory locks on (EnvironmentId,
            // hashtext(TableauRequestId)) taken in sorted order. Two callers with overlapping
            // batches therefore queue on the first shared key instead of locking in crossed order.
            // The insert CTE and the UPDATE share one snapshot, so the UPDATE only sees rows that
            // existed before this call. A stub with a null StartTimestampUtc is inserted only when
            // no row has its environment and request id.
            migrationBuilder.Sql(
                @"CREATE OR REPLACE FUNCTION public.upsertgatewayrequests(
	stubs gatewayrequestupsertstub[])
    RETURNS SETOF gatewayrequest
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000

AS $BODY$

-- We take locks as a separate statement to avoid concurrency issues in the main CTE statement.

-- Create a consistent order in which we obtain locks.
WITH ordered_stubs AS (
	SELECT *
		FROM UNNEST(stubs)
		ORDER BY ""EnvironmentId"", ""TableauRequestId""
)
-- We take explicit locks using PostgreSQL's advisory lock feature.
-- This lets us take 'row locks' on Request IDs even though we can't have a unique index
-- of just Environment/Request IDs due to Tableau Server not guaranteeing uniqueness.
-- Once we lock each request ID we expect to touch we can select/upsert without worrying
-- about concurrent queries causing duplicate inserts/etc.
SELECT pg_advisory_xact_lock(""EnvironmentId"", hashtext(""TableauRequestId"")) FROM ordered_stubs;

-- Create a consistent order in which we select/insert.
WITH existing AS (
	SELECT r.*
	FROM gatewayrequest AS r,
	UNNEST(stubs) AS st
	WHERE r.""EnvironmentId"" = st.""EnvironmentId""
		AND r.""TableauRequestId"" = st.""TableauRequestId""
),
-- Handle new records.
inserted AS (
	INSERT INTO gatewayrequest(
		""EndTimestampUtc"",
		""HttpMethod"",
		""IPAddress"",
		""Port"",
		""RequestContentLength"",
		""RequestType"",
		""ResponseCode"",
		""ResponseContentLength"",
		""StartTimestampUtc"",
		""TableauRequestId"",
		""TableauSiteId"",
		""Url"",
		""VizQLSessionId"",
		""ViewRequestType"",
		""VizQLRequestType"",
		""XForwardedForIPAddress"",
		""TableauUsername"",
		""TableauViewId"",
		""TableauUserDomain"",
		""EnvironmentId"",
		""TableauProcessId""
	)
	SELECT
		st.""EndTimestampUtc"",
		st.""HttpMethod"",
		st.""IPAddress"",
		st.""Port"",
		st.""RequestContentLength"",
		COALESCE(st.""RequestType"", 0),
		st.""ResponseCode"",
		st.""ResponseContentLength"",
		st.""StartTimestampUtc"",
		st.""TableauRequestId"",
		st.""TableauSiteId"",
		st.""Url"",
		COALESCE(st.""OverwriteVizQLSessionId"", st.""VizQLSessionId""),
		COALESCE(st.""ViewRequestType"", 0),
		COALESCE(st.""VizQLRequestType"", 0),
		st.""XForwardedForIPAddress"",
		st.""TableauUsername"",
		st.""TableauViewId"",
		st.""TableauUserDomain"",
		st.""EnvironmentId"",
		st.""TableauProcessId""
	FROM UNNEST(stubs) st
	WHERE NOT EXISTS (
		SELECT 1
		FROM existing e
		WHERE e.""EnvironmentId"" = st.""EnvironmentId""
			AND e.""TableauRequestId"" = st.""TableauRequestId""
			AND (st.""StartTimestampUtc"" IS NULL OR e.""StartTimestampUtc"" IS NULL OR e.""StartTimestampUtc"" = st.""StartTimestampUtc"")
	)
)
-- Handle updates.
UPDATE gatewayrequest r
SET
	""EndTimestampUtc"" = COALESCE(st.""EndTimestampUtc"", r.""EndTimestampUtc""),
	""HttpMethod"" = COALESCE(st.""HttpMethod"", r.""HttpMethod""),
	""IPAddress"" = COALESCE(st.""IPAddress"", r.""IPAddress""),
	""Port"" = COALESCE(st.""Port"", r.""Port""),
	""RequestContentLength"" = COALESCE(st.""RequestContentLength"", r.""RequestContentLength""),
	""RequestType"" = COALESCE(st.""RequestType"", r.""RequestType"", 0),
	""ResponseCode"" = COALESCE(st.""ResponseCode"", r.""ResponseCode""),
	""ResponseContentLength"" = COALESCE(st.""ResponseContentLength"", r.""ResponseContentLength""),
	""StartTimestampUtc"" = COALESCE(st.""StartTimestampUtc"", r.""StartTimestampUtc""),
	""TableauRequestId"" = COALESCE(st.""TableauRequestId"", r.""TableauRequestId""),
	""TableauSiteId"" = COALESCE(st.""TableauSiteId"", r.""TableauSiteId""),
	""Url"" = COALESCE(st.""Url"", r.""Url""),
	""VizQLSessionId"" = COALESCE(st.""OverwriteVizQLSessionId"", r.""VizQLSessionId"", st.""VizQLSessionId""),
	""ViewRequestType"" = COALESCE(st.""ViewRequestType"", r.""ViewRequestType"", 0),
	""VizQLRequestType"" = COALESCE(st.""VizQLRequestType"", r.""VizQLRequestType"", 0),
	""XForwardedForIPAddress"" = COALESCE(st.""XForwardedForIPAddress"", r.""XForwardedForIPAddress""),
	""TableauUsername"" = COALESCE(st.""TableauUsername"", r.""TableauUsername""),
	""TableauViewId"" = COALESCE(st.""TableauViewId"", r.""TableauViewId""),
	""TableauUserDomain"" = COALESCE(st.""TableauUserDomain"", r.""TableauUserDomain""),
	""EnvironmentId"" = COALESCE(st.""EnvironmentId"", r.""EnvironmentId""),
	""TableauProcessId"" = COALESCE(st.""TableauProcessId"", r.""TableauProcessId""),
    ""ArchiveInvalidatedTimestampUtc"" = now()
FROM UNNEST(stubs) st
WHERE r.""EnvironmentId"" = st.""EnvironmentId""
	AND r.""TableauRequestId"" = st.""TableauRequestId""
	AND
	(
		-- If updating from a stub, we need to take the possibility of duplicate request ID records into account.
		-- If the stub provides a hint timestamp, we try and update the nearest record,
		-- If the stub can't provide a hint, we just update the latest.
		(
			st.""StartTimestampUtc"" IS NULL
			AND
			(
				(
					st.""UpdateHintStartTimestampUtc"" IS NOT NULL AND r.""Id"" =
					(
						SELECT ""Id""
						FROM
						(
							SELECT
								ir.""Id"",
								CASE
									WHEN ir.""StartTimestampUtc"" > st.""UpdateHintStartTimestampUtc"" THEN ir.""StartTimestampUtc"" - st.""UpdateHintStartTimestampUtc""
									WHEN ir.""StartTimestampUtc"" < st.""UpdateHintStartTimestampUtc"" THEN st.""UpdateHintStartTimestampUtc"" - ir.""StartTimestampUtc""
									ELSE NULL
								END AS delta
							FROM gatewayrequest ir
							WHERE ir.""EnvironmentId"" = r.""EnvironmentId""
								AND ir.""TableauRequestId"" = r.""TableauRequestId""
						) deltas
						ORDER BY delta ASC NULLS FIRST
						LIMIT 1
					)
				)
				OR
				(
					st.""UpdateHintStartTimestampUtc"" IS NULL AND r.""Id"" =
					(
						SELECT ir.""Id"" FROM gatewayrequest ir
						WHERE ir.""EnvironmentId"" = r.""EnvironmentId""
							AND ir.""TableauRequestId"" = r.""TableauRequestId""
						ORDER BY ir.""StartTimestampUtc"" DESC NULLS LAST
						LIMIT 1
					)
				)
			)
		)
		-- If not updating from a stub, update either the possible existing stub, or an exact timestamp match.
		OR (st.""StartTimestampUtc"" IS NOT NULL AND (r.""StartTimestampUtc"" IS NULL OR r.""StartTimestampUtc"" = st.""StartTimestampUtc""))
	);

-- Return requests.
SELECT r.*
FROM gatewayrequest r,
UNNEST(stubs) st
WHERE r.""EnvironmentId"" = st.""EnvironmentId""
	AND r.""TableauRequestId"" = st.""TableauRequestId""
	AND (st.""StartTimestampUtc"" IS NULL OR st.""StartTimestampUtc"" = r.""StartTimestampUtc"");
$BODY$;");
            
            // ON CONFLICT on (EnvironmentId, UPPER(VizQLSessionId)) needs a unique index on
            // exactly that expression, and makes session ids match regardless of letter case.
            // Postgres rejects a single INSERT ... ON CONFLICT DO UPDATE that hits one row twice.
            // A batch must therefore not hold the same environment and session id twice, even in
            // different case. Type uses NULLIF so an incoming 0 (unknown) never replaces a known
            // type: existing 3 with stub 0 stays 3. The DO UPDATE WHERE skips rows whose merged
            // values equal the current ones. ArchiveInvalidatedTimestampUtc therefore only moves
            // when something actually changes.
            migrationBuilder.Sql(
                @"CREATE OR REPLACE FUNCTION public.upsertvizqlsessions(
stubs vizqlsessionupsertstub[])
RETURNS SETOF vizqlsession
LANGUAGE 'sql'
COST 100
VOLATILE PARALLEL UNSAFE
ROWS 1000

AS $BODY$

-- use CTE to create a consistent order in which we obtain locks
with values_to_update as (
SELECT *
FROM unnest(stubs)
ORDER BY ""id""
)
-- Upsert Statement ON CONFLICT we MERGE
INSERT INTO vizqlsession(""EnvironmentId"", ""VizQLSessionId"", ""TableauProcessId"", ""InitialTableauViewId"", ""Type"", ""ParentVizQLSessionId"")
SELECT x.""env_id"",
x.""id"",
x.""process_id"",
x.""initial_view_id"",
COALESCE(x.""type"", 0 /* unknown */),
x.""parent_vizql_session_pk_id""
FROM values_to_update
AS x
ON CONFLICT(""EnvironmentId"", UPPER(""VizQLSessionId""))
DO UPDATE
SET ""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", vizqlsession.""TableauProcessId""),
""InitialTableauViewId"" = COALESCE(EXCLUDED.""InitialTableauViewId"", vizqlsession.""InitialTableauViewId""),
""Type"" = COALESCE(NULLIF(EXCLUDED.""Type"", 0), vizqlsession.""Type"", 0 /* unknown */),
""ParentVizQLSessionId"" = COALESCE(EXCLUDED.""ParentVizQLSessionId"", vizqlsession.""ParentVizQLSessionId""),
""ArchiveInvalidatedTimestampUtc"" = now()
WHERE (vizqlsession.""TableauProcessId"", vizqlsession.""InitialTableauViewId"", vizqlsession.""Type"", vizqlsession.""TableauProcessId"", vizqlsession.""ParentVizQLSessionId"") IS DISTINCT FROM
    (COALESCE(EXCLUDED.""TableauProcessId"", vizqlsession.""TableauProcessId""),
    COALESCE(EXCLUDED.""InitialTableauViewId"", vizqlsession.""InitialTableauViewId""),
    COALESCE(NULLIF(EXCLUDED.""Type"", 0), vizqlsession.""Type"", 0 /* unknown */),
    COALESCE(EXCLUDED.""TableauProcessId"", vizqlsession.""TableauProcessId""),
    COALESCE(EXCLUDED.""ParentVizQLSessionId"", vizqlsession.""ParentVizQLSessionId""));

-- Handle linking to parent sessions
-- Needs done as a second update statement to handle cases
-- where the vizqlsessionupsertstub[] batch contains both the parent and child session.
UPDATE vizqlsession AS up
SET ""ParentVizQLSessionId"" = p.""Id"",
    ""ArchiveInvalidatedTimestampUtc"" = now()
FROM (
    SELECT c.""Id"" AS childid, st.parent_vizql_session_id as parenttableausessionid, c.""EnvironmentId""
    FROM UNNEST(stubs) AS st
    INNER JOIN vizqlsession c ON UPPER(c.""VizQLSessionId"") = UPPER(st.id) AND c.""EnvironmentId"" = st.env_id
    WHERE st.parent_vizql_session_id is not null
      AND st.parent_vizql_session_pk_id is null
    for no key update
) c
INNER JOIN vizqlsession p ON UPPER(p.""VizQLSessionId"") = UPPER(c.parenttableausessionid) AND p.""EnvironmentId"" = c.""EnvironmentId""
WHERE up.""Id"" = c.childid;

-- return sessions
SELECT s.*
FROM vizqlsession AS s,
UNNEST(stubs) AS st
WHERE s.""EnvironmentId"" = st.""env_id""
AND UPPER(s.""VizQLSessionId"") = UPPER(st.""id"");

$BODY$;");
            
            // Inserts each new view with CreatedTimestampUtc set to now() and IsUsed false. On a
            // clash on (ServerEnvironmentId, TableauRequestId), only the descriptive fields are
            // merged, and a null incoming value keeps the stored one. TimestampUtc,
            // CreatedTimestampUtc and IsUsed are left untouched on the existing row. The function
            // returns nothing, so callers must query temprequestview themselves to see the merged
            // rows.
            migrationBuilder.Sql(
                @"
CREATE OR REPLACE FUNCTION public.upserttemprequestviews(
	newviews temprequestviewupsert[])
    RETURNS void
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
AS $BODY$
INSERT INTO temprequestview (
    ""ServerEnvironmentId"",
    ""TableauRequestId"",
    ""TimestampUtc"",
    ""SiteContentUrl"",
    ""SiteName"",
    ""WorkbookContentUrl"",
    ""ViewContentUrl"",
    ""ViewName"",
    ""TableauViewId"",
    ""CreatedTimestampUtc"",
    ""IsUsed""
)
SELECT
    newview.""ServerEnvironmentId"",
    newview.""TableauRequestId"",
    newview.""TimestampUtc"",
    newview.""SiteContentUrl"",
    newview.""SiteName"",
    newview.""WorkbookContentUrl"",
    newview.""ViewContentUrl"",
    newview.""ViewName"",
    newview.""TableauViewId"",
    now(),
    false
FROM
    unnest(newviews)
as newview ON CONFLICT (""ServerEnvironmentId"", ""TableauRequestId"")
    DO
    UPDATE
    SET
		""SiteContentUrl"" = COALESCE(EXCLUDED.""SiteContentUrl"", temprequestview.""SiteContentUrl""),
		""SiteName"" = COALESCE(EXCLUDED.""SiteName"", temprequestview.""SiteName""),
		""WorkbookContentUrl"" = COALESCE(EXCLUDED.""WorkbookContentUrl"", temprequestview.""WorkbookContentUrl""),
		""ViewContentUrl"" = COALESCE(EXCLUDED.""ViewContentUrl"", temprequestview.""ViewContentUrl""),
		""ViewName"" = COALESCE(EXCLUDED.""ViewName"", temprequestview.""ViewName""),
		""TableauViewId"" = COALESCE(EXCLUDED.""TableauViewId"", temprequestview.""TableauViewId"");
$BODY$;");

            // The two delete CTEs are never referenced, but Postgres runs data-modifying WITH
            // clauses anyway. The view-level journal rows for every request with a TableauViewId
            // are cleared as part of the rebuild. The left joins give each tableauview exactly one
            // row, with zeros when it has no requests or executions. queries and requests each
            // hold at most one row per view, so max() just lifts that value through the GROUP BY.
            // The average is sum over count, with 0 when either is 0: 900 over 3 gives 300. The
            // create fails if tmp_tableauviewsummary already exists. Dropping the old table also
            // drops its trigger, hence the CREATE TRIGGER at the end.
            migrationBuilder.Sql(
                @"
-- PROCEDURE: public.rebuild_tableauviewsummary()

-- DROP PROCEDURE public.rebuild_tableauviewsummary();

CREATE OR REPLACE PROCEDURE public.rebuild_tableauviewsummary(
	)
LANGUAGE 'plpgsql'

AS $BODY$
begin

-- Calculate the new summary table
create table tmp_tableauviewsummary as
with queries as (
    select g2.""TableauViewId"",
           count(qe.""Id"") as ""QueryExecutionCount"",
           coalesce(sum(qe.""Duration"") filter (where qe.""Duration"" is not null), 0) as ""QueryExecutionDurationSum""
    from tableaudataqueryexecution qe
    join gatewayrequest g2 on qe.""GatewayRequestId"" = g2.""Id""
    where g2.""TableauViewId"" is not null
    group by g2.""TableauViewId""
),
requests as (
    select g.""TableauViewId"",
           count(g.""Id"") as ""RequestCount"",
           coalesce(sum(g.""Duration"") filter (where g.""Duration"" is not null), 0) as ""RequestDurationSum""
    from gatewayrequest g
    where g.""TableauViewId"" is not null
    group by g.""TableauViewId""
),
deletePendingQueryExecJournalRows as (
    delete from tableaudataqueryexecutionviewleveljournal j
    using tableaudataqueryexecution e, gatewayrequest r
    where e.""Id"" = j.""ExecutionId""
      and r.""Id"" = e.""GatewayRequestId""
      and r.""TableauViewId"" is not null
),
deletePendingGatewayRequestJournalRows as (
    delete from gatewayrequestviewleveljournal j
    using gatewayrequest r
    where r.""Id"" = j.""GatewayRequestId""
      and r.""TableauViewId"" is not null
)

select v.""Id"",
       coalesce(max(r.""RequestCount""), 0) as ""RequestCount"",
       coalesce(max(r.""RequestDurationSum""), 0) as ""RequestDurationSum"",
       coalesce(max(q.""QueryExecutionCount""), 0) as ""QueryExecutionCount"",
       coalesce(max(q.""QueryExecutionDurationSum""), 0) as ""QueryExecutionDurationSum"",
       now() as ""UpdatedAtUtc"",
       CASE
           WHEN coalesce(max(r.""RequestDurationSum""), 0) = 0 OR coalesce(max(r.""RequestCount""), 0) = 0
               THEN 0
           ELSE max(r.""RequestDurationSum"") / max(r.""RequestCount"")
           END
           AS ""RequestDurationAverage""
from tableauview v
left join queries q on q.""TableauViewId"" = v.""Id""
left join requests r on r.""TableauViewId"" = v.""Id""
group by v.""Id"";

-- Alter to match the final table schema
alter table tmp_tableauviewsummary
    add constraint ""PK_tmp_tableauviewsummary"" primary key (""Id""),
    alter column ""Id"" set not null,
    alter column ""RequestCount"" set not null,
    alter column ""RequestCount"" set default 0,
    alter column ""RequestDurationSum"" set not null,
    alter column ""RequestDurationSum"" set default 0,
    alter column ""QueryExecutionCount"" set not null,
    alter column ""QueryExecutionCount"" set default 0,
    alter column ""QueryExecutionDurationSum"" set not null,
    alter column ""QueryExecutionDurationSum"" set default 0,
    alter column ""UpdatedAtUtc"" set not null,
    alter column ""UpdatedAtUtc"" set default now(),
    alter column ""RequestDurationAverage"" set not null,
    alter column ""RequestDurationAverage"" set default 0;

-- Drop the old summary table
drop table tableauviewsummary;

-- Rename the new table etc. to make final
alter table tmp_tableauviewsummary rename to tableauviewsummary;
alter table tableauviewsummary rename constraint ""PK_tmp_tableauviewsummary"" to ""PK_tableauviewsummary"";

-- (Re)create triggers on the replaced table
CREATE TRIGGER update_tableauviewsummary_UpdatedAtUtc BEFORE UPDATE ON tableauviewsummary FOR EACH ROW EXECUTE PROCEDURE update_UpdatedAtUtc_column();

end;
$BODY$;
");
            
            // The journal CTE deletes every row of tableaudataqueryexecutionqueryleveljournal with
            // no filter. count(distinct Id) gives one count per execution. avg and sum skip null
            // Duration and ResultCount values, and coalesce turns an all-null group into 0.
            // StartTimestampUtcMax stays null when no execution in the group has a start time.
            // CREATE TABLE AS yields nullable columns with no defaults, so the ALTER restores
            // them. Indexes and the key are built under tmp_ names and renamed after the old table
            // is dropped, which frees the final names.
            migrationBuilder.Sql(
                @"
create or replace procedure rebuild_tableaudataquerysummary()
language plpgsql
as $$
begin

-- Recalculate the summary stats into a new table
create table tmp_tableaudataquerysummary as
with deletePendingJournalRows as (
    delete from tableaudataqueryexecutionqueryleveljournal
)
select qe.""QueryId"" as ""Id"",
       count(distinct qe.""Id"") as ""Count"",
       coalesce(sum(qe.""Duration""), 0) as ""DurationSum"",
       coalesce(avg(qe.""Duration""), 0) as ""DurationAverage"",
       coalesce(sum(qe.""ResultCount""), 0) as ""ResultCountSum"",
       coalesce(avg(qe.""ResultCount""), 0) as ""ResultCountAverage"",
       max(qe.""StartTimestampUtc"") as ""StartTimestampUtcMax"",
       now() as ""UpdatedAtUtc""
from tableaudataqueryexecution qe
group by qe.""QueryId"";

alter table tmp_tableaudataquerysummary
    add constraint ""PK_tmp_tableaudataquerysummary"" primary key (""Id""),
    alter column ""Id"" set not null,
    alter column ""Count"" set not null,
    alter column ""Count"" set default 0,
    alter column ""DurationSum"" set not null,
    alter column ""DurationSum"" set default 0,
    alter column ""DurationAverage"" set not null,
    alter column ""DurationAverage"" set default 0,
    alter column ""ResultCountSum"" set not null,
    alter column ""ResultCountSum"" set default 0,
    alter column ""ResultCountAverage"" set not null,
    alter column ""ResultCountAverage"" set default 0,
    alter column ""StartTimestampUtcMax"" drop not null,
    alter column ""UpdatedAtUtc"" set not null,
    alter column ""UpdatedAtUtc"" set default now();

CREATE INDEX ""IX_tmp_tableaudataquerysummary_DurationAverage""
    ON public.tmp_tableaudataquerysummary USING btree
    (""DurationAverage"" DESC)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tmp_tableaudataquerysummary_ResultCountAverage""
    ON public.tmp_tableaudataquerysummary USING btree
    (""ResultCountAverage"" DESC)
    TABLESPACE pg_default;

CREATE INDEX ""IX_tmp_tableaudataquerysummary_StartTimestampUtcMax""
    ON public.tmp_tableaudataquerysummary USING btree
    (""StartTimestampUtcMax"" DESC NULLS FIRST)
    TABLESPACE pg_default;

-- Drop the old summary table
drop table tableaudataquerysummary;

-- Rename the new table etc. to make final
alter table tmp_tableaudataquerysummary rename to tableaudataquerysummary;
alter index ""IX_tmp_tableaudataquerysummary_DurationAverage"" rename to ""IX_tableaudataquerysummary_DurationAverage"";
alter index ""IX_tmp_tableaudataquerysummary_ResultCountAverage"" rename to ""IX_tableaudataquerysummary_ResultCountAverage"";
alter index ""IX_tmp_tableaudataquerysummary_StartTimestampUtcMax"" rename to ""IX_tableaudataquerysummary_StartTimestampUtcMax"";
alter table tableaudataquerysummary rename constraint ""PK_tmp_tableaudataquerysummary"" to ""PK_tableaudataquerysummary"";

-- (Re)create triggers on the replaced table
CREATE TRIGGER update_tableaudataquerysummary_UpdatedAtUtc BEFORE UPDATE ON tableaudataquerysummary FOR EACH ROW EXECUTE PROCEDURE update_UpdatedAtUtc_column();

end;
$$;");
            
            // The old default, timezone('utc', now()), yields the UTC wall clock as a zone-less
            // timestamp. The new default is now() itself, a timestamptz. In a timestamptz column
            // that stores the instant directly, without a conversion that depends on the session
            // time zone. The rebuild procedure above recreates this table with UpdatedAtUtc
            // defaulting to now(). This change makes the live table match what the next rebuild
            // produces.
            migrationBuilder.AlterColumn<DateTime>(
                name: "UpdatedAtUtc",
                table: "tableaudataquerysummary",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // Matches the default set by rebuild_tableauviewsummary. The BEFORE UPDATE trigger
            // still overrides the column on every update, so this default only affects inserts.
            migrationBuilder.AlterColumn<DateTime>(
                name: "UpdatedAtUtc",
                table: "tableauviewsummary",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // Only the default changes here: nullable false is restated and no column type is
            // given. Existing UpdatedAtUtc values in vizqlsessionsummary are left as stored.
            migrationBuilder.AlterColumn<DateTime>(
                name: "UpdatedAtUtc",
                table: "vizqlsessionsummary",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // Journal insert times now come from the inserting transaction's start time, as a
            // timestamptz value.
            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "gatewayrequestsessionleveljournal",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // Together with the InsertedAtUtc column added at the end of Up, this gives
            // tableaudataqueryexecution two columns that default to the same now() value on
            // insert.
            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "tableaudataqueryexecution",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // InsertedAtTimestampUtc is not in upsertgatewayrequests' insert column list. New
            // gatewayrequest rows inserted by that function therefore always take this default.
            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtTimestampUtc",
                table: "gatewayrequest",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // upsertgatewayrequests sets this column to now() explicitly on update. With this
            // default, inserted and updated rows both get their value from now().
            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "gatewayrequest",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "initialloadrequestbaseline",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // Only the column default is altered. Rows already in the history table keep their
            // stored values.
            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "gatewayrequestinitialloadrequesthistory",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "gatewayrequestinitialloadrequestcategoryjournal",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // Creation time for a temp trigger-state row now defaults to the inserting
            // transaction's start time.
            migrationBuilder.AlterColumn<DateTime>(
                name: "CreatedTimestampUtc",
                table: "temphardwaretriggerstate",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // InsertedAtTimeStampUtc is not in upsertvizqlsessions' insert list, so new sessions
            // always take this default.
            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtTimeStampUtc",
                table: "vizqlsession",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // upsertvizqlsessions writes now() to this column on both its update paths. Inserts
            // now use the same expression through the default.
            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "vizqlsession",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "tableauview",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "tableauworkbook",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "tableaucontainer",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "tableausite",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "extractrefresh",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "incident",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtTimestampUtc",
                table: "backgroundertask",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "backgroundertask",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // rebuild_tableauviewsummary deletes rows from this journal. Only rows inserted after
            // this change use the new default.
            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "tableaudataqueryexecutionviewleveljournal",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // rebuild_tableaudataquerysummary empties this journal completely on each run.
            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "tableaudataqueryexecutionqueryleveljournal",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // This default applies only where an insert leaves CreatedTimestampUtc out.
            // upserttemprequestviews sets its own CreatedTimestampUtc explicitly, so it does not
            // rely on a default.
            migrationBuilder.AlterColumn<DateTime>(
                name: "CreatedTimestampUtc",
                table: "tempprotocolconstruct",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "server",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "tableaudataquery",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "tableaudataquery",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            migrationBuilder.AlterColumn<DateTime>(
                name: "ArchiveInvalidatedTimestampUtc",
                table: "serverenvironment",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // This journal is also cleared by rebuild_tableauviewsummary, for requests that have a
            // TableauViewId.
            migrationBuilder.AlterColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "gatewayrequestviewleveljournal",
                nullable: false,
                defaultValueSql: "now()",
                oldDefaultValueSql: "timezone('utc'::text, now())");

            // No oldDefaultValueSql is given, so the migration records no previous default for
            // this column. It only states the new now() default and that the column is not null.
            migrationBuilder.AlterColumn<DateTime>(
                name: "LastUpdatedAtUtc",
                table: "datamigrationhistory",
                nullable: false,
                defaultValueSql: "now()");

            // Adding a not-null column with a now() default fills every existing row with one
            // value: the migration transaction's start time. now() is evaluated once for the whole
            // ALTER. Those rows therefore do not carry their real insert times.
            migrationBuilder.AddColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "tableaudataqueryexecution",
                type: "timestamp with time zone",
                nullable: false,
                defaultValueSql: "now()");

            // Same as the column above: hyperqueryexecution rows that already exist all receive
            // the migration's timestamp. Only later inserts get their own time.
            migrationBuilder.AddColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "hyperqueryexecution",
                type: "timestamp with time zone",
                nullable: false,
                defaultValueSql: "now()");
        }
    }
}
