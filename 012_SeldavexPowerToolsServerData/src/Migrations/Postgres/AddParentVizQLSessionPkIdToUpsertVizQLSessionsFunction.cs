/*
 * Replaces the PostgreSQL upsertvizqlsessions function and its vizqlsessionupsertstub input type
 * with versions whose stubs also carry parent_vizql_session_pk_id, a parent primary key the caller
 * has already resolved. Up and Down each drop the function before the type, because the function's
 * signature depends on the type. Each then recreates the type and the function in that order. The
 * function upserts sessions keyed by environment and case-insensitive session id, links parent
 * sessions, and returns the stored rows for the given stubs. Down restores the older body, which
 * links parents only through the string id.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class AddParentVizQLSessionPkIdToUpsertVizQLSessionsFunction : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"DROP FUNCTION public.upsertvizqlsessions;
DROP TYPE public.vizqlsessionupsertstub;");
            // The stub holds both the parent's string session id and its bigint key; a caller that
            // knows the key sets it, and one that does not leaves it null so the function looks
            // the parent up by string.
            migrationBuilder.Sql(@"create type public.vizqlsessionupsertstub as
(
    env_id smallint,
    id varchar(512),
    process_id smallint,
    initial_view_id bigint,
    type smallint,
    parent_vizql_session_id varchar(512),
    parent_vizql_session_pk_id bigint
);");
            // Stubs are sorted by id so concurrent calls lock rows in the same order. On conflict,
            // null inputs keep stored values and a Type of 0 means unknown: stored 3 with incoming
            // 0 gives NULLIF to null, then 3. The WHERE skips rows whose merged values equal the
            // stored ones, so ArchiveInvalidatedTimestampUtc moves only on a real change. The
            // second statement links only stubs with a parent string but no key, in the same
            // environment; as the function is VOLATILE it sees rows just inserted, and an unknown
            // parent leaves the link unchanged.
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
SELECT x.env_id,
x.id,
x.process_id,
x.initial_view_id,
COALESCE(x.type, 0 /* unknown */),
x.parent_vizql_session_pk_id
FROM values_to_update
AS x
ON CONFLICT(""EnvironmentId"", UPPER(""VizQLSessionId""))
DO UPDATE
SET ""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", vizqlsession.""TableauProcessId""),
""InitialTableauViewId"" = COALESCE(EXCLUDED.""InitialTableauViewId"", vizqlsession.""InitialTableauViewId""),
""Type"" = COALESCE(NULLIF(EXCLUDED.""Type"", 0), vizqlsession.""Type"", 0 /* unknown */),
""ParentVizQLSessionId"" = COALESCE(EXCLUDED.""ParentVizQLSessionId"", vizqlsession.""ParentVizQLSessionId""),
""ArchiveInvalidatedTimestampUtc"" = (now() at time zone 'utc')
WHERE (vizqlsession.""TableauProcessId"", vizqlsession.""InitialTableauViewId"", vizqlsession.""Type"", vizqlsession.""ParentVizQLSessionId"") IS DISTINCT FROM
    (COALESCE(EXCLUDED.""TableauProcessId"", vizqlsession.""TableauProcessId""),
    COALESCE(EXCLUDED.""InitialTableauViewId"", vizqlsession.""InitialTableauViewId""),
    COALESCE(NULLIF(EXCLUDED.""Type"", 0), vizqlsession.""Type"", 0 /* unknown */),
    COALESCE(EXCLUDED.""ParentVizQLSessionId"", vizqlsession.""ParentVizQLSessionId""));

            --Handle linking to parent sessions
UPDATE vizqlsession AS up
SET ""ParentVizQLSessionId"" = p.""Id"",
    ""ArchiveInvalidatedTimestampUtc"" = (now() at time zone 'utc')
