/*
 * Reverts the Tableau task schema on PostgreSQL by rolling the database back to an earlier shape.
 * It first restores the background-job upsert function and shrinks its stub type to match. Next it
 * moves the site link from background jobs back onto extract refreshes by adding
 * `extractrefresh.SiteId` and copying values into it. It then drops the task tables, constraints,
 * indexes and columns, and ends by re-linking extract refreshes to sites with a cascading foreign
 * key. The order of these steps is required: `SiteId` is copied from `tableaubackgroundjob` before
 * that column is dropped, and each constraint and index goes before the columns and tables it
 * covers.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class AddTableauTaskTables : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The restored function writes the ten columns it lists and returns the stored job
            // rows. Stubs are sorted by `EnvironmentId` and then `TableauRequestId`, so concurrent
            // calls take row locks in the same order. On a key conflict, each nullable field keeps
            // its stored value when the incoming one is null. The `WHERE ... IS DISTINCT FROM`
            // clause skips updates that would change nothing. The final `SELECT` joins on every
            // stub, so a key passed twice is returned twice. PostgreSQL rejects an `ON CONFLICT DO
            // UPDATE` that touches the same row twice in one statement, so callers must not repeat
            // a key.
            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upserttableaubackgroundjobs(
            	stubs tableaubackgroundjobupsertstub[])
                RETURNS SETOF tableaubackgroundjob
                LANGUAGE 'sql'
                COST 100
                VOLATILE PARALLEL UNSAFE
                ROWS 1000
            AS $BODY$

            -- Use CTE to create a consistant order in which we obtain locks.
            WITH ordered_stubs AS
            (
            	SELECT *
            	FROM UNNEST(stubs)
            	ORDER BY ""EnvironmentId"", ""TableauRequestId""
            )
            -- Upsert Statement - try to INSERT, ON CONFLICT we UPDATE, without no-op UPDATEs to reduce long-term cleanup needs.
            INSERT INTO tableaubackgroundjob
            (
            	""EnvironmentId"",
            	""TableauRequestId"",
            	""EndTimestampUtc"",
            	""ErrorMessage"",
            	""StartTimestampUtc"",
            	""Status"",
            	""TableauJobId"",
            	""Name"",
            	""Type"",
            	""TableauProcessId""
            )
            SELECT
            	s.""EnvironmentId"",
            	s.""TableauRequestId"",
            	s.""EndTimestampUtc"",
            	s.""ErrorMessage"",
            	s.""StartTimestampUtc"",
            	COALESCE(s.""Status"", 0),
            	s.""TableauJobId"",
            	s.""Name"",
            	COALESCE(s.""Type"", 0),
            	s.""TableauProcessId""
            FROM ordered_stubs AS s
            ON CONFLICT(""EnvironmentId"", ""TableauRequestId"")
            	DO UPDATE
            	SET
            		""EndTimestampUtc"" = COALESCE(EXCLUDED.""EndTimestampUtc"", tableaubackgroundjob.""EndTimestampUtc""),
            		""ErrorMessage"" = COALESCE(EXCLUDED.""ErrorMessage"", tableaubackgroundjob.""ErrorMessage""),
            		""StartTimestampUtc"" = COALESCE(EXCLUDED.""StartTimestampUtc"", tableaubackgroundjob.""StartTimestampUtc""),
            		-- Only allow status to overwrite to a more 'final' status to prevent data incorrectness with out-of-order start/end entries.
            		""Status"" = CASE
            			WHEN EXCLUDED.""Status"" > tableaubackgroundjob.""Status""
            				THEN EXCLUDED.""Status""
            				ELSE tableaubackgroundjob.""Status""
            			END,
            		""TableauJobId"" = COALESCE(EXCLUDED.""TableauJobId"", tableaubackgroundjob.""TableauJobId""),
            		""Name"" = COALESCE(EXCLUDED.""Name"", tableaubackgroundjob.""Name""),
            		""Type"" = COALESCE(EXCLUDED.""Type"", tableaubackgroundjob.""Type""),
            		""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId"")
            	WHERE
            	(
            		tableaubackgroundjob.""EndTimestampUtc"",
            		tableaubackgroundjob.""ErrorMessage"",
            		tableaubackgroundjob.""StartTimestampUtc"",
            		tableaubackgroundjob.""Status"",
            		tableaubackgroundjob.""TableauJobId"",
            		tableaubackgroundjob.""Name"",
            		tableaubackgroundjob.""Type"",
            		tableaubackgroundjob.""TableauProcessId""
            	)
            	IS DISTINCT FROM
            	(
            		COALESCE(EXCLUDED.""EndTimestampUtc"", tableaubackgroundjob.""EndTimestampUtc""),
            		COALESCE(EXCLUDED.""ErrorMessage"", tableaubackgroundjob.""ErrorMessage""),
            		COALESCE(EXCLUDED.""StartTimestampUtc"", tableaubackgroundjob.""StartTimestampUtc""),
            		COALESCE(EXCLUDED.""Status"", tableaubackgroundjob.""Status""),
            		COALESCE(EXCLUDED.""TableauJobId"", tableaubackgroundjob.""TableauJobId""),
            		COALESCE(EXCLUDED.""Name"", tableaubackgroundjob.""Name""),
            		COALESCE(EXCLUDED.""Type"", tableaubackgroundjob.""Type""),
            		COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId"")
            	);

            -- Return upserted records.
            SELECT
            	job.*
            FROM tableaubackgroundjob AS job,
            UNNEST(stubs) AS st
            WHERE job.""EnvironmentId"" = st.""EnvironmentId"" AND job.""TableauRequestId"" = st.""TableauRequestId"";

            $BODY$;");
            // Removes the eight attributes that the restored function no longer reads, so the stub
            // type matches that function's column list.
            migrationBuilder.Sql("alter type \"tableaubackgroundjobupsertstub\" drop attribute \"SiteId\", drop attribute \"TableauJobLuid\", drop attribute \"TaskId\", drop attribute \"CreatedAt\", drop attribute \"ExceptionClass\", drop attribute \"ExceptionLogSite\", drop attribute \"ExceptionCategory\", drop attribute \"ExceptionStatusCode\";");

            // The column is added as nullable because existing rows have no value until the
            // backfill below runs.
            migrationBuilder.AddColumn<long>(
                name: "SiteId",
                table: "extractrefresh",
                type: "bigint",
                nullable: true);

            // Each refresh takes the site of the job whose `Id` equals its `JobId`. Refreshes with
            // no matching job keep a null `SiteId`. This must run before
            // `tableaubackgroundjob.SiteId` is dropped further down, or there is nothing to copy
            // from.
            migrationBuilder.Sql(@"
update public.extractrefresh er
    set ""SiteId"" = j.""SiteId""
from public.tableaubackgroundjob j
where j.""Id"" = er.""JobId"";
");
            
            // The check constraint is removed ahead of dropping the `DataSourceId` and
            // `WorkbookId` columns on `extractrefresh`.
            migrationBuilder.DropCheckConstraint(
                name: "CHK_extractrefresh_content_fk_not_null",
                table: "extractrefresh",
                schema: "public");

            // The unique constraint is dropped before the `TableauJobLuid` column is dropped.
            migrationBuilder.DropUniqueConstraint(
                name: "UK_tableaubackgroundjob_EnvironmentId_TableauJobLuid",
                table: "tableaubackgroundjob",
                schema: "public");

            // All four foreign keys are dropped before the tables, indexes and columns they
            // involve are removed below.
            migrationBuilder.DropForeignKey(
                name: "FK_extractrefresh_tableaudatasource_DataSourceId",
                table: "extractrefresh");

            migrationBuilder.DropForeignKey(
                name: "FK_extractrefresh_tableauworkbook_WorkbookId",
                table: "extractrefresh");

            migrationBuilder.DropForeignKey(
                name: "FK_tableaubackgroundjob_tableausite_SiteId",
                table: "tableaubackgroundjob");

            migrationBuilder.DropForeignKey(
                name: "FK_tableaubackgroundjob_tableautask_TaskId",
                table: "tableaubackgroundjob");

            // `tableautaskhistory` is dropped before `tableautask`. The `tableaubackgroundjob`
            // foreign key to `tableautask` is already gone at this point.
            migrationBuilder.DropTable(
                name: "tableautaskhistory");

            migrationBuilder.DropTable(
                name: "tableautask");

            // The `SiteId` and `TaskId` indexes on `tableaubackgroundjob` are dropped before those
            // columns are dropped further down.
            migrationBuilder.DropIndex(
                name: "IX_tableaubackgroundjob_SiteId",
                table: "tableaubackgroundjob");

            migrationBuilder.DropIndex(
                name: "IX_tableaubackgroundjob_TaskId",
                table: "tableaubackgroundjob");

            migrationBuilder.DropIndex(
                name: "IX_extractrefresh_DataSourceId",
                table: "extractrefresh");

            // The eight column drops below mirror the eight attributes removed from the stub type
            // earlier. This keeps the table and the function's input type aligned.
            migrationBuilder.DropColumn(
                name: "CreatedAt",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "ExceptionCategory",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "ExceptionClass",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "ExceptionLogSite",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "ExceptionStatusCode",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "SiteId",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "TableauJobLuid",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "TaskId",
                table: "tableaubackgroundjob");

            migrationBuilder.DropColumn(
                name: "DataSourceId",
                table: "extractrefresh");

            // Unlike the `DataSourceId` index, which is dropped before its column, the
            // `WorkbookId` index is dropped just before its column here.
            migrationBuilder.DropIndex(
                name: "IX_extractrefresh_WorkbookId",
                table: "extractrefresh");

            migrationBuilder.DropColumn(
                name: "WorkbookId",
                table: "extractrefresh");

            // This runs last, after `extractrefresh.SiteId` is filled in. With cascade, deleting a
            // site also deletes its extract refreshes. Rows left with a null `SiteId` are not
            // checked by the key.
            migrationBuilder.AddForeignKey(
                name: "FK_extractrefresh_tableausite_SiteId",
                table: "extractrefresh",
                column: "SiteId",
                principalTable: "tableausite",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
