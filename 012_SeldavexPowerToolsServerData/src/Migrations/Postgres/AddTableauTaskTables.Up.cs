using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220420000000_AddTableauTaskTables")]
    public partial class AddTableauTaskTables
    {
        /// <summary>
        /// The difference between the previous migration's target model (RemoveTableauEntityIdUniqueness) and this
        /// one's: the task and schedule tables that Down drops.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_extractrefresh_tableausite_SiteId",
                table: "extractrefresh");

            migrationBuilder.RenameColumn(
                name: "SiteId",
                table: "extractrefresh",
                newName: "WorkbookId");

            // IndexCleanup dropped IX_extractrefresh_SiteId, so the workbook index is created rather than renamed.
            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_WorkbookId",
                table: "extractrefresh",
                column: "WorkbookId");

            migrationBuilder.AddColumn<DateTime>(
                name: "CreatedAt",
                table: "tableaubackgroundjob",
                type: "timestamp with time zone",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionCategory",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionClass",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionLogSite",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionStatusCode",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "SiteId",
                table: "tableaubackgroundjob",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "TableauJobLuid",
                table: "tableaubackgroundjob",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "TaskId",
                table: "tableaubackgroundjob",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "DataSourceId",
                table: "extractrefresh",
                type: "bigint",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "tableautask",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    EnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    SiteId = table.Column<long>(type: "bigint", nullable: true),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()"),
                    TableauTaskId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableautask", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableautask_serverenvironment_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_tableautask_tableausite_SiteId",
                        column: x => x.SiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "tableautaskhistory",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    TaskId = table.Column<Guid>(type: "uuid", nullable: true),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableautaskhistory", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableautaskhistory_tableautask_TaskId",
                        column: x => x.TaskId,
                        principalTable: "tableautask",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_SiteId",
                table: "tableaubackgroundjob",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_TaskId",
                table: "tableaubackgroundjob",
                column: "TaskId");

            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_DataSourceId",
                table: "extractrefresh",
                column: "DataSourceId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautask_EnvironmentId",
                table: "tableautask",
                column: "EnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautask_SiteId",
                table: "tableautask",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautaskhistory_TaskId",
                table: "tableautaskhistory",
                column: "TaskId");

            migrationBuilder.AddForeignKey(
                name: "FK_extractrefresh_tableaudatasource_DataSourceId",
                table: "extractrefresh",
                column: "DataSourceId",
                principalTable: "tableaudatasource",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_extractrefresh_tableauworkbook_WorkbookId",
                table: "extractrefresh",
                column: "WorkbookId",
                principalTable: "tableauworkbook",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_tableaubackgroundjob_tableausite_SiteId",
                table: "tableaubackgroundjob",
                column: "SiteId",
                principalTable: "tableausite",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_tableaubackgroundjob_tableautask_TaskId",
                table: "tableaubackgroundjob",
                column: "TaskId",
                principalTable: "tableautask",
                principalColumn: "Id");

            // The job stub gains the attributes this migration's Down drops, and the upsert reads them; the body is the one
            // RenameTableauRequestIdToTableauJobLuid's Down restores.
            migrationBuilder.Sql("alter type \"tableaubackgroundjobupsertstub\" add attribute \"SiteId\" bigint, add attribute \"TableauJobLuid\" uuid, add attribute \"TaskId\" uuid, add attribute \"CreatedAt\" timestamp with time zone, add attribute \"ExceptionClass\" text, add attribute \"ExceptionLogSite\" text, add attribute \"ExceptionCategory\" text, add attribute \"ExceptionStatusCode\" text;");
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
             	""TableauProcessId"",
                 ""SiteId"",
                 ""TableauJobLuid"",
                 ""TaskId"",
                 ""CreatedAt"",
                 ""ExceptionClass"",
                 ""ExceptionLogSite"",
                 ""ExceptionCategory"",
                 ""ExceptionStatusCode""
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
             	s.""TableauProcessId"",
                 s.""SiteId"",
                 s.""TableauJobLuid"",
                 s.""TaskId"",
                 s.""CreatedAt"",
                 s.""ExceptionClass"",
                 s.""ExceptionLogSite"",
                 s.""ExceptionCategory"",
                 s.""ExceptionStatusCode""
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
             		""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId""),
                     ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", tableaubackgroundjob.""SiteId""),
                     ""TableauJobLuid"" = COALESCE(EXCLUDED.""TableauJobLuid"", tableaubackgroundjob.""TableauJobLuid""),
                     ""TaskId"" = COALESCE(EXCLUDED.""TaskId"", tableaubackgroundjob.""TaskId""),
                     ""CreatedAt"" = COALESCE(EXCLUDED.""CreatedAt"", tableaubackgroundjob.""CreatedAt""),
                     ""ExceptionClass"" = COALESCE(EXCLUDED.""ExceptionClass"", tableaubackgroundjob.""ExceptionClass""),
                     ""ExceptionLogSite"" = COALESCE(EXCLUDED.""ExceptionLogSite"", tableaubackgroundjob.""ExceptionLogSite""),
                     ""ExceptionCategory"" = COALESCE(EXCLUDED.""ExceptionCategory"", tableaubackgroundjob.""ExceptionCategory""),
                     ""ExceptionStatusCode"" = COALESCE(EXCLUDED.""ExceptionStatusCode"", tableaubackgroundjob.""ExceptionStatusCode"")
             	WHERE
             	(
             		tableaubackgroundjob.""EndTimestampUtc"",
             		tableaubackgroundjob.""ErrorMessage"",
             		tableaubackgroundjob.""StartTimestampUtc"",
             		tableaubackgroundjob.""Status"",
             		tableaubackgroundjob.""TableauJobId"",
             		tableaubackgroundjob.""Name"",
             		tableaubackgroundjob.""Type"",
             		tableaubackgroundjob.""TableauProcessId"",
                     tableaubackgroundjob.""SiteId"",
                     tableaubackgroundjob.""TableauJobLuid"",
                     tableaubackgroundjob.""TaskId"",
                     tableaubackgroundjob.""CreatedAt"",
                     tableaubackgroundjob.""ExceptionClass"",
                     tableaubackgroundjob.""ExceptionLogSite"",
                     tableaubackgroundjob.""ExceptionCategory"",
                     tableaubackgroundjob.""ExceptionStatusCode""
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
             		COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId""),
                     COALESCE(EXCLUDED.""SiteId"", tableaubackgroundjob.""SiteId""),
                     COALESCE(EXCLUDED.""TableauJobLuid"", tableaubackgroundjob.""TableauJobLuid""),
                     COALESCE(EXCLUDED.""TaskId"", tableaubackgroundjob.""TaskId""),
                     COALESCE(EXCLUDED.""CreatedAt"", tableaubackgroundjob.""CreatedAt""),
                     COALESCE(EXCLUDED.""ExceptionClass"", tableaubackgroundjob.""ExceptionClass""),
                     COALESCE(EXCLUDED.""ExceptionLogSite"", tableaubackgroundjob.""ExceptionLogSite""),
                     COALESCE(EXCLUDED.""ExceptionCategory"", tableaubackgroundjob.""ExceptionCategory""),
                     COALESCE(EXCLUDED.""ExceptionStatusCode"", tableaubackgroundjob.""ExceptionStatusCode"")
             	);

             -- Return upserted records.
             SELECT
             	job.*
             FROM tableaubackgroundjob AS job,
             UNNEST(stubs) AS st
             WHERE job.""EnvironmentId"" = st.""EnvironmentId"" AND job.""TableauRequestId"" = st.""TableauRequestId"";

             $BODY$;", suppressTransaction: false);
        }
    }
}
