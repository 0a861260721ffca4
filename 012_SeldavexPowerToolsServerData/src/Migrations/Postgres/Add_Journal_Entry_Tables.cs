using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the request and query-execution journal tables and the data migration history: they are in the target model from AddRequestAggregationsToViews on, which renames the request journal's WorkbookId to ViewId, but no migration created them (the difference between the models of Fix_VizQLSessionBatchUpsert_ParentVizQLSessionId and AddRequestAggregationsToViews, before that rename; the query-execution journal also carries the query id, returned rows and execution-id index that ReworkAggregationTables reads and drops).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20191231005856_Add_Journal_Entry_Tables")]
    public partial class Add_Journal_Entry_Tables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "datamigrationhistory",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Elapsed = table.Column<TimeSpan>(type: "interval", nullable: false),
                    IsFinalized = table.Column<bool>(type: "boolean", nullable: false),
                    IsInitialized = table.Column<bool>(type: "boolean", nullable: false),
                    MigrationId = table.Column<string>(type: "text", nullable: false),
                    State = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_datamigrationhistory", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "gatewayrequestjournalentry",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Action = table.Column<int>(type: "integer", nullable: false),
                    Duration = table.Column<TimeSpan>(type: "interval", nullable: false),
                    GatewayRequestId = table.Column<long>(type: "bigint", nullable: true),
                    InsertedAtUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gatewayrequestjournalentry", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "tableaudataqueryexecutionjournalentry",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Action = table.Column<int>(type: "integer", nullable: false),
                    Duration = table.Column<TimeSpan>(type: "interval", nullable: false),
                    ExecutionId = table.Column<long>(type: "bigint", nullable: true),
                    InsertedAtUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    QueryId = table.Column<long>(type: "bigint", nullable: true),
                    ReturnedRows = table.Column<long>(type: "bigint", nullable: false, defaultValue: 0L),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableaudataqueryexecutionjournalentry", x => x.Id);
                });

            // ReworkAggregationTables copies QueryId and ReturnedRows out of this table and drops this index.
            migrationBuilder.Sql("create index ix_tableaudataqueryexecutionjournalentry_executionid on tableaudataqueryexecutionjournalentry (\"ExecutionId\");");

            // Every inserted request is journalled. HyperQueryExecutionAndStubbing drops and recreates this trigger by name and
            // ReworkAggregationTables replaces the function; the body is the oldest one ReworkAggregationTables' Down restores
            // (PL/pgSQL resolves "ViewId", which AddRequestAggregationsToViews renames WorkbookId to next, when the trigger runs).
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.gatewayrequest_journal_increment()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into gatewayrequestjournalentry(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"", ""InsertedAtUtc"")  values
(
    new.""TableauViewId"",
    new.""Id"",
    1,
    new.""Duration"" * '1 millisecond'::interval,
    current_timestamp at time zone 'utc'
);

return new;

END
$BODY$;

CREATE TRIGGER trg_gatewayrequest_increment_journal
    AFTER INSERT
    ON public.gatewayrequest
    FOR EACH ROW
    EXECUTE FUNCTION public.gatewayrequest_journal_increment();");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("DROP TRIGGER trg_gatewayrequest_increment_journal ON gatewayrequest; DROP FUNCTION gatewayrequest_journal_increment();");
        }
    }
}
