/*
 * Reshapes several Postgres tables so that each is unique on its natural keys, and removes their
 * Hash columns and the old stored IsPopulated columns. For each table it groups rows by a key,
 * keeps one winner per group chosen by an ORDER BY, and points foreign keys in other tables from
 * the losing rows to the winner. It then deletes the losers or flags them with IsDeleted, and adds
 * a unique index on the key. The upsert functions and composite types that feed these tables are
 * rewritten to match, and their ON CONFLICT targets rely on the new indexes. The steps must run in
 * order: rows are deduplicated before each unique index is built, the old IsPopulated is used for
 * ranking before it is dropped, and sites, projects and workbooks are merged before the rows that
 * hang off them.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using Seldavex.PowerTools.Server.Data.Postgres;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210115180405_RemoveHashAndIsPopulatedColumns")]
    public partial class RemoveHashAndIsPopulatedColumns : Migration
    {
        /// <summary>
        /// Each MigrationBuilder call records one operation, and EF Core applies the operations in
        /// call order, so the sequence below is the exact order of schema and data changes. Raw Sql
        /// is used wherever the builder has no matching operation, such as expression and partial
        /// indexes, composite-type attributes, generated columns and function bodies.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Cascades the IsDeleted flag from deleted sites to their projects. The later dedupe
            // passes sort by IsDeleted ascending, so live rows come first; a flagged row therefore
            // loses to any live row that shares its key.
            migrationBuilder.Sql(
                @"update tableauproject set ""IsDeleted"" = true where ""SiteId"" in (select ""Id"" from tableausite where ""IsDeleted"" = true);");
            // Same cascade for data sources, which point at their site through TableauSiteId
            // rather than SiteId. Once flagged, these rows also fall out of the live-only
            // ContentUrl pass for data sources further down.
            migrationBuilder.Sql(
                @"update tableaudatasource set ""IsDeleted"" = true where ""TableauSiteId"" in (select ""Id"" from tableausite where ""IsDeleted"" = true);");
            // Workbooks of deleted sites are flagged here, and this must run before the view
            // cascade that follows.
            migrationBuilder.Sql(
                @"update tableauworkbook set ""IsDeleted"" = true where ""SiteId"" in (select ""Id"" from tableausite where ""IsDeleted"" = true);");
            // Runs after the workbook cascade, so it also catches views whose workbook was flagged
            // only a moment ago because its site is deleted. For example, site 2 deleted leads to
            // workbook 10 flagged, which leads to the views of workbook 10 being flagged.
            migrationBuilder.Sql(
                @"update tableauview set ""IsDeleted"" = true where ""WorkbookId"" in (select ""Id"" from tableauworkbook where ""IsDeleted"" = true);");

            // The foreign key has to go before its target table is dropped. Postgres refuses to
            // drop a table that another table still references unless CASCADE is used.
            migrationBuilder.DropForeignKey(
                name: "FK_tableaudataquery_tableaudataconnection_ConnectionId",
                table: "tableaudataquery");

            // With the foreign key gone, nothing references tableaudataconnection any more.
            migrationBuilder.DropTable(
                name: "tableaudataconnection");

            // Removes the column that held the dropped foreign key. Rows of tableaudataquery
            // otherwise stay as they are until the Hash dedupe further down.
            migrationBuilder.DropColumn(
                name: "ConnectionId",
                table: "tableaudataquery");

            // Rows with a null TableauRequestId have to go first. The dedupe below matches group
            // members with "=", and null never equals null, so such rows would never be merged.
            // The NOT NULL step further down would also fail while they exist.
            migrationBuilder.Sql(@"
DELETE
FROM temprequestview
WHERE ""TableauRequestId"" IS NULL;");

            // Merges temprequestview rows that share ServerEnvironmentId and TableauRequestId,
            // keeping the highest Id. For example, Ids 5, 9 and 12 with the same pair give winner
            // 12 and loser array {9,5}, and both losers are deleted. Only loserIds drives the
            // delete. No foreign keys are moved for this table.
            migrationBuilder.Sql(@"
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from temprequestview
                    where ""ServerEnvironmentId"" = root.""ServerEnvironmentId""
                      and ""TableauRequestId"" = root.""TableauRequestId""
                    order by ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from temprequestview
                        where ""ServerEnvironmentId"" = root.""ServerEnvironmentId""
                          and ""TableauRequestId"" = root.""TableauRequestId""
                        order by ""Id"" desc
                        offset 1
                    ) as loserIds
         from temprequestview root
         group by ""ServerEnvironmentId"", ""TableauRequestId""
         having count(*) > 1
     )

-- Delete the duplicates.
delete from temprequestview
where ""Id"" in (select unnest(loserIds) from dupes);
");

            // Can only be built once the dedupe above has left at most one row per pair; otherwise
            // Postgres aborts the index build on the first duplicate. The upsert function further
            // down names these two columns in its ON CONFLICT clause, and that needs this unique
            // index when the function runs.
            migrationBuilder.Sql(@"
    CREATE UNIQUE INDEX ""IX_temprequestview_ServerEnvironmentId_TableauRequestId""
    ON public.temprequestview USING btree
    (""ServerEnvironmentId"" ASC NULLS LAST, ""TableauRequestId"" ASC NULLS LAST)
;");

            // Nothing later in the method reads temprequestview.Hash, so it can go right after the
            // dedupe.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "temprequestview");

            // Keeps the composite type in step with the table. The rewritten upsert function takes
            // arrays of temprequestviewupsert, and it no longer reads or writes Hash.
            migrationBuilder.Sql(@"
ALTER TYPE public.temprequestviewupsert
    DROP ATTRIBUTE ""Hash"";");

            // Succeeds because the earlier delete removed every row whose TableauRequestId was
            // null. Postgres rejects this change if any null remains.
            migrationBuilder.Sql(@"
ALTER TABLE public.temprequestview
    ALTER COLUMN ""TableauRequestId"" SET NOT NULL;");

            // Bulk upsert over an array of temprequestviewupsert. New rows get CreatedTimestampUtc
            // set to the current UTC time and IsUsed set to false. On a key clash, each
            // descriptive column keeps its stored value when the incoming value is null: stored
            // SiteName 'A' with incoming null stays 'A', and incoming 'B' becomes 'B'.
            // TimestampUtc, CreatedTimestampUtc and IsUsed are never changed on conflict. One call
            // must not carry the same key twice, because Postgres rejects a DO UPDATE that touches
            // the same row twice in one command.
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
$BODY$;");

            // Same winner-by-highest-Id merge for temphardwaretriggerstate, keyed on three
            // columns. A row with a null in any key column matches no group through "=", so it is
            // left in place. Postgres also treats nulls as distinct in a unique index, so such
            // rows do not block the index that follows.
            migrationBuilder.Sql(@"
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from temphardwaretriggerstate
                    where ""TriggerHash"" = root.""TriggerHash""
                      and ""ServerId"" = root.""ServerId""
                      and ""TableauProcessId"" = root.""TableauProcessId""
                    order by ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from temphardwaretriggerstate
                        where ""TriggerHash"" = root.""TriggerHash""
                          and ""ServerId"" = root.""ServerId""
                          and ""TableauProcessId"" = root.""TableauProcessId""
                        order by ""Id"" desc
                        offset 1
                    ) as loserIds
         from temphardwaretriggerstate root
         group by ""TriggerHash"", ""ServerId"", ""TableauProcessId""
         having count(*) > 1
     )

-- Delete the duplicates.
delete from temphardwaretriggerstate
where ""Id"" in (select unnest(loserIds) from dupes);
");

            // The Hash column plays no part in either the dedupe or the new index, so it can be
            // dropped between the two.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "temphardwaretriggerstate");

            // Covers all three dedupe columns in the same order as the GROUP BY above, so the
            // dedupe guarantees the build will not meet a duplicate.
            migrationBuilder.Sql(@"
CREATE UNIQUE INDEX ""IX_temptriggerhardwarestate_ServerId_TableauProcessId""
    ON public.temphardwaretriggerstate USING btree
    (""TriggerHash"" ASC NULLS LAST, ""ServerId"" ASC NULLS LAST, ""TableauProcessId"" ASC NULLS LAST)
;");

            // Merges tableaudomain rows that share EnvironmentId and Domain, keeping the highest
            // Id and deleting the rest. No foreign keys are moved here.
            migrationBuilder.Sql(@"
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableaudomain
                    where ""EnvironmentId"" = root.""EnvironmentId""
                      and ""Domain"" = root.""Domain""
                    order by ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableaudomain
                        where ""EnvironmentId"" = root.""EnvironmentId""
                          and ""Domain"" = root.""Domain""
                        order by ""Id"" desc
                        offset 1
                    ) as loserIds
         from tableaudomain root
         group by ""EnvironmentId"", ""Domain""
         having count(*) > 1
     )

-- Delete the duplicates.
delete from tableaudomain
where ""Id"" in (select unnest(loserIds) from dupes);
");

            // Drops the Hash column once the dedupe no longer needs the old row set.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "tableaudomain");

            // Enforces one row per EnvironmentId and Domain. Because the column is the leading
            // column of a b-tree, this index can also serve lookups on EnvironmentId alone.
            migrationBuilder.Sql(@"
CREATE UNIQUE INDEX ""IX_tableaudomain_EnvironmentId_Domain""
    ON public.tableaudomain USING btree
    (""EnvironmentId"" ASC NULLS LAST, ""Domain"" ASC NULLS LAST)
;");


            // Removed without IF EXISTS, so the migration fails if this index is absent.
            migrationBuilder.Sql(@"DROP INDEX public.""IX_tableaudomain_Domain"";");

            // The composite index just created starts with EnvironmentId and can take over the
            // lookups this single-column index served.
            migrationBuilder.Sql(@"DROP INDEX public.""IX_tableaudomain_EnvironmentId"";");

            // Merges vizqlsession rows per EnvironmentId, comparing VizQLSessionId without regard
            // to case through upper(). The winner is the first row under the order IsPopulated
            // desc, then earliest StartTimestampUtc, then lowest Id. For example, Id 3 (populated,
            // 10:00), Id 7 (populated, 09:00) and Id 8 (unpopulated) give winner 7. The
            // data-modifying CTEs run even though the final delete never reads them, and every
            // part of the statement sees the same snapshot. They move three kinds of references to
            // the winner and delete summary rows whose Id matches a loser.
            migrationBuilder.Sql(@"
with
     -- Find all duplicates
     dupesRoot as (
         select ""EnvironmentId"", upper(""VizQLSessionId"") as ""VizQLSessionId""
         from vizqlsession root
         group by ""EnvironmentId"", upper(""VizQLSessionId"")
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from vizqlsession
                    where ""EnvironmentId"" = root.""EnvironmentId""
                          and upper(""VizQLSessionId"") = root.""VizQLSessionId""
                    order by ""IsPopulated"" desc, ""StartTimestampUtc"", ""Id""
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from vizqlsession
                        where ""EnvironmentId"" = root.""EnvironmentId""
                              and upper(""VizQLSessionId"") = root.""VizQLSessionId""
                        order by ""IsPopulated"" desc, ""StartTimestampUtc"", ""Id""
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update gatewayrequest
         set ""VizQLSessionId"" = dupes.winnerId
         from dupes
         where ""VizQLSessionId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update tableaudataqueryexecution
         set ""VizQLSessionId"" = dupes.winnerId
         from dupes
         where ""VizQLSessionId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update vizqlsession
         set ""ParentVizQLSessionId"" = dupes.winnerId
         from dupes
         where ""ParentVizQLSessionId"" = any(dupes.loserIds)
         ),

     -- No need to merge the various summary rows since there is a ""nightly"" task
     -- that will rebuild the summary table soon and bring it up-to-date.
     -- This just removes the cruft in the interim.
     summaryCleanup as (
         delete from vizqlsessionsummary
         where ""Id"" in (select unnest(loserIds) from dupes)
     )

-- Delete the duplicate rows.
delete from vizqlsession
where ""Id"" in (select unnest(loserIds) from dupes);
");

            // Dropped only after the merge above, which is done with the old rows and no longer
            // needs this column.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "vizqlsession");

            // Has to come after the merge, because the winner ordering reads IsPopulated.
            migrationBuilder.DropColumn(
                name: "IsPopulated",
                table: "vizqlsession");

            // The upsert stub type names its attributes in lower snake case, unlike the table
            // columns, so these names must match the type exactly.
            migrationBuilder.Sql(@"
ALTER TYPE public.vizqlsessionupsertstub
    DROP ATTRIBUTE hash;");

            // Once this attribute is gone, the stub type carries no populated flag; the rewritten
            // upsertvizqlsessions reads no such attribute.
            migrationBuilder.Sql(@"
ALTER TYPE public.vizqlsessionupsertstub
    DROP ATTRIBUTE is_populated;");

            // This expression index gives the case-insensitive key that the merge produced. The ON
            // CONFLICT (EnvironmentId, UPPER(VizQLSessionId)) clause in the function that follows
            // needs a unique index on exactly these expressions. Sessions that differ only in
            // letter case, such as 'ab1' and 'AB1', now clash.
            migrationBuilder.Sql(@"
CREATE UNIQUE INDEX ""IX_vizqlsession_EnvironmentId_VizQLSessionId""
    ON public.vizqlsession USING btree
    (""EnvironmentId"" ASC NULLS LAST, UPPER(""VizQLSessionId"") ASC NULLS LAST);");

            // Runs three statements in order, and each sees what the previous one wrote. The first
            // inserts every stub; on a clash it keeps the stored process and initial view when the
            // stub's value is null, and always overwrites Type. The second locks each stub's row
            // and sets its parent to the row in the same environment whose id matches
            // parent_vizql_session_id. That parent can come from the same array, because the
            // insert has already run. A stub whose parent is not found keeps its old link. The
            // third returns one row per stub, so a repeated stub returns its session repeatedly.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.upsertvizqlsessions(
	stubs vizqlsessionupsertstub[])
    RETURNS SETOF vizqlsession
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000

AS $BODY$

-- Upsert Statement ON CONFLICT we MERGE
INSERT INTO vizqlsession (""EnvironmentId"", ""VizQLSessionId"", ""TableauProcessId"", ""InitialTableauViewId"", ""Type"")
SELECT
    x.env_id,
    x.id,
    x.process_id,
    x.initial_view_id,
    x.type
FROM unnest(stubs)
         AS x
ON CONFLICT (""EnvironmentId"", UPPER(""VizQLSessionId""))
    DO UPDATE
    SET ""TableauProcessId""     = coalesce(EXCLUDED.""TableauProcessId"", ""vizqlsession"".""TableauProcessId""),
        ""InitialTableauViewId"" = coalesce(EXCLUDED.""InitialTableauViewId"", ""vizqlsession"".""InitialTableauViewId""),
        ""Type""                 = EXCLUDED.""Type"";

-- Handle linking to parent sessions
UPDATE vizqlsession AS up
SET ""ParentVizQLSessionId"" = p.""Id""
FROM (
         SELECT c.""Id"" AS childid, st.parent_vizql_session_id as parenttableausesionid, c.""EnvironmentId""
         FROM UNNEST(stubs) AS st
         INNER JOIN vizqlsession c ON UPPER(c.""VizQLSessionId"") = UPPER(st.id) AND c.""EnvironmentId"" = st.env_id
         for no key update
     ) c
    INNER JOIN vizqlsession p ON UPPER(p.""VizQLSessionId"") = UPPER(c.parenttableausesionid) AND p.""EnvironmentId"" = c.""EnvironmentId""
WHERE up.""Id"" = c.childid;

-- return sessions
SELECT s.*
FROM vizqlsession AS s,
     UNNEST(stubs) AS st
WHERE s.""EnvironmentId"" = st.env_id
  AND UPPER(s.""VizQLSessionId"") = UPPER(st.id);

$BODY$;
");

            // Comes after the merge and the new index. Postgres rejects it if any row still has a
            // null VizQLSessionId.
            migrationBuilder.Sql(@"
ALTER TABLE public.vizqlsession
    ALTER COLUMN ""VizQLSessionId"" SET NOT NULL;
    ");

            // Three passes over tableausite, each building its unique index straight after its
            // dedupe. The winner is a live row before a deleted one, then a populated row, then
            // the highest Id. For example, Ids 4 (deleted), 6 (live, unpopulated) and 9 (live,
            // populated) give winner 9. Each pass points five referencing tables at the winner.
            // The first two passes delete losers, and the third only flags them, so "IF NOT
            // EXISTS" makes each index step a no-op when an index of that name already exists. The
            // site merge runs before the project merge, so projects moved onto a winning site can
            // then collide there.
            migrationBuilder.Sql(@"
/*
 * EnvironmentId, TableauSiteLuid
 */
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableausite
                    where ""EnvironmentId"" = root.""EnvironmentId""
                      and ""TableauSiteLuid"" = root.""TableauSiteLuid""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableausite
                        where ""EnvironmentId"" = root.""EnvironmentId""
                          and ""TableauSiteLuid"" = root.""TableauSiteLuid""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from tableausite root
         group by ""EnvironmentId"", ""TableauSiteLuid""
         having count(*) > 1
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update extractrefresh
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update gatewayrequest
         set ""TableauSiteId"" = dupes.winnerId
         from dupes
         where ""TableauSiteId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update tableaudatasource
         set ""TableauSiteId"" = dupes.winnerId
         from dupes
         where ""TableauSiteId"" = any(dupes.loserIds)
         ),
     updateFk4 as (
         update tableauproject
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         ),
     updateFk5 as (
         update tableauworkbook
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         )
delete from tableausite
where ""Id"" in (select unnest(loserIds) from dupes);

