using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class ExtractHealthMonitoringMilestoneThree : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                    name: "extracthealththreshold",
                    columns: table => new
                    {
                        Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                        EnvironmentId = table.Column<int>(type: "integer", nullable: false),
                        YellowMultiplier = table.Column<int>(type: "integer", nullable: false, defaultValue: 4),
                        YellowHours = table.Column<int>(type: "integer", nullable: false, defaultValue: 12),
                        RedMultiplier = table.Column<int>(type: "integer", nullable: false, defaultValue: 8),
                        RedHours = table.Column<int>(type: "integer", nullable: false, defaultValue: 24),
                        IsUserSpecified = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false),
                        InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                    },
                    constraints: table =>
                    {
                        table.PrimaryKey("PK_extracthealththreshold", x => x.Id);
                        table.ForeignKey(
                            name: "FK_extracthealththreshold_serverenvironment_EnvironmentId",
                            column: x => x.EnvironmentId,
                            principalTable: "serverenvironment",
                            principalColumn: "Id",
                            onDelete: ReferentialAction.Cascade);
                    });

            migrationBuilder.CreateIndex(
                name: "IX_extracthealththreshold_EnvironmentId",
                table: "extracthealththreshold",
                column: "EnvironmentId");

            migrationBuilder.CreateTable(
                name: "extracthealthjournal",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: true),
                    DataSourceId = table.Column<long>(type: "bigint", nullable: true),
                    EffectiveAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_extracthealthjournal", x => x.Id);
                    table.ForeignKey(
                        name: "FK_extracthealthjournal_tableaudatasource_DataSourceId",
                        column: x => x.DataSourceId,
                        principalTable: "tableaudatasource",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_extracthealthjournal_tableauworkbook_WorkbookId",
                        column: x => x.WorkbookId,
                        principalTable: "tableauworkbook",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_extracthealthjournal_DataSourceId",
                table: "extracthealthjournal",
                column: "DataSourceId");

            migrationBuilder.CreateIndex(
                name: "IX_extracthealthjournal_WorkbookId",
                table: "extracthealthjournal",
                column: "WorkbookId");

            migrationBuilder.AddCheckConstraint(
                name: "CHK_extracthealthjournal_content_fk_not_null",
                table: "extracthealthjournal",
                sql: "num_nonnulls(\"WorkbookId\", \"DataSourceId\") = 1",
                schema: "public");

            migrationBuilder.CreateTable(
                    name: "extracthealthbycontent",
                    columns: table => new
                    {
                        Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                        WorkbookId = table.Column<long>(type: "bigint", nullable: true),
                        DataSourceId = table.Column<long>(type: "bigint", nullable: true),
                        ThresholdId = table.Column<Guid>(type: "uuid", nullable: false),
                        State = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                        StartedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                        EndedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                        YellowAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                        RedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                        InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                    },
                    constraints: table =>
                    {
                        table.PrimaryKey("PK_extracthealthbycontent", x => x.Id);
                        table.ForeignKey(
                            name: "FK_extracthealthbycontent_extracthealththreshold_ThresholdId",
                            column: x => x.ThresholdId,
                            principalTable: "extracthealththreshold",
                            principalColumn: "Id",
                            onDelete: ReferentialAction.Cascade);
                        table.ForeignKey(
                            name: "FK_extracthealthbycontent_tableaudatasource_DataSourceId",
                            column: x => x.DataSourceId,
                            principalTable: "tableaudatasource",
                            principalColumn: "Id");
                        table.ForeignKey(
                            name: "FK_extracthealthbycontent_tableauworkbook_WorkbookId",
                            column: x => x.WorkbookId,
                            principalTable: "tableauworkbook",
                            principalColumn: "Id");
                    });

            migrationBuilder.CreateIndex(
                name: "IX_extracthealthbycontent_DataSourceId",
                table: "extracthealthbycontent",
                column: "DataSourceId");

            migrationBuilder.CreateIndex(
                name: "IX_extracthealthbycontent_ThresholdId",
                table: "extracthealthbycontent",
                column: "ThresholdId");

            migrationBuilder.CreateIndex(
                name: "IX_extracthealthbycontent_WorkbookId_DataSourceId_StartedAt",
                table: "extracthealthbycontent",
                columns: new[] { "WorkbookId", "DataSourceId", "StartedAt" },
                unique: true);

            migrationBuilder.AddCheckConstraint(
                name: "CHK_extracthealthbycontent_StartedAt_lt_EndedAt",
                table: "extracthealthbycontent",
                sql: "\"StartedAt\" < \"EndedAt\"",
                schema: "public");

            migrationBuilder.AddCheckConstraint(
                name: "CHK_extracthealthbycontent_content_fk_not_null",
                table: "extracthealthbycontent",
                sql: "num_nonnulls(\"WorkbookId\", \"DataSourceId\") = 1",
                schema: "public");

            // Equality on bigint inside a gist exclusion constraint needs the btree_gist operator classes.
            migrationBuilder.Sql("CREATE EXTENSION IF NOT EXISTS btree_gist;");

            // Added manually because EF Core doesn't support exclusion constraints
            migrationBuilder.Sql("alter table extracthealthbycontent\r\n                                   add constraint CHK_extracthealthbycontent_overlapping_times\r\n                                   exclude using gist (coalesce(\"WorkbookId\",0) with =, coalesce(\"DataSourceId\",0) with =, tstzrange(\"StartedAt\", \"EndedAt\") with &&);");

            migrationBuilder.CreateTable(
                name: "extracthealthbysite",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    SiteId = table.Column<long>(type: "bigint", nullable: false),
                    StartedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Total = table.Column<int>(type: "integer", nullable: false,
                        computedColumnSql: "\"TotalGreen\" + \"TotalYellow\" + \"TotalRed\" + \"TotalBlack\"",
                        stored: true),
                    TotalGreen = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    TotalYellow = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    TotalRed = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    TotalBlack = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    UpdatedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()"),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_extracthealthbysite", x => x.Id);
                    table.ForeignKey(
                        name: "FK_extracthealthbysite_tableausite_SiteId",
                        column: x => x.SiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_extracthealthbysite_SiteId_StartedAt",
                table: "extracthealthbysite",
                columns: new[] { "SiteId", "StartedAt" },
                unique: true);

