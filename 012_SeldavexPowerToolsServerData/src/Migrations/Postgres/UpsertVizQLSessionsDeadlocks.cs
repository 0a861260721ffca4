/*
 * Replaces the Postgres function upsertvizqlsessions, which takes an array of session stubs,
 * inserts or merges them into vizqlsession, links each child to its parent session, and returns
 * the matching rows. Before writing, it locks the affected rows with FOR NO KEY UPDATE in Hash
 * order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class UpsertVizQLSessionsDeadlocks : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // On a Hash conflict, a null incoming process, view or type keeps the stored value.
            // IsPopulated is true only if the merged InitialTableauViewId is non-null or the
            // merged Type is 1. For example, a stored row with view 5 that gets a stub with a null
            // view stays populated. Stored ids are upper-cased before being compared with stub ids
            // as given, so stub ids must already be upper case to match.
            migrationBuilder.Sql(@"-- FUNCTION: public.upsertvizqlsessions(vizqlsessionupsertstub[])

-- DROP FUNCTION public.upsertvizqlsessions(vizqlsessionupsertstub[]);

CREATE OR REPLACE FUNCTION public.upsertvizqlsessions(
	stubs vizqlsessionupsertstub[])
    RETURNS SETOF vizqlsession
    LANGUAGE 'sql'

    COST 100
    VOLATILE
    ROWS 1000
AS $BODY$

-- Lock rows
select ""Id""
	from vizqlsession , unnest(stubs) st
where
	Upper(""VizQLSessionId"") = st.id
	or Upper(""VizQLSessionId"") = st.parent_vizql_session_id
order by ""Hash""
for no key update;

select ""Id""
	from vizqlsession , unnest(stubs) st
where
	Upper(""VizQLSessionId"") = st.parent_vizql_session_id
order by ""Hash""
for no key update;

-- Upsert Statement ON CONFLICT we MERGE
INSERT INTO vizqlsession (""EnvironmentId"", ""VizQLSessionId"", ""TableauProcessId"", ""InitialTableauViewId"", ""Type"", ""Hash"", ""IsPopulated"")
SELECT
    x.env_id,
    x.id,
    x.process_id,
    x.initial_view_id,
    x.type,
    x.hash,
    x.is_populated
FROM
     unnest(stubs)
as x ON CONFLICT (""Hash"")
    DO
    UPDATE
    SET
        ""TableauProcessId"" = coalesce(EXCLUDED.""TableauProcessId"", ""vizqlsession"".""TableauProcessId""),
        ""InitialTableauViewId"" = coalesce(EXCLUDED.""InitialTableauViewId"", ""vizqlsession"".""InitialTableauViewId""),
        ""Type"" = coalesce(EXCLUDED.""Type"", ""vizqlsession"".""Type""),
        ""IsPopulated"" = CASE WHEN (coalesce(EXCLUDED.""InitialTableauViewId"", ""vizqlsession"".""InitialTableauViewId"") IS NOT NULL
            OR coalesce(EXCLUDED.""Type"", ""vizqlsession"".""Type"") = 1) THEN
            TRUE
        ELSE
            FALSE
        END;

-- Handle linking to parent sessions
UPDATE vizqlsession AS up
SET ""ParentVizQLSessionId"" = l.parentid
FROM
  (SELECT c.""Id"" AS childid,
          p.""Id"" AS parentid
   FROM UNNEST (stubs) AS st
   INNER JOIN vizqlsession c ON Upper(c.""VizQLSessionId"") = st.id
   INNER JOIN vizqlsession p ON Upper(p.""VizQLSessionId"") = st.parent_vizql_session_id
   ORDER BY c.""Hash"",
            p.""Hash""
   FOR NO KEY UPDATE) l
WHERE up.""Id"" = l.childid;

-- return sessions
select * from vizqlsession where ""Hash"" IN ( select x.hash  from unnest(stubs) as x );
$BODY$;", false);
        }

        /// <summary>
        /// Because this is empty, rolling back the migration leaves the function as Up replaced it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            
        }
    }
}