create unique index if not exists ""IX_tableausite_EnvironmentId_TableauSiteLuid""
    on tableausite(""EnvironmentId"", ""TableauSiteLuid"");


/*
 * EnvironmentId, TableauSiteId
 */
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableausite
                    where ""EnvironmentId"" = root.""EnvironmentId""
                      and ""TableauSiteId"" = root.""TableauSiteId""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableausite
                        where ""EnvironmentId"" = root.""EnvironmentId""
                          and ""TableauSiteId"" = root.""TableauSiteId""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from tableausite root
         group by ""EnvironmentId"", ""TableauSiteId""
         having count(*) > 1
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update extractrefresh
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update gatewayrequest
         set ""TableauSiteId"" = dupes.winnerId
         from dupes
         where ""TableauSiteId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update tableaudatasource
         set ""TableauSiteId"" = dupes.winnerId
         from dupes
         where ""TableauSiteId"" = any(dupes.loserIds)
         ),
     updateFk4 as (
         update tableauproject
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         ),
     updateFk5 as (
         update tableauworkbook
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         )
delete from tableausite
where ""Id"" in (select unnest(loserIds) from dupes);

create unique index if not exists ""IX_tableausite_EnvironmentId_TableauSiteId""
    on tableausite(""EnvironmentId"", ""TableauSiteId"");