FROM(
    SELECT c.""Id"" AS childid, st.parent_vizql_session_id as parenttableausessionid, c.""EnvironmentId""
    FROM UNNEST(stubs) AS st
    INNER JOIN vizqlsession c ON UPPER(c.""VizQLSessionId"") = UPPER(st.id) AND c.""EnvironmentId"" = st.env_id
    WHERE st.parent_vizql_session_id is not null
      AND st.parent_vizql_session_pk_id is null
    for no key update
)
                c
              INNER JOIN vizqlsession p ON UPPER(p.""VizQLSessionId"") = UPPER(c.parenttableausessionid) AND p.""EnvironmentId"" = c.""EnvironmentId""
WHERE up.""Id"" = c.childid;

            -- return sessions
SELECT s.*
FROM vizqlsession AS s,
UNNEST(stubs) AS st
WHERE s.""EnvironmentId"" = st.env_id
AND UPPER(s.""VizQLSessionId"") = UPPER(st.id);

$BODY$;");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // As in Up, the function is dropped first because it depends on the type.
            migrationBuilder.Sql(@"DROP FUNCTION public.upsertvizqlsessions;
DROP TYPE public.vizqlsessionupsertstub;");
            // The type is created with hash and is_populated, and those attributes are then
            // dropped, leaving env_id, id, process_id, initial_view_id, type and
            // parent_vizql_session_id as the stub's fields.
            migrationBuilder.Sql(@"CREATE TYPE public.vizqlsessionupsertstub AS
(
	env_id smallint,
	id character varying(512),
	process_id smallint,
	initial_view_id bigint,
	type smallint,
	hash character varying(512),
	is_populated boolean,
	parent_vizql_session_id character varying(512)
);
ALTER TYPE public.vizqlsessionupsertstub
    DROP ATTRIBUTE hash;
ALTER TYPE public.vizqlsessionupsertstub
    DROP ATTRIBUTE is_populated;");
            // In this body an incoming Type always overwrites the stored one, even 0. Every stub
            // with a parent string is relinked by lookup. The parent UPDATE leaves
            // ArchiveInvalidatedTimestampUtc untouched.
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
INSERT INTO vizqlsession(""EnvironmentId"", ""VizQLSessionId"", ""TableauProcessId"", ""InitialTableauViewId"", ""Type"")
SELECT x.env_id,
x.id,
x.process_id,
x.initial_view_id,
x.type
FROM values_to_update
AS x
ON CONFLICT(""EnvironmentId"", UPPER(""VizQLSessionId""))
DO UPDATE
SET ""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", vizqlsession.""TableauProcessId""),
""InitialTableauViewId"" = COALESCE(EXCLUDED.""InitialTableauViewId"", vizqlsession.""InitialTableauViewId""),
""Type"" = EXCLUDED.""Type""
WHERE(vizqlsession.""TableauProcessId"", vizqlsession.""InitialTableauViewId"", vizqlsession.""Type"") IS DISTINCT FROM
(COALESCE(EXCLUDED.""InitialTableauViewId"", vizqlsession.""InitialTableauViewId""),
COALESCE(EXCLUDED.""TableauProcessId"", vizqlsession.""TableauProcessId""),
EXCLUDED.""Type"");

            --Handle linking to parent sessions
UPDATE vizqlsession AS up
SET ""ParentVizQLSessionId"" = p.""Id""
FROM(
SELECT c.""Id"" AS childid, st.parent_vizql_session_id as parenttableausesionid, c.""EnvironmentId""
FROM UNNEST(stubs) AS st
INNER JOIN vizqlsession c ON UPPER(c.""VizQLSessionId"") = UPPER(st.id) AND c.""EnvironmentId"" = st.env_id
for no key update
)
                c
              INNER JOIN vizqlsession p ON UPPER(p.""VizQLSessionId"") = UPPER(c.parenttableausesionid) AND p.""EnvironmentId"" = c.""EnvironmentId""
WHERE up.""Id"" = c.childid;

            -- return sessions
SELECT s.*
FROM vizqlsession AS s,
UNNEST(stubs) AS st
WHERE s.""EnvironmentId"" = st.env_id
AND UPPER(s.""VizQLSessionId"") = UPPER(st.id);

$BODY$;");
        }
    }
}
