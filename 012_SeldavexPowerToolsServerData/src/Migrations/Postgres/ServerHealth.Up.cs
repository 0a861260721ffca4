using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210825000000_ServerHealth")]
    public partial class ServerHealth
    {
        /// <summary>
        /// What Down undoes: the initial-load category columns, the baseline, history, journal and health aggregation
        /// tables (the difference between the models of AddUniqueConstraintsToEnvServerFields and
        /// ServerHealthFixSessionNullException), the journal and history triggers and the aggregation procedure.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<byte>(
                name: "WorstInitialLoadCategory",
                table: "vizqlsessionsummary",
                type: "smallint",
                nullable: false,
                defaultValue: (byte)0);

            migrationBuilder.AlterColumn<TimeSpan>(
                name: "RequestDuration",
                table: "gatewayrequestsessionleveljournal",
                type: "interval",
                nullable: true,
                oldClrType: typeof(TimeSpan),
                oldType: "interval");

            migrationBuilder.AddColumn<byte>(
                name: "WorstInitialLoadCategory",
                table: "gatewayrequestsessionleveljournal",
                type: "smallint",
                nullable: false,
                defaultValue: (byte)0);

            migrationBuilder.AddColumn<long>(
                name: "InitialLoadRequestBaselineId",
                table: "gatewayrequest",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<byte>(
                name: "InitialLoadRequestCategory",
                table: "gatewayrequest",
                type: "smallint",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "InitialLoadRequestCategoryReason",
                table: "gatewayrequest",
                type: "text",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "gatewayrequestinitialloadrequestcategoryjournal",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    Category = table.Column<byte>(type: "smallint", nullable: false),
                    GatewayRequestId = table.Column<long>(type: "bigint", nullable: true),
                    GatewayRequestStartTimeUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    InsertedAtUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    ViewId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gatewayrequestinitialloadrequestcategoryjournal", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "gatewayrequestinitialloadrequesthistory",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    Duration = table.Column<TimeSpan>(type: "interval", nullable: false),
                    GatewayRequestId = table.Column<long>(type: "bigint", nullable: true),
                    GatewayRequestStartTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    InsertedAtUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    ViewId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gatewayrequestinitialloadrequesthistory", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "initialloadrequestbaseline",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    TableauViewId = table.Column<long>(type: "bigint", nullable: false),
                    DisabledAtUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    DisabledReason = table.Column<byte>(type: "smallint", nullable: false),
                    Enabled = table.Column<bool>(type: "boolean", nullable: false),
                    InsertedAtUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Median = table.Column<TimeSpan>(type: "interval", nullable: false),
                    RedThreshold = table.Column<TimeSpan>(type: "interval", nullable: false),
                    YellowThreshold = table.Column<TimeSpan>(type: "interval", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_initialloadrequestbaseline", x => x.Id);
                    table.ForeignKey(
                        name: "FK_initialloadrequestbaseline_tableauview_TableauViewId",
                        column: x => x.TableauViewId,
                        principalTable: "tableauview",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "serverhealthaggregation",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    StartTimeUTC = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    TotalBlackInitialLoadRequests = table.Column<long>(type: "bigint", nullable: false),
                    TotalGreenInitialLoadRequests = table.Column<long>(type: "bigint", nullable: false),
                    TotalInitialLoadRequests = table.Column<long>(type: "bigint", nullable: false),
                    TotalRedInitialLoadRequests = table.Column<long>(type: "bigint", nullable: false),
                    TotalYellowInitialLoadRequests = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_serverhealthaggregation", x => x.Id);
                    table.ForeignKey(
                        name: "FK_serverhealthaggregation_serverenvironment_ServerEnvironment~",
                        column: x => x.ServerEnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_InitialLoadRequestBaselineId",
                table: "gatewayrequest",
                column: "InitialLoadRequestBaselineId");

            migrationBuilder.CreateIndex(
                name: "IX_initialloadrequestbaseline_TableauViewId",
                table: "initialloadrequestbaseline",
                column: "TableauViewId");

            migrationBuilder.CreateIndex(
                name: "IX_serverhealthaggregation_ServerEnvironmentId",
                table: "serverhealthaggregation",
                column: "ServerEnvironmentId");

            migrationBuilder.AddForeignKey(
                name: "FK_gatewayrequest_initialloadrequestbaseline_InitialLoadReques~",
                table: "gatewayrequest",
                column: "InitialLoadRequestBaselineId",
                principalTable: "initialloadrequestbaseline",
                principalColumn: "Id");

            // Every initial view load that gets a category is journaled for the server health aggregation.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.gatewayrequest_gatewayrequest_initialloadrequestcategoryjournal()
    RETURNS trigger
    LANGUAGE plpgsql
AS
$$
BEGIN
    INSERT INTO gatewayrequestinitialloadrequestcategoryjournal (""Category"", ""GatewayRequestId"", ""GatewayRequestStartTimeUtc"", ""InsertedAtUtc"", ""ViewId"")
    VALUES (NEW.""InitialLoadRequestCategory"", NEW.""Id"", NEW.""StartTimestampUtc"", now() at time zone 'utc', NEW.""TableauViewId"");
    RETURN NEW;
END;
$$;

CREATE TRIGGER trg_gatewayrequest_initialloadrequest_categoryjournal
    AFTER INSERT OR UPDATE OF ""InitialLoadRequestCategory"" ON public.gatewayrequest
    FOR EACH ROW
    WHEN (NEW.""InitialLoadRequestCategory"" IS NOT NULL AND NEW.""StartTimestampUtc"" IS NOT NULL)
EXECUTE PROCEDURE public.gatewayrequest_gatewayrequest_initialloadrequestcategoryjournal();
", suppressTransaction: false);

            // The category of a request in a session is journalled for its session summary's worst category (Down drops this
            // trigger; ServerHealthFixSessionNullException replaces the function and its Down restores this body).
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.gatewayrequest_initialloadrequestcategory_sessionsummary()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS
$BODY$
BEGIN

    INSERT INTO gatewayrequestsessionleveljournal(""VizQLSessionId"", ""WorstInitialLoadCategory"", ""GatewayRequestId"", ""Action"")
    VALUES (new.""VizQLSessionId"",
            new.""InitialLoadRequestCategory"",
            new.""Id"",
            1);

    RETURN new;
END
$BODY$;

CREATE TRIGGER trg_gatewayrequest_initialloadrequestcategory_sessionsummary
    AFTER INSERT OR UPDATE OF ""InitialLoadRequestCategory"" ON public.gatewayrequest
    FOR EACH ROW
    WHEN (NEW.""InitialLoadRequestCategory"" IS NOT NULL AND NEW.""VizQLSessionId"" IS NOT NULL)
EXECUTE PROCEDURE public.gatewayrequest_initialloadrequestcategory_sessionsummary();
", suppressTransaction: false);

            // Every initial view load of a view keeps its duration in the history the baselines are computed from.
            migrationBuilder.Sql(@"
ALTER TABLE public.gatewayrequestinitialloadrequesthistory
    ALTER COLUMN ""InsertedAtUtc"" SET DEFAULT (now() at time zone 'utc');

CREATE OR REPLACE FUNCTION public.gatewayrequest_initialloadrequest_history()
    RETURNS trigger
    LANGUAGE plpgsql
AS
$$
BEGIN
    INSERT INTO gatewayrequestinitialloadrequesthistory (""Duration"", ""GatewayRequestId"", ""GatewayRequestStartTimestampUtc"", ""ViewId"")
    VALUES (NEW.""Duration"" * interval '1 millisecond', NEW.""Id"", NEW.""StartTimestampUtc"", NEW.""TableauViewId"");
    RETURN NEW;
END;
$$;

CREATE TRIGGER trg_gatewayrequest_initialloadrequest_history
    AFTER INSERT ON public.gatewayrequest
    FOR EACH ROW
    WHEN (NEW.""ViewRequestType"" = 2 AND NEW.""TableauViewId"" IS NOT NULL AND NEW.""StartTimestampUtc"" IS NOT NULL AND NEW.""Duration"" >= 0)
EXECUTE PROCEDURE public.gatewayrequest_initialloadrequest_history();
", suppressTransaction: false);

            // Folds the journaled categories into per-minute totals per environment and deletes the journal rows it
            // folded; latency returns, for each run, how long the oldest folded row waited.
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE public.aggregate_serverhealthaggregation(INOUT latency interval[])
    LANGUAGE plpgsql
AS
$$
BEGIN
    DROP TABLE IF EXISTS healthjournaltoagg;
    CREATE TEMP TABLE healthjournaltoagg AS
        SELECT j.""Id"", j.""Category"", j.""InsertedAtUtc"", r.""EnvironmentId"",
               date_trunc('minute', j.""GatewayRequestStartTimeUtc"") AS minute
        FROM gatewayrequestinitialloadrequestcategoryjournal j
                 JOIN gatewayrequest r ON r.""Id"" = j.""GatewayRequestId""
        FOR UPDATE OF j SKIP LOCKED;

    DROP TABLE IF EXISTS healthtotals;
    CREATE TEMP TABLE healthtotals AS
        SELECT ""EnvironmentId"", minute,
               COUNT(*)                                       AS total,
               COUNT(*) FILTER (WHERE ""Category"" = 1) AS green,
               COUNT(*) FILTER (WHERE ""Category"" = 2) AS yellow,
               COUNT(*) FILTER (WHERE ""Category"" = 3) AS red,
               COUNT(*) FILTER (WHERE ""Category"" = 4) AS black
        FROM healthjournaltoagg
        GROUP BY ""EnvironmentId"", minute;

    UPDATE serverhealthaggregation a
    SET ""TotalInitialLoadRequests""       = a.""TotalInitialLoadRequests"" + t.total,
        ""TotalGreenInitialLoadRequests""  = a.""TotalGreenInitialLoadRequests"" + t.green,
        ""TotalYellowInitialLoadRequests"" = a.""TotalYellowInitialLoadRequests"" + t.yellow,
        ""TotalRedInitialLoadRequests""    = a.""TotalRedInitialLoadRequests"" + t.red,
        ""TotalBlackInitialLoadRequests""  = a.""TotalBlackInitialLoadRequests"" + t.black
    FROM healthtotals t
    WHERE a.""ServerEnvironmentId"" = t.""EnvironmentId"" AND a.""StartTimeUTC"" = t.minute;

    INSERT INTO serverhealthaggregation (""ServerEnvironmentId"", ""StartTimeUTC"", ""TotalInitialLoadRequests"", ""TotalGreenInitialLoadRequests"",
                                         ""TotalYellowInitialLoadRequests"", ""TotalRedInitialLoadRequests"", ""TotalBlackInitialLoadRequests"")
    SELECT t.""EnvironmentId"", t.minute, t.total, t.green, t.yellow, t.red, t.black
    FROM healthtotals t
    WHERE NOT EXISTS (SELECT 1 FROM serverhealthaggregation a
                      WHERE a.""ServerEnvironmentId"" = t.""EnvironmentId"" AND a.""StartTimeUTC"" = t.minute);

    DELETE FROM gatewayrequestinitialloadrequestcategoryjournal j USING healthjournaltoagg s WHERE j.""Id"" = s.""Id"";

    latency := ARRAY[(SELECT COALESCE((now() at time zone 'utc') - MIN(""InsertedAtUtc""), interval '0') FROM healthjournaltoagg)];

    DROP TABLE healthtotals;
    DROP TABLE healthjournaltoagg;
END;
$$;
", suppressTransaction: false);

        }
    }
}
