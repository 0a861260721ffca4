/*
 * Replaces the PostgreSQL function upsertvizqlsessions. The function takes an array of
 * vizqlsessionupsertstub rows and inserts or merges them into vizqlsession, keyed on Hash. It then
 * links each child session to its parent and returns every row whose Hash appears in the batch. Up
 * installs the locking, case-insensitive version, and Down reinstalls the earlier body. Both use
 * CREATE OR REPLACE, so they run whether or not the function already exists.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class Fix_VizQLSessionBatchUpsert_ParentVizQLSessionId : Migration
    {
        /// <summary>
        /// Before writing, the new body takes FOR NO KEY UPDATE locks on matching sessions, ordered
        /// by ascending Id. This means concurrent batches acquire their row locks in the same
        /// order. Matching compares Upper("VizQLSessionId") with the stub's id and
        /// parent_vizql_session_id, so stubs must carry upper-case ids for a stored row to match.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // On a Hash conflict, each column keeps its stored value when the incoming one is
            // null. IsPopulated becomes true when the merged InitialTableauViewId is non-null or
            // the merged Type is 1. For example, stored view id 7 with an incoming null keeps 7
            // and yields true. Parent linking runs after the upsert, so a parent inserted in the
            // same batch is found by the join.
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
order by ""Id"" 
for no key update;
	
select ""Id"" 
	from vizqlsession , unnest(stubs) st
where
	Upper(""VizQLSessionId"") = st.parent_vizql_session_id
order by ""Id"" 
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
   ORDER BY c.""Id"",
            p.""Id""
   FOR NO KEY UPDATE) l
WHERE up.""Id"" = l.childid;
									
-- return sessions
select * from vizqlsession where ""Hash"" IN ( select x.hash  from unnest(stubs) as x );
$BODY$;");
        }

        /// <summary>
        /// Restores the previous function body that Up replaced.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This body takes no row locks and matches "VizQLSessionId" to the stub id exactly,
            // without Upper. Its conflict update also coalesces "ParentVizQLSessionId" alongside
            // the other columns.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.upsertvizqlsessions(
	stubs vizqlsessionupsertstub[])
    RETURNS SETOF vizqlsession 
    LANGUAGE 'sql'

    COST 100
    VOLATILE 
    ROWS 1000
AS $BODY$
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
        ""ParentVizQLSessionId"" = coalesce(EXCLUDED.""ParentVizQLSessionId"", ""vizqlsession"".""ParentVizQLSessionId""),
        ""Type"" = coalesce(EXCLUDED. ""Type"", ""vizqlsession"".""Type""),
        ""IsPopulated"" = CASE WHEN (coalesce(EXCLUDED.""InitialTableauViewId"", ""vizqlsession"".""InitialTableauViewId"") IS NOT NULL
            OR coalesce(EXCLUDED.""Type"", ""vizqlsession"".""Type"") = 1) THEN
            TRUE
        ELSE
            FALSE
        END;
		
-- Handle linking to parent sessions	
update
   vizqlsession as c 
set
   ""ParentVizQLSessionId"" = p.""Id"" 
from
   unnest(stubs) st, vizqlsession p 
where
   c.""VizQLSessionId"" = st.id 
   AND st.parent_vizql_session_id = p.""VizQLSessionId"";
	
-- return sessions
select * from vizqlsession where ""Hash"" IN ( select x.hash  from unnest(stubs) as x );
$BODY$;");
        }
    }
}