#region "Triggers on tables to keep track of journal and keep health fresh"
            migrationBuilder.Sql("\r\nCREATE OR REPLACE FUNCTION public.setupdatedat() RETURNS trigger LANGUAGE 'plpgsql' AS\r\n$BODY$\r\n    BEGIN\r\n        NEW.\"UpdatedAt\" := now();\r\n        RETURN NEW;\r\n    END;\r\n$BODY$;");

            // This trigger is for the ExtractHealthBySite table only.
            migrationBuilder.Sql("CREATE TRIGGER trg_extracthealthbysite_updatedat BEFORE INSERT OR UPDATE ON public.extracthealthbysite\r\n    FOR EACH ROW EXECUTE FUNCTION setupdatedat();");

            migrationBuilder.Sql("\r\nCREATE OR REPLACE FUNCTION public.extracthealthjournal_updatejournal() RETURNS trigger LANGUAGE 'plpgsql' AS\r\n$BODY$\r\n    BEGIN\r\n\r\n        IF (TG_TABLE_NAME = 'tableauschedulehistory') THEN\r\n            INSERT INTO extracthealthjournal (\"WorkbookId\", \"DataSourceId\", \"EffectiveAt\")\r\n            SELECT DISTINCT tt.\"WorkbookId\", tt.\"DataSourceId\", NEW.\"CreatedAt\"\r\n            FROM tableautaskhistory tth\r\n            JOIN tableautask tt on tt.\"Id\" = tth.\"TaskId\"\r\n            WHERE tth.\"ScheduleId\" = NEW.\"ScheduleId\" AND (tt.\"WorkbookId\" IS NOT NULL OR tt.\"DataSourceId\" IS NOT NULL);\r\n\r\n        ELSEIF (TG_TABLE_NAME = 'tableauschedule') THEN\r\n            INSERT INTO extracthealthjournal (\"WorkbookId\", \"DataSourceId\", \"EffectiveAt\")\r\n            SELECT DISTINCT tt.\"WorkbookId\", tt.\"DataSourceId\", NEW.\"UpdatedAt\"\r\n            FROM tableautaskhistory tth\r\n            JOIN tableautask tt on tt.\"Id\" = tth.\"TaskId\"\r\n            WHERE tth.\"ScheduleId\" = NEW.\"Id\" AND (tt.\"WorkbookId\" IS NOT NULL OR tt.\"DataSourceId\" IS NOT NULL);\r\n\r\n        ELSIF (TG_TABLE_NAME = 'tableautaskhistory') THEN\r\n            INSERT INTO extracthealthjournal (\"WorkbookId\", \"DataSourceId\", \"EffectiveAt\")\r\n            SELECT tt.\"WorkbookId\", tt.\"DataSourceId\", NEW.\"CreatedAt\"\r\n            FROM tableautask tt\r\n            WHERE tt.\"Id\" = NEW.\"TaskId\" AND (tt.\"WorkbookId\" IS NOT NULL OR tt.\"DataSourceId\" IS NOT NULL);\r\n\r\n        ELSIF (TG_TABLE_NAME = 'tableautask') THEN\r\n            INSERT INTO extracthealthjournal (\"WorkbookId\", \"DataSourceId\", \"EffectiveAt\")\r\n            SELECT NEW.\"WorkbookId\", NEW.\"DataSourceId\", NEW.\"UpdatedAt\"\r\n            WHERE NEW.\"WorkbookId\" IS NOT NULL OR NEW.\"DataSourceId\" IS NOT NULL;\r\n\r\n        ELSIF (TG_TABLE_NAME = 'tableaubackgroundjob') THEN\r\n            INSERT INTO extracthealthjournal (\"WorkbookId\", \"DataSourceId\", \"EffectiveAt\")\r\n            SELECT er.\"WorkbookId\", er.\"DataSourceId\", NEW.\"EndTimestampUtc\"\r\n            FROM ExtractRefresh er\r\n            WHERE er.\"JobId\" = NEW.\"Id\" AND NEW.\"EndTimestampUtc\" IS NOT NULL;\r\n\r\n        ELSIF (TG_TABLE_NAME = 'extractrefresh') THEN\r\n            INSERT INTO extracthealthjournal (\"WorkbookId\", \"DataSourceId\", \"EffectiveAt\")\r\n            SELECT NEW.\"WorkbookId\", NEW.\"DataSourceId\", tbj.\"EndTimestampUtc\"\r\n            FROM tableaubackgroundjob tbj\r\n            WHERE tbj.\"Id\" = NEW.\"JobId\" AND tbj.\"EndTimestampUtc\" IS NOT NULL;\r\n        END IF;\r\n\r\n       RETURN NULL;\r\n    END;\r\n$BODY$;\r\n");

            migrationBuilder.Sql("CREATE TRIGGER trg_tableauschedulehistory_journaltrigger AFTER INSERT ON public.tableauschedulehistory\r\n    FOR EACH ROW EXECUTE FUNCTION extracthealthjournal_updatejournal();");
            migrationBuilder.Sql("CREATE TRIGGER trg_tableauschedule_journaltrigger AFTER UPDATE ON public.tableauschedule\r\n    FOR EACH ROW EXECUTE FUNCTION extracthealthjournal_updatejournal();");
            migrationBuilder.Sql("CREATE TRIGGER trg_tableautaskhistory_journaltrigger AFTER INSERT ON public.tableautaskhistory\r\n    FOR EACH ROW EXECUTE FUNCTION extracthealthjournal_updatejournal();");
            migrationBuilder.Sql("CREATE TRIGGER trg_tableautask_journaltrigger AFTER UPDATE ON public.tableautask\r\n    FOR EACH ROW EXECUTE FUNCTION extracthealthjournal_updatejournal();\t");

            migrationBuilder.Sql("CREATE TRIGGER trg_tableaubackgroundjob_journaltrigger AFTER INSERT OR UPDATE ON public.tableaubackgroundjob\r\n    FOR EACH ROW EXECUTE FUNCTION extracthealthjournal_updatejournal();");
            migrationBuilder.Sql("CREATE TRIGGER trg_extracrtrefresh_journaltrigger AFTER INSERT ON public.extractrefresh\r\n    FOR EACH ROW EXECUTE FUNCTION extracthealthjournal_updatejournal();");