/*
 * EnvironmentId, lower(""ContentUrl"")
 */
with
     -- Find all duplicates
     dupesRoot as (
         select ""EnvironmentId"", lower(""ContentUrl"") as ""ContentUrl""
         from tableausite root
         where ""IsDeleted"" = false
         group by ""EnvironmentId"", lower(""ContentUrl"")
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableausite
                    where ""EnvironmentId"" = root.""EnvironmentId""
                      and lower(""ContentUrl"") = root.""ContentUrl""
                      and ""IsDeleted"" = false
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableausite
                        where ""EnvironmentId"" = root.""EnvironmentId""
                          and lower(""ContentUrl"") = root.""ContentUrl""
                          and ""IsDeleted"" = false
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update extractrefresh
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update gatewayrequest
         set ""TableauSiteId"" = dupes.winnerId
         from dupes
         where ""TableauSiteId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update tableaudatasource
         set ""TableauSiteId"" = dupes.winnerId
         from dupes
         where ""TableauSiteId"" = any(dupes.loserIds)
         ),
     updateFk4 as (
         update tableauproject
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         ),
     updateFk5 as (
         update tableauworkbook
         set ""SiteId"" = dupes.winnerId
         from dupes
         where ""SiteId"" = any(dupes.loserIds)
         )
