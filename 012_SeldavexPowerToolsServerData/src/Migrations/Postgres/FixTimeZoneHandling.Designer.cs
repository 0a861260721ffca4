using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
	public partial class FixTimeZoneHandling : Migration
	{
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			#region Altering Timestamp Columns

			#region Dropping columns

			migrationBuilder.DropColumn("InsertedAtUtc", "hyperqueryexecution");

			migrationBuilder.DropColumn("InsertedAtUtc", "tableaudataqueryexecution");

			#endregion

			migrationBuilder.AlterColumn<DateTime>("LastUpdatedAtUtc", "datamigrationhistory", null, default, default, false, null, false, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, null, null, null, default, default, false, false, null, null, null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "gatewayrequestviewleveljournal", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "serverenvironment", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "tableaudataquery", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "tableaudataquery", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "server", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("CreatedTimestampUtc", "tempprotocolconstruct", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "tableaudataqueryexecutionqueryleveljournal", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "tableaudataqueryexecutionviewleveljournal", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "backgroundertask", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtTimestampUtc", "backgroundertask", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "incident", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "extractrefresh", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "tableausite", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "tableaucontainer", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "tableauworkbook", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "tableauview", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "vizqlsession", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtTimeStampUtc", "vizqlsession", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("CreatedTimestampUtc", "temphardwaretriggerstate", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "gatewayrequestinitialloadrequestcategoryjournal", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "gatewayrequestinitialloadrequesthistory", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "initialloadrequestbaseline", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "gatewayrequest", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtTimestampUtc", "gatewayrequest", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("ArchiveInvalidatedTimestampUtc", "tableaudataqueryexecution", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("InsertedAtUtc", "gatewayrequestsessionleveljournal", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("UpdatedAtUtc", "vizqlsessionsummary", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("UpdatedAtUtc", "tableauviewsummary", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			migrationBuilder.AlterColumn<DateTime>("UpdatedAtUtc", "tableaudataquerysummary", null, default, default, false, null, false, null, "timezone('utc'::text, now())", null, null, null, default, default, false, false, null, "now()", null, default, default, null, null, null, null, default, default, default, default, default, default);

			#endregion
			#region Recreation of sproc definitions

			migrationBuilder.Sql(@"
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
       now() at time zone 'utc' as ""UpdatedAtUtc""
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
    alter column ""UpdatedAtUtc"" set default (now() at time zone 'utc');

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
$$;", false);

			migrationBuilder.Sql(@"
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
       now() at time zone 'utc' as ""UpdatedAtUtc"",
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
    alter column ""UpdatedAtUtc"" set default (now() at time zone 'utc'),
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
", false);

			#endregion

			#region Recreation of func definitions

			migrationBuilder.Sql(@"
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
    now() at time zone 'utc',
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
$BODY$;", false);

			migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upsertvizqlsessions(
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
""ArchiveInvalidatedTimestampUtc"" = (now() at time zone 'utc')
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
    ""ArchiveInvalidatedTimestampUtc"" = (now() at time zone 'utc')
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

$BODY$;", false);

			migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upsertgatewayrequests(stubs gatewayrequestupsertstub[])
 RETURNS SETOF gatewayrequest
 LANGUAGE sql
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
	""TableauProcessId"" = COALESCE(st.""TableauProcessId"", r.""TableauProcessId"")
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
$BODY$;", false);

			migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION update_UpdatedAtUtc_column()
RETURNS TRIGGER AS $$
BEGIN
    NEW.""UpdatedAtUtc"" = now() at time zone 'utc';
    RETURN NEW;
END;
$$ language 'plpgsql';", false);
			#endregion
		}
	}
}