#endregion

#region Triggers to add defaults in
            var defaultValues = Data.Models.ServerMonitoring.ExtractHealthSystemDefaultThreshold.Version1;
            migrationBuilder.Sql($@"
CREATE OR REPLACE FUNCTION public.""insert_default_extract_health_threshold_for_env""()
    RETURNS trigger
    LANGUAGE 'plpgsql'
AS $BODY$
BEGIN

    insert into public.""extracthealththreshold"" (
        ""EnvironmentId"",
        ""IsUserSpecified"",
        ""YellowMultiplier"",
        ""YellowHours"",
        ""RedMultiplier"",
        ""RedHours"")
    select NEW.""Id"", false, {defaultValues.YellowMultiplier}, {defaultValues.YellowHours}, {defaultValues.RedMultiplier}, {defaultValues.RedHours};

    return NEW;

END
$BODY$;

create trigger ""trg_insert_default_extract_health_threshold_for_env""
    after insert on public.""serverenvironment""
    for each row
    execute function public.""insert_default_extract_health_threshold_for_env""();
");

#endregion

#region Upsert Functions
            migrationBuilder.AddColumn<DateTime>(
                name: "LastSuccessfulExtractRefreshJobCreatedAt",
                table: "tableauworkbook",
                type: "timestamp with time zone",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "LastSuccessfulExtractRefreshJobCreatedAt",
                table: "tableaudatasource",
                type: "timestamp with time zone",
                nullable: true);

            migrationBuilder.Sql(@"CREATE OR REPLACE FUNCTION public.upserttableaubackgroundjobs(
            	stubs tableaubackgroundjobupsertstub[])
                RETURNS SETOF tableaubackgroundjob
                LANGUAGE 'sql'
                COST 100
                VOLATILE PARALLEL UNSAFE
                ROWS 1000
            AS $BODY$

            -- Use CTE to create a consistent order in which we obtain locks.
            WITH ordered_stubs AS
            (
            	SELECT *
            	FROM UNNEST(stubs)
            	ORDER BY ""EnvironmentId"", ""TableauJobLuid""
            ),
            upserted_tasks AS
            (
                INSERT INTO tableautask
                (
                    ""EnvironmentId"",
                    ""SiteId"",
                    ""TableauTaskId"",
                    ""TableauTaskLuid""
                )
                SELECT DISTINCT ON (s.""EnvironmentId"", s.""TableauTaskLuid"")
                    s.""EnvironmentId"",
                    s.""SiteId"",
                    s.""TableauTaskId"",
                    s.""TableauTaskLuid""
                FROM ordered_stubs AS s
                WHERE
                    -- only insert if the required non-nullable fields are provided
                    s.""TableauTaskId"" is not null AND s.""TableauTaskLuid"" is not null
                    -- also, only insert if this stub doesn't have a TaskId - if there is a TaskId then the tableaubackgroundjob upsert will prefer it over the TableauTask* values anyway
                    AND s.""TaskId"" is null
                ORDER BY s.""EnvironmentId"", s.""TableauTaskLuid""
                ON CONFLICT(""EnvironmentId"", ""TableauTaskLuid"")
            	    DO UPDATE
            	    SET
                        ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", tableautask.""SiteId""),
                        ""TableauTaskId"" = COALESCE(EXCLUDED.""TableauTaskId"", tableautask.""TableauTaskId"")
                    WHERE
                    (
                        tableautask.""SiteId"",
                        tableautask.""TableauTaskId""
                    )
                    IS DISTINCT FROM
            	    (
            		    COALESCE(EXCLUDED.""SiteId"", tableautask.""SiteId""),
            		    COALESCE(EXCLUDED.""TableauTaskId"", tableautask.""TableauTaskId"")
            	    )
                RETURNING ""Id"", ""EnvironmentId"", ""TableauTaskLuid""
            )
            -- Upsert Statement - try to INSERT, ON CONFLICT we UPDATE, without no-op UPDATEs to reduce long-term cleanup needs.
            INSERT INTO tableaubackgroundjob
            (
            	""EnvironmentId"",
            	""TableauJobLuid"",
            	""EndTimestampUtc"",
            	""ErrorMessage"",
            	""StartTimestampUtc"",
            	""Status"",
            	""TableauJobId"",
            	""Name"",
            	""Type"",
            	""TableauProcessId"",
                ""SiteId"",
            	""TaskId"",
                ""CreatedAt"",
                ""ExceptionClass"",
                ""ExceptionLogSite"",
                ""ExceptionCategory"",
                ""ExceptionStatusCode""
            )
            SELECT
            	s.""EnvironmentId"",
            	s.""TableauJobLuid"",
            	s.""EndTimestampUtc"",
            	s.""ErrorMessage"",
            	s.""StartTimestampUtc"",
            	COALESCE(s.""Status"", 0),
            	s.""TableauJobId"",
            	s.""Name"",
            	COALESCE(s.""Type"", 0),
            	s.""TableauProcessId"",
                s.""SiteId"",
            	COALESCE(s.""TaskId"", upserted_tasks.""Id"", tableautask.""Id""),
                s.""CreatedAt"",
                s.""ExceptionClass"",
                s.""ExceptionLogSite"",
                s.""ExceptionCategory"",
                s.""ExceptionStatusCode""
            FROM ordered_stubs AS s
            LEFT JOIN upserted_tasks ON upserted_tasks.""TableauTaskLuid"" = s.""TableauTaskLuid"" AND upserted_tasks.""EnvironmentId"" = s.""EnvironmentId""
            -- tasks that already existed and weren't inserted or updated (because they matched already) won't be in the CTE (won't be included in the RETURNING statement) so we JOIN directly to the tableautask to find them
            LEFT JOIN tableautask ON upserted_tasks.""Id"" is null AND tableautask.""TableauTaskLuid"" = s.""TableauTaskLuid"" AND tableautask.""EnvironmentId"" = s.""EnvironmentId""
            ON CONFLICT(""EnvironmentId"", ""TableauJobLuid"")
            	DO UPDATE
            	SET
            		""EndTimestampUtc"" = COALESCE(EXCLUDED.""EndTimestampUtc"", tableaubackgroundjob.""EndTimestampUtc""),
            		""ErrorMessage"" = COALESCE(EXCLUDED.""ErrorMessage"", tableaubackgroundjob.""ErrorMessage""),
            		""StartTimestampUtc"" = COALESCE(EXCLUDED.""StartTimestampUtc"", tableaubackgroundjob.""StartTimestampUtc""),

            		-- Only allow status to overwrite to a more 'final' status to prevent data incorrectness with out-of-order start/end entries.
                    -- NOTE: this logic is also implemented in C# in TableauBackgroundJob.SetStatusIfNewer(). Make sure any changes to the SQL
                    --       are replicated in the C# as well. Both implementations should be consistent in behavior.
            		""Status"" = CASE
                        WHEN EXCLUDED.""Status"" = 5 /* Canceled */
                            THEN EXCLUDED.""Status""
                        WHEN (EXCLUDED.""Status"" = 3 /* Errored */ OR EXCLUDED.""Status"" = 2 /* Finished */)
                            THEN CASE
                                WHEN tableaubackgroundjob.""Status"" <> 5 /* Canceled */
                                    THEN EXCLUDED.""Status""
                                ELSE tableaubackgroundjob.""Status""
                            END
                        WHEN EXCLUDED.""Status"" = 4 /* Queued */
                            THEN CASE
                                WHEN tableaubackgroundjob.""Status"" = 0 /* Unknown */
                                    THEN EXCLUDED.""Status""
                                ELSE tableaubackgroundjob.""Status""
                            END
                        WHEN EXCLUDED.""Status"" = 1 /* Running */
                           THEN CASE
                                WHEN (tableaubackgroundjob.""Status"" = 0 /* Unknown */ OR tableaubackgroundjob.""Status"" = 4 /* Queued */)
                                    THEN EXCLUDED.""Status""
                                ELSE tableaubackgroundjob.""Status""
                            END
                        ELSE tableaubackgroundjob.""Status""
                    END,

            		""TableauJobId"" = COALESCE(EXCLUDED.""TableauJobId"", tableaubackgroundjob.""TableauJobId""),
            		""Name"" = COALESCE(EXCLUDED.""Name"", tableaubackgroundjob.""Name""),
            		""Type"" = CASE
                                 WHEN EXCLUDED.""Type"" <> 0 /* Unknown */ THEN EXCLUDED.""Type""
                                 ELSE tableaubackgroundjob.""Type""
                        END,
                    ""TableauProcessId"" = COALESCE(EXCLUDED.""TableauProcessId"", tableaubackgroundjob.""TableauProcessId""),
                    ""SiteId"" = COALESCE(EXCLUDED.""SiteId"", tableaubackgroundjob.""SiteId""),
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
            	    COALESCE(EXCLUDED.""TaskId"", tableaubackgroundjob.""TaskId""),
                    COALESCE(EXCLUDED.""CreatedAt"", tableaubackgroundjob.""CreatedAt""),
                    COALESCE(EXCLUDED.""ExceptionClass"", tableaubackgroundjob.""ExceptionClass""),
                    COALESCE(EXCLUDED.""ExceptionLogSite"", tableaubackgroundjob.""ExceptionLogSite""),
                    COALESCE(EXCLUDED.""ExceptionCategory"", tableaubackgroundjob.""ExceptionCategory""),
                    COALESCE(EXCLUDED.""ExceptionStatusCode"", tableaubackgroundjob.""ExceptionStatusCode"")
            	);

            -- Use CTE to create a consistent order in which we obtain locks.
            WITH ordered_stubs AS
            (
            	SELECT *
            	FROM UNNEST(stubs)
            	ORDER BY ""EnvironmentId"", ""TableauJobLuid""
            )
            INSERT INTO extractrefresh
            (
                ""JobId"",
                ""WorkbookId"",
                ""DataSourceId"",
                ""TableauSiteEntityId"",
                ""TableauEntityId"",
                ""TableauEntityName"",
                ""TableauEntityType""
            )
            SELECT
                j.""Id"",
                s.""ExtractRefreshWorkbookId"",
                s.""ExtractRefreshDataSourceId"",
                s.""ExtractRefreshTableauSiteEntityId"",
                s.""ExtractRefreshTableauEntityId"",
                s.""ExtractRefreshTableauEntityName"",
                s.""ExtractRefreshTableauEntityType""
            FROM ordered_stubs AS s
            JOIN tableaubackgroundjob j on j.""EnvironmentId"" = s.""EnvironmentId"" and j.""TableauJobLuid"" = s.""TableauJobLuid""
            WHERE s.""ExtractRefreshWorkbookId"" is not null OR s.""ExtractRefreshDataSourceId"" is not null
            ON CONFLICT(""JobId"")
                DO UPDATE
                SET
                    ""WorkbookId"" = COALESCE(EXCLUDED.""WorkbookId"", extractrefresh.""WorkbookId""),
                    ""DataSourceId"" = COALESCE(EXCLUDED.""DataSourceId"", extractrefresh.""DataSourceId""),
                    ""TableauSiteEntityId"" = COALESCE(EXCLUDED.""TableauSiteEntityId"", extractrefresh.""TableauSiteEntityId""),
                    ""TableauEntityId"" = COALESCE(EXCLUDED.""TableauEntityId"", extractrefresh.""TableauEntityId""),
                    ""TableauEntityName"" = COALESCE(EXCLUDED.""TableauEntityName"", extractrefresh.""TableauEntityName""),
                    ""TableauEntityType"" = COALESCE(EXCLUDED.""TableauEntityType"", extractrefresh.""TableauEntityType"")
                WHERE
                (
                    extractrefresh.""WorkbookId"",
                    extractrefresh.""DataSourceId"",
                    extractrefresh.""TableauSiteEntityId"",
                    extractrefresh.""TableauEntityId"",
                    extractrefresh.""TableauEntityName"",
                    extractrefresh.""TableauEntityType""
                )
                IS DISTINCT FROM
                (
            	    COALESCE(EXCLUDED.""WorkbookId"", extractrefresh.""WorkbookId""),
            	    COALESCE(EXCLUDED.""DataSourceId"", extractrefresh.""DataSourceId""),
                    COALESCE(EXCLUDED.""TableauSiteEntityId"", extractrefresh.""TableauSiteEntityId""),
                    COALESCE(EXCLUDED.""TableauEntityId"", extractrefresh.""TableauEntityId""),
                    COALESCE(EXCLUDED.""TableauEntityName"", extractrefresh.""TableauEntityName""),
                    COALESCE(EXCLUDED.""TableauEntityType"", extractrefresh.""TableauEntityType"")
                );

            -- Update information about the last known extract job in the content table.
            -- Use CTE to create a consistent order in which we obtain locks.
            WITH ordered_stubs AS
            (
            	SELECT *
            	FROM UNNEST(stubs)
            	ORDER BY ""EnvironmentId"", ""TableauJobLuid""
            ),
            extract_refresh_jobs AS
            (
                SELECT MAX(j.""CreatedAt"") as ""CreatedAt"", er.""WorkbookId"", er.""DataSourceId""
                FROM ordered_stubs s
                JOIN tableaubackgroundjob j ON j.""EnvironmentId"" = s.""EnvironmentId"" AND j.""TableauJobLuid"" = s.""TableauJobLuid""
                JOIN extractrefresh er ON er.""JobId"" = j.""Id""
                WHERE j.""CreatedAt"" IS NOT NULL and j.""Status"" = 2 /* Finished (Successfully!) */
                GROUP BY er.""WorkbookId"", er.""DataSourceId""
            )
                UPDATE tableauworkbook
                SET ""LastSuccessfulExtractRefreshJobCreatedAt"" = greatest(a.""CreatedAt"", ""LastSuccessfulExtractRefreshJobCreatedAt"")
                FROM (-- avoid deadlocks by enforcing row lock order consistent with rest of application
                      select a.""Id"", b.""CreatedAt""
                      from tableauworkbook a
                      join extract_refresh_jobs b on a.""Id"" = b.""WorkbookId""
                      order by a.""Id""
                      for update) a
                WHERE a.""Id"" = tableauworkbook.""Id"";

            -- Update information about the last known extract job in the content table.
            -- Use CTE to create a consistent order in which we obtain locks.
            WITH ordered_stubs AS
            (
            	SELECT *
            	FROM UNNEST(stubs)
            	ORDER BY ""EnvironmentId"", ""TableauJobLuid""
            ),
            extract_refresh_jobs AS
            (
                SELECT MAX(j.""CreatedAt"") as ""CreatedAt"", er.""WorkbookId"", er.""DataSourceId""
                FROM ordered_stubs s
                JOIN tableaubackgroundjob j ON j.""EnvironmentId"" = s.""EnvironmentId"" AND j.""TableauJobLuid"" = s.""TableauJobLuid""
                JOIN extractrefresh er ON er.""JobId"" = j.""Id""
                WHERE j.""CreatedAt"" IS NOT NULL and j.""Status"" = 2 /* Finished (Successfully!) */
                GROUP BY er.""WorkbookId"", er.""DataSourceId""
            )
                UPDATE tableaudatasource
                SET ""LastSuccessfulExtractRefreshJobCreatedAt"" = greatest(a.""CreatedAt"", ""LastSuccessfulExtractRefreshJobCreatedAt"")
                FROM (-- avoid deadlocks by enforcing row lock order consistent with rest of application
                      select a.""Id"", b.""CreatedAt""
                      from tableaudatasource a
                      join extract_refresh_jobs b on a.""Id"" = b.""DataSourceId""
                      order by a.""Id""
                      for update) a
                WHERE a.""Id"" = tableaudatasource.""Id"";
            
            -- Return upserted job records.
            SELECT
            	job.*
            FROM tableaubackgroundjob AS job,
            UNNEST(stubs) AS st
            WHERE job.""EnvironmentId"" = st.""EnvironmentId"" AND job.""TableauJobLuid"" = st.""TableauJobLuid"";

            $BODY$;");
#endregion
        }
    }
}