update tableausite
set ""IsDeleted"" = true
from dupes
where ""Id"" = any(dupes.loserIds);

create unique index if not exists ""IX_tableausite_EnvironmentId_lowerContentUrl""
    on tableausite(""EnvironmentId"", lower(""ContentUrl""::text)) where ""IsDeleted"" = false;
");

            // Dropped after all three site passes have finished with the table.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "tableausite");

            // Postgres drops an index together with a column it covers, so IF EXISTS keeps this
            // from failing when the previous step has already removed it.
            migrationBuilder.Sql(@"drop index if exists ""IX_tableausite_Hash"";");

            // Fails if any site still has a null ContentUrl. The third pass above does not touch
            // such rows, because lower(null) never equals a group key.
            migrationBuilder.Sql(@"alter table tableausite alter column ""ContentUrl"" set not null;");

            // Only safe now: the three site passes ranked winners by this stored column, and it is
            // recreated as a computed column next.
            migrationBuilder.DropColumn(
                name: "IsPopulated",
                table: "tableausite");

            // Postgres computes the value on every insert or update, and any write that gives an
            // explicit value is rejected. It is true only when Name is non-empty, TableauSiteLuid
            // is set and TableauSiteId is above 0, with null counted as 0. For example, Name 'x',
            // a Luid and TableauSiteId null give false. Every part of the expression is non-null,
            // so NOT NULL always holds.
            migrationBuilder.Sql(@"
            alter table tableausite
                add column ""IsPopulated"" boolean not null generated always as (
                                    length(coalesce(""Name"", '')) > 0 and
                                    ""TableauSiteLuid"" is not null and
                                    coalesce(""TableauSiteId"", 0) > 0
                                ) stored;
            ");

            // Two passes over tableauproject, keyed by SiteId with either TableauProjectLuid or
            // TableauProjectId. They run after the site merge, so projects that were moved onto a
            // surviving site now share its SiteId. Winners are ranked live first, then by the old
            // IsPopulated, then by highest Id. Losers are deleted after daily aggregates, data
            // sources, child projects and workbooks are pointed at the winner. Rows with a null in
            // the key match no group and stay in place.
            migrationBuilder.Sql(@"
/*
 * SiteId, TableauProjectLuid
 */
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauproject
                    where ""SiteId"" = root.""SiteId""
                      and ""TableauProjectLuid"" = root.""TableauProjectLuid""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauproject
                        where ""SiteId"" = root.""SiteId""
                          and ""TableauProjectLuid"" = root.""TableauProjectLuid""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from tableauproject root
         group by ""SiteId"", ""TableauProjectLuid""
         having count(*) > 1
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update dailyaggregate
         set ""TableauProjectId"" = dupes.winnerId
         from dupes
         where ""TableauProjectId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update tableaudatasource
         set ""ProjectId"" = dupes.winnerId
         from dupes
         where ""ProjectId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update tableauproject
         set ""ParentProjectId"" = dupes.winnerId
         from dupes
         where ""ParentProjectId"" = any(dupes.loserIds)
         ),
     updateFk4 as (
         update tableauworkbook
         set ""ProjectId"" = dupes.winnerId
         from dupes
         where ""ProjectId"" = any(dupes.loserIds)
         )
delete from tableauproject
where ""Id"" in (select unnest(loserIds) from dupes);

CREATE UNIQUE INDEX ""IX_tableauproject_SiteId_TableauProjectLuid""
    ON public.tableauproject USING btree
    (""SiteId"" ASC NULLS LAST, ""TableauProjectLuid"" ASC NULLS LAST);


/*
 * SiteId, TableauProjectId
 */
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauproject
                    where ""SiteId"" = root.""SiteId""
                      and ""TableauProjectId"" = root.""TableauProjectId""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauproject
                        where ""SiteId"" = root.""SiteId""
                          and ""TableauProjectId"" = root.""TableauProjectId""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from tableauproject root
         group by ""SiteId"", ""TableauProjectId""
         having count(*) > 1
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update dailyaggregate
         set ""TableauProjectId"" = dupes.winnerId
         from dupes
         where ""TableauProjectId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update tableaudatasource
         set ""ProjectId"" = dupes.winnerId
         from dupes
         where ""ProjectId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update tableauproject
         set ""ParentProjectId"" = dupes.winnerId
         from dupes
         where ""ParentProjectId"" = any(dupes.loserIds)
         ),
     updateFk4 as (
         update tableauworkbook
         set ""ProjectId"" = dupes.winnerId
         from dupes
         where ""ProjectId"" = any(dupes.loserIds)
         )
