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

            // Every deleted request, and every inserted or deleted query execution, is journalled too: ReworkAggregationTables,
            // FixIncorrectTableNames, TableauDataQueryExecutionOnDeleteTriggerLogic and FixGatewayRequestJournalDecrement only
            // replace these functions. The bodies are the oldest ones ReworkAggregationTables' Down restores; the deletes are
            // journalled before the row goes, so the request's executions and the execution's request are still there to read.
            migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.gatewayrequest_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

INSERT INTO gatewayrequestjournalentry(""ViewId"", ""GatewayRequestId"", ""Action"", ""Duration"", ""InsertedAtUtc"")
values(
	    old.""TableauViewId"",
        old.""Id"",
        2,
        old.""Duration"" * '1 millisecond'::interval,
        current_timestamp at time zone 'utc'
    );

insert into
   tableaudataqueryexecutionjournalentry( ""ViewId"", ""Action"", ""Duration"", ""InsertedAtUtc"", ""ExecutionId"")
select old.""TableauViewId"", 2, ex.""Duration"" * '1 millisecond'::interval, current_timestamp at time zone 'utc', ex.""Id""
from tableaudataqueryexecution ex
where ex.""GatewayRequestId"" = old.""Id"";

return old;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.queryexecution_journal_increment()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

DECLARE reqviewid bigint := null;
BEGIN

reqviewid := (
   select
      r.""TableauViewId"" as vid
   from gatewayrequest r
   where new.""GatewayRequestId"" = r.""Id""
);

insert into
   tableaudataqueryexecutionjournalentry( ""ViewId"", ""Action"", ""Duration"", ""InsertedAtUtc"", ""ExecutionId"", ""ReturnedRows"", ""QueryId"")
values
   (
      reqviewid, 1,
      (
         select new.""Duration"" * '1 millisecond'::interval
      ),
      (
         select current_timestamp at time zone 'utc'
      ),
      new.""Id"",
      new.""ResultCount"",
      new.""QueryId""
  );

return new;

END
$BODY$;

CREATE OR REPLACE FUNCTION public.queryexecution_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into
   tableaudataqueryexecutionjournalentry( ""ViewId"", ""Action"", ""Duration"", ""InsertedAtUtc"", ""ExecutionId"", ""ReturnedRows"", ""QueryId"")
select r.""TableauViewId"", 2, old.""Duration"" * '1 millisecond'::interval, current_timestamp at time zone 'utc', old.""Id"", old.""ResultCount"", old.""QueryId""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id""
and r.""TableauViewId"" is not null;

return old;

END
$BODY$;

CREATE TRIGGER trg_gatewayrequest_decrement_journal
    BEFORE DELETE
    ON public.gatewayrequest
    FOR EACH ROW
    EXECUTE FUNCTION public.gatewayrequest_journal_decrement();

CREATE TRIGGER trg_tableaudataqueryexecution_increment_journal
    AFTER INSERT
    ON public.tableaudataqueryexecution
    FOR EACH ROW
    EXECUTE FUNCTION public.queryexecution_journal_increment();

CREATE TRIGGER trg_tableaudataqueryexecution_decrement_journal
    BEFORE DELETE
    ON public.tableaudataqueryexecution
    FOR EACH ROW
    EXECUTE FUNCTION public.queryexecution_journal_decrement();");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("DROP TRIGGER trg_tableaudataqueryexecution_decrement_journal ON tableaudataqueryexecution; DROP FUNCTION queryexecution_journal_decrement();");
            migrationBuilder.Sql("DROP TRIGGER trg_tableaudataqueryexecution_increment_journal ON tableaudataqueryexecution; DROP FUNCTION queryexecution_journal_increment();");
            migrationBuilder.Sql("DROP TRIGGER trg_gatewayrequest_decrement_journal ON gatewayrequest; DROP FUNCTION gatewayrequest_journal_decrement();");
            migrationBuilder.Sql("DROP TRIGGER trg_gatewayrequest_increment_journal ON gatewayrequest; DROP FUNCTION gatewayrequest_journal_increment();");
        }
    }
}