delete from tableauproject
where ""Id"" in (select unnest(loserIds) from dupes);

CREATE UNIQUE INDEX ""IX_tableauproject_SiteId_TableauProjectId""
    ON public.tableauproject USING btree
    (""SiteId"" ASC NULLS LAST, ""TableauProjectId"" ASC NULLS LAST);
");

            // Dropped only after both project passes are done, because the Hash column takes no
            // part in the new keys.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "tableauproject");

            // Raw SQL drops the old stored flag, which the project passes read, so that the next
            // step can add a computed column with the same name.
            migrationBuilder.Sql(@"
ALTER TABLE public.tableauproject DROP COLUMN ""IsPopulated"";");

            // False when TableauProjectLuid is null or Name is null or empty, and true otherwise:
            // a row with a Luid and Name 'Finance' gives true. The CASE never yields null,
            // although the column has no NOT NULL constraint.
            migrationBuilder.Sql(@"
ALTER TABLE public.tableauproject
    ADD COLUMN ""IsPopulated"" boolean GENERATED ALWAYS AS (CASE
           WHEN ""TableauProjectLuid"" IS NULL
           OR length(coalesce(""Name"", '')) <= 0
               THEN FALSE
           ELSE TRUE
           END) STORED;");


            // Three passes over tableaudatasource keyed by TableauSiteId with TableauDataSourceId,
            // TableauDataSourceLuid or ContentUrl. They use the same
            // live-then-populated-then-highest-Id ranking, but no foreign keys are moved in these
            // passes. The first two delete losers. The third compares ContentUrl as written, case
            // included, among live rows only, and flags losers IsDeleted. Its partial index then
            // allows deleted rows to repeat a ContentUrl. Each CREATE UNIQUE INDEX lacks IF NOT
            // EXISTS, so an existing index of the same name stops the migration.
            migrationBuilder.Sql(@"
/*
 * TableauSiteId, TableauDataSourceId
 */
with
    -- Find all duplicates
     dupesRoot as (
        select ""TableauSiteId"", ""TableauDataSourceId""
        from tableaudatasource root
        group by ""TableauSiteId"", ""TableauDataSourceId""
        having count(*) > 1
     ),
    dupes as (
        select
            -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
            (
                select ""Id""
                from tableaudatasource
                where ""TableauSiteId"" = root.""TableauSiteId""
                  and ""TableauDataSourceId"" = root.""TableauDataSourceId""
                order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                limit 1
            )     as winnerId,

            -- Select the primary key IDs of the ""losers"".
            -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
            array(
                    select ""Id""
                    from tableaudatasource
                    where ""TableauSiteId"" = root.""TableauSiteId""
                      and ""TableauDataSourceId"" = root.""TableauDataSourceId""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    offset 1
                ) as loserIds
        from dupesRoot as root
    )
delete from tableaudatasource
where ""Id"" in (select unnest(loserIds) from dupes);

CREATE UNIQUE INDEX ""IX_tableaudatasource_TableauSiteId_TableauDataSourceId""
    ON public.tableaudatasource USING btree
    (""TableauSiteId"" ASC NULLS LAST, ""TableauDataSourceId"" ASC NULLS LAST)
    TABLESPACE pg_default;


/*
 * TableauSiteId, TableauDataSourceLuid
 */
with
    -- Find all duplicates
     dupesRoot as (
        select ""TableauSiteId"", ""TableauDataSourceLuid""
        from tableaudatasource root
        group by ""TableauSiteId"", ""TableauDataSourceLuid""
        having count(*) > 1
     ),
    dupes as (
        select
            -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
            (
                select ""Id""
                from tableaudatasource
                where ""TableauSiteId"" = root.""TableauSiteId""
                  and ""TableauDataSourceLuid"" = root.""TableauDataSourceLuid""
                order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                limit 1
            )     as winnerId,

            -- Select the primary key IDs of the ""losers"".
            -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
            array(
                    select ""Id""
                    from tableaudatasource
                    where ""TableauSiteId"" = root.""TableauSiteId""
                      and ""TableauDataSourceLuid"" = root.""TableauDataSourceLuid""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    offset 1
                ) as loserIds
        from dupesRoot as root
    )
delete from tableaudatasource
where ""Id"" in (select unnest(loserIds) from dupes);

CREATE UNIQUE INDEX ""IX_tableaudatasource_TableauSiteId_TableauDataSourceLuid""
    ON public.tableaudatasource USING btree
    (""TableauSiteId"" ASC NULLS LAST, ""TableauDataSourceLuid"" ASC NULLS LAST)
    TABLESPACE pg_default;


/*
 * TableauSiteId, ContentUrl
 */
with
    -- Find all duplicates
     dupesRoot as (
        select ""TableauSiteId"", ""ContentUrl""
        from tableaudatasource root
        where ""IsDeleted"" = false
        group by ""TableauSiteId"", ""ContentUrl""
        having count(*) > 1
     ),
    dupes as (
        select
            -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
            (
                select ""Id""
                from tableaudatasource
                where ""TableauSiteId"" = root.""TableauSiteId""
                  and ""ContentUrl"" = root.""ContentUrl""
                  and ""IsDeleted"" = false
                order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                limit 1
            )     as winnerId,

            -- Select the primary key IDs of the ""losers"".
            -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
            array(
                    select ""Id""
                    from tableaudatasource
                    where ""TableauSiteId"" = root.""TableauSiteId""
                      and ""ContentUrl"" = root.""ContentUrl""
                      and ""IsDeleted"" = false
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    offset 1
                ) as loserIds
        from dupesRoot as root
    )
update tableaudatasource
set ""IsDeleted"" = true
from dupes
where ""Id"" = any (dupes.loserIds);

CREATE UNIQUE INDEX ""IX_tableaudatasource_TableauSiteId_ContentUrl""
    ON public.tableaudatasource USING btree
    (""TableauSiteId"" ASC NULLS LAST, ""ContentUrl"" COLLATE pg_catalog.""default"" ASC NULLS LAST)
    TABLESPACE pg_default
    WHERE ""IsDeleted"" = false;
");
            
            // The data source passes are finished, so the old Hash column can go.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "tableaudatasource");

            // Drops the old stored flag after the data source passes that ranked by it.
            migrationBuilder.Sql(@"ALTER TABLE public.tableaudatasource DROP COLUMN ""IsPopulated"";");
            // Runs the SQL text held in the TABLEAUDATASOURCE_ISPOPULATED constant at this point
            // in the sequence, after the old IsPopulated column of tableaudatasource has been
            // dropped.
            migrationBuilder.Sql(TABLEAUDATASOURCE_ISPOPULATED);

            // Both indexes are dropped without IF EXISTS, so either one missing aborts the
            // migration. The new composite indexes on tableaudatasource all start with
            // TableauSiteId.
            migrationBuilder.Sql(@"
DROP INDEX public.""IX_tableaudatasource_TableauSiteId"";
DROP INDEX public.""IX_tableaudatadatasource_ContentUrl_lower"";
");

            // Builds the query key as the MD5 of the environment id followed by both attribute
            // texts, with null taken as empty, and the query text. For example, 3, 'a', null and
            // 'q' hash the string '3aq'. QueryText is not wrapped in coalesce, so a null QueryText
            // makes the whole result null. IMMUTABLE is what lets Postgres accept the function in
            // a generated column.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.generate_hash_tableaudataquery(environment_id integer,
                                                                 datasource_attributes text,
                                                                 protocol_attributes text,
                                                                 query_text text)
    RETURNS text
    IMMUTABLE
    LANGUAGE 'sql'
AS
$$
SELECT MD5(CAST(environment_id AS text) || coalesce(datasource_attributes, '') || coalesce(protocol_attributes, '') ||
           ""query_text"")
$$;
");

            // The old Hash column has to go before a generated column of the same name can be
            // added.
            migrationBuilder.Sql(@"ALTER TABLE public.tableaudataquery DROP COLUMN ""Hash"";");

            // Removes Hash from the input type, since the hash is now computed by the table and
            // not supplied by callers.
            migrationBuilder.Sql(@"
ALTER TYPE public.tableaudataqueryupsert
    DROP ATTRIBUTE ""Hash"";");

            // Adding a stored generated column computes it for every existing row. An MD5 hex
            // digest is always 32 characters, which fits varchar(32). A row whose QueryText is
            // null would give a null hash and fail NOT NULL.
            migrationBuilder.Sql(@"
ALTER TABLE tableaudataquery
    ADD COLUMN ""Hash"" character varying(32) GENERATED ALWAYS AS (generate_hash_tableaudataquery(""EnvironmentId"",
                                                                                                ""DataSourceAttributes"",
                                                                                                ""ProtocolAttributes"",
                                                                                                ""QueryText"") ) STORED not null;");

            // Merges queries that share a computed Hash, which means the same environment,
            // attributes and text. The highest Id is kept; for example, Ids 20 and 31 give winner
            // 31. Executions referencing a loser are moved to the winner before the loser is
            // deleted, within one statement and one snapshot.
            migrationBuilder.Sql(@"
with
     -- Find all duplicates
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableaudataquery
                    where ""Hash"" = root.""Hash""
                    order by ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableaudataquery
                        where ""Hash"" = root.""Hash""
                        order by ""Id"" desc
                        offset 1
                    ) as loserIds
         from tableaudataquery root
         group by ""Hash""
         having count(*) > 1
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update tableaudataqueryexecution
         set ""QueryId"" = dupes.winnerId
         from dupes
         where ""QueryId"" = any(dupes.loserIds)
         )

-- Use soft deletion to resolve the duplicates.
delete from tableaudataquery
where ""Id"" in (select unnest(loserIds) from dupes);
");

            // Builds the unique index over the merged hashes. It is also the arbiter for ON
            // CONFLICT ("Hash") in get_or_insert_tableaudataquery.
            migrationBuilder.Sql(@"
CREATE UNIQUE INDEX ""IX_tableaudataquery_Hash""
    ON public.tableaudataquery USING btree
    (""Hash"" COLLATE pg_catalog.""default"" ASC NULLS LAST)
    TABLESPACE pg_default;
");

            // The replacement function created next has a different name, so CREATE OR REPLACE
            // would not remove this one. The signature must name tableaudataqueryupsert[] for
            // Postgres to find the function.
            migrationBuilder.Sql(@" DROP FUNCTION public.upserttableaudataqueries(tableaudataqueryupsert[]);");

            // Inserts all input queries and silently skips any whose computed Hash already exists,
            // so stored rows are never changed. It then returns the stored rows that match hashes
            // recomputed from the inputs with the same function the column uses, which covers new
            // rows and existing ones alike. The insert finishes before the select, so rows created
            // in this call are visible to it. An input repeated n times is returned n times.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.get_or_insert_tableaudataquery(
    newqueries tableaudataqueryupsert[])
    RETURNS SETOF tableaudataquery
    LANGUAGE 'sql'
    COST 100
    VOLATILE PARALLEL UNSAFE
    ROWS 1000
AS
$BODY$

INSERT
INTO tableaudataquery (""EnvironmentId"",
                       ""DataSourceAttributes"",
                       ""ProtocolAttributes"",
                       ""QueryText"")
SELECT newquery.""EnvironmentId"",
       newquery.""DataSourceAttributes"",
       newquery.""ProtocolAttributes"",
       newquery.""QueryText""
FROM (SELECT ""EnvironmentId"",
             ""DataSourceAttributes"",
             ""ProtocolAttributes"",
             ""QueryText""
      FROM unnest(newqueries))
         AS newquery
ON CONFLICT (""Hash"")
    DO NOTHING;

SELECT q.*
FROM tableaudataquery q
         INNER JOIN (SELECT generate_hash_tableaudataquery(""EnvironmentId"", ""DataSourceAttributes"",
                                                           ""ProtocolAttributes"",
                                                           ""QueryText"") as hash
                     FROM unnest(newqueries)) AS upsert_hashes ON q.""Hash"" = upsert_hashes.hash;

$BODY$;");

            // Three passes over tableauworkbook keyed by SiteId with TableauWorkbookId,
            // TableauWorkbookLuid or ContentUrl, run after the site merge moved workbooks onto
            // surviving sites. Views that point at a losing workbook are moved to the winner
            // first. The first two passes delete losers. The third, over live rows only, flags
            // them IsDeleted and builds a partial index limited to live rows. Ranking reads the
            // old IsPopulated, which is still present here.
            migrationBuilder.Sql(@"
/*
 * SiteId, TableauWorkbookId
 */
with
     -- Find all duplicates
     dupesRoot as (
         select ""SiteId"", ""TableauWorkbookId""
         from tableauworkbook root
         group by ""SiteId"", ""TableauWorkbookId""
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauworkbook
                    where ""SiteId"" = root.""SiteId""
                      and ""TableauWorkbookId"" = root.""TableauWorkbookId""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauworkbook
                        where ""SiteId"" = root.""SiteId""
                          and ""TableauWorkbookId"" = root.""TableauWorkbookId""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update tableauview
         set ""WorkbookId"" = dupes.winnerId
         from dupes
         where ""WorkbookId"" = any(dupes.loserIds)
         )

-- Use soft deletion to resolve the duplicates.
delete from tableauworkbook
where ""Id"" in (select unnest(loserIds) from dupes);

create unique index if not exists ""IX_tableauworkbook_SiteId_TableauWorkbookId""
on tableauworkbook(""SiteId"", ""TableauWorkbookId"");


/*
 * SiteId, TableauWorkbookLuid
 */
with
     -- Find all duplicates
     dupesRoot as (
         select ""SiteId"", ""TableauWorkbookLuid""
         from tableauworkbook root
         group by ""SiteId"", ""TableauWorkbookLuid""
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauworkbook
                    where ""SiteId"" = root.""SiteId""
                      and ""TableauWorkbookLuid"" = root.""TableauWorkbookLuid""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauworkbook
                        where ""SiteId"" = root.""SiteId""
                          and ""TableauWorkbookLuid"" = root.""TableauWorkbookLuid""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update tableauview
         set ""WorkbookId"" = dupes.winnerId
         from dupes
         where ""WorkbookId"" = any(dupes.loserIds)
         )

-- Use soft deletion to resolve the duplicates.
delete from tableauworkbook
where ""Id"" in (select unnest(loserIds) from dupes);

create unique index if not exists ""IX_tableauworkbook_SiteId_TableauWorkbookLuid""
on tableauworkbook(""SiteId"", ""TableauWorkbookLuid"");


/*
 * SiteId, ContentUrl
 */
with
     -- Find all duplicates
     dupesRoot as (
         select ""SiteId"", ""ContentUrl""
         from tableauworkbook root
         where ""IsDeleted"" = false
         group by ""SiteId"", ""ContentUrl""
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauworkbook
                    where ""SiteId"" = root.""SiteId""
                      and ""ContentUrl"" = root.""ContentUrl""
                      and ""IsDeleted"" = false
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauworkbook
                        where ""SiteId"" = root.""SiteId""
                          and ""ContentUrl"" = root.""ContentUrl""
                          and ""IsDeleted"" = false
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update tableauview
         set ""WorkbookId"" = dupes.winnerId
         from dupes
         where ""WorkbookId"" = any(dupes.loserIds)
         )

-- Use soft deletion to resolve the duplicates.
update tableauworkbook
set ""IsDeleted"" = true
from dupes
where ""Id"" = any(dupes.loserIds);

create unique index if not exists ""IX_tableauworkbook_SiteId_ContentUrl""
on tableauworkbook(""SiteId"", ""ContentUrl"")
where ""IsDeleted"" = false;
");

            // Dropped once the workbook passes no longer need the old rows.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "tableauworkbook");

            // IF EXISTS covers the case where dropping the column has already removed its index.
            migrationBuilder.Sql(@"drop index if exists ""IX_tableauworkbook_Hash"";");

            // Safe only now that the three workbook passes, which ranked by this column, are done.
            migrationBuilder.DropColumn(
                name: "IsPopulated",
                table: "tableauworkbook");

            // Runs the SQL text held in the TABLEAUWORKBOOK_ISPOPULATED constant at this point in
            // the sequence, after the old IsPopulated column of tableauworkbook has been dropped.
            migrationBuilder.Sql(TABLEAUWORKBOOK_ISPOPULATED);

            // Runs last because the workbook merge moved views from losing workbooks onto winners.
            // Views that used to differ only by WorkbookId can now collide and are merged here.
            // Three passes cover TableauViewId, TableauViewLuid and ContentUrl within a workbook.
            // Gateway requests, temp request views and initial session views are moved to each
            // winner. The first two passes delete losers; the live-only ContentUrl pass flags them
            // and builds a partial index.
            migrationBuilder.Sql(@"
/*
 * WorkbookId, TableauViewId
 */
with
     -- Find all duplicates
     dupesRoot as (
         select ""WorkbookId"", ""TableauViewId""
         from tableauview root
         group by ""WorkbookId"", ""TableauViewId""
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauview
                    where ""WorkbookId"" = root.""WorkbookId""
                      and ""TableauViewId"" = root.""TableauViewId""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauview
                        where ""WorkbookId"" = root.""WorkbookId""
                          and ""TableauViewId"" = root.""TableauViewId""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update gatewayrequest
         set ""TableauViewId"" = dupes.winnerId
         from dupes
         where ""TableauViewId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update temprequestview
         set ""TableauViewId"" = dupes.winnerId
         from dupes
         where ""TableauViewId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update vizqlsession
         set ""InitialTableauViewId"" = dupes.winnerId
         from dupes
         where ""InitialTableauViewId"" = any(dupes.loserIds)
         )
delete from tableauview
where ""Id"" in (select unnest(loserIds) from dupes);

create unique index if not exists ""IX_tableauview_WorkbookId_TableauViewId""
    on tableauview(""WorkbookId"", ""TableauViewId"");


/*
 * WorkbookId, TableauViewLuid
 */
with
     -- Find all duplicates
     dupesRoot as (
         select ""WorkbookId"", ""TableauViewLuid""
         from tableauview root
         group by ""WorkbookId"", ""TableauViewLuid""
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauview
                    where ""WorkbookId"" = root.""WorkbookId""
                      and ""TableauViewLuid"" = root.""TableauViewLuid""
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauview
                        where ""WorkbookId"" = root.""WorkbookId""
                          and ""TableauViewLuid"" = root.""TableauViewLuid""
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update gatewayrequest
         set ""TableauViewId"" = dupes.winnerId
         from dupes
         where ""TableauViewId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update temprequestview
         set ""TableauViewId"" = dupes.winnerId
         from dupes
         where ""TableauViewId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update vizqlsession
         set ""InitialTableauViewId"" = dupes.winnerId
         from dupes
         where ""InitialTableauViewId"" = any(dupes.loserIds)
         )
delete from tableauview
where ""Id"" in (select unnest(loserIds) from dupes);

create unique index if not exists ""IX_tableauview_WorkbookId_TableauViewLuid""
    on tableauview(""WorkbookId"", ""TableauViewLuid"");


/*
 * WorkbookId, ContentUrl
 */
with
     -- Find all duplicates
     dupesRoot as (
         select ""WorkbookId"", ""ContentUrl""
         from tableauview root
         where ""IsDeleted"" = false
         group by ""WorkbookId"", ""ContentUrl""
         having count(*) > 1
     ),
     dupes as (
         select
                -- Select the primary key ID of the ""winner"". The row we will keep from all the duplicates.
                (
                    select ""Id""
                    from tableauview
                    where ""WorkbookId"" = root.""WorkbookId""
                      and ""ContentUrl"" = root.""ContentUrl""
                      and ""IsDeleted"" = false
                    order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                    limit 1
                ) as winnerId,

                -- Select the primary key IDs of the ""losers"".
                -- The remaining duplicate rows we will soft-delete so that only the ""winner"" remains.
                array(
                        select ""Id""
                        from tableauview
                        where ""WorkbookId"" = root.""WorkbookId""
                          and ""ContentUrl"" = root.""ContentUrl""
                          and ""IsDeleted"" = false
                        order by ""IsDeleted"", ""IsPopulated"" desc, ""Id"" desc
                        offset 1
                    ) as loserIds
         from dupesRoot root
     ),

     -- Update all foreign key relationships that reference the loser rows
     -- to reference the winner rows instead.
     updateFk1 as (
         update gatewayrequest
         set ""TableauViewId"" = dupes.winnerId
         from dupes
         where ""TableauViewId"" = any(dupes.loserIds)
         ),
     updateFk2 as (
         update temprequestview
         set ""TableauViewId"" = dupes.winnerId
         from dupes
         where ""TableauViewId"" = any(dupes.loserIds)
         ),
     updateFk3 as (
         update vizqlsession
         set ""InitialTableauViewId"" = dupes.winnerId
         from dupes
         where ""InitialTableauViewId"" = any(dupes.loserIds)
         )

-- Use soft deletion to resolve the duplicates.
update tableauview
set ""IsDeleted"" = true
from dupes
where ""Id"" = any(dupes.loserIds);

create unique index if not exists ""IX_tableauview_WorkbookId_ContentUrl""
    on tableauview(""WorkbookId"", ""ContentUrl"") where ""IsDeleted"" = false;
");

            // Dropped once the view passes no longer need the old rows.
            migrationBuilder.DropColumn(
                name: "Hash",
                table: "tableauview");

            // IF EXISTS keeps this from failing when dropping the column has already taken the
            // index with it.
            migrationBuilder.Sql(@"drop index if exists ""IX_tableauview_Hash"";");

            // Dropped only after the view passes, which ranked by it.
            migrationBuilder.DropColumn(
                name: "IsPopulated",
                table: "tableauview");

            // True only when Name and ContentUrl are both non-empty and TableauViewLuid is set.
            // For example, Name 'Map', ContentUrl '' and a Luid give false. No part of the
            // expression can be null, so the NOT NULL constraint always holds. Postgres computes
            // the value on each write, and direct writes to the column are rejected.
            migrationBuilder.Sql(@"alter table tableauview add column ""IsPopulated"" boolean not null generated always as (length(coalesce(""Name"", '')) > 0 and length(coalesce(""ContentUrl"", '')) > 0 and ""TableauViewLuid"" is not null) stored;");
        }
    }
}
