/*
 * Redefines the PostgreSQL trigger function queryexecution_journal_decrement, which copies the old
 * row's duration, result count and ids into the query-level and view-level journal tables with
 * Action 2. Up and Down install the same body except for a filter on the joined gateway request's
 * TableauViewId. CREATE OR REPLACE swaps the body in place, so triggers bound to the function keep
 * working.
 */
using System;

using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
  public partial class TableauDataQueryExecutionOnDeleteTriggerLogic : Migration
  {
    protected override void Up(MigrationBuilder migrationBuilder)
    {
      // With the view filter gone, executions whose request has no view are journaled too, and the
      // view-level row gets a null ViewId. Duration is in milliseconds, so 1500 becomes an
      // interval of 1.5 seconds. A null GatewayRequestId matches no request, so nothing is
      // inserted.
      migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.queryexecution_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into
   tableaudataqueryexecutionqueryleveljournal( ""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"", ""QueryId"", ""StartTimestampUtc"")
select 2, old.""Duration"" * '1 millisecond'::interval, old.""Id"", old.""ResultCount"", old.""QueryId"", old.""StartTimestampUtc""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id"";

insert into
   tableaudataqueryexecutionviewleveljournal( ""ViewId"", ""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"")
select r.""TableauViewId"", 2, old.""Duration"" * '1 millisecond'::interval, old.""Id"", old.""ResultCount""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id"";

return old;

END
$BODY$;");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
      // Restores the TableauViewId is not null condition on both inserts, so executions whose
      // request has no view write no journal rows.
      migrationBuilder.Sql(@"
CREATE OR REPLACE FUNCTION public.queryexecution_journal_decrement()
    RETURNS trigger
    LANGUAGE 'plpgsql'
    COST 1
    VOLATILE NOT LEAKPROOF
AS $BODY$

BEGIN

insert into
   tableaudataqueryexecutionqueryleveljournal( ""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"", ""QueryId"", ""StartTimestampUtc"")
select 2, old.""Duration"" * '1 millisecond'::interval, old.""Id"", old.""ResultCount"", old.""QueryId"", old.""StartTimestampUtc""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id""
and r.""TableauViewId"" is not null;

insert into
   tableaudataqueryexecutionviewleveljournal( ""ViewId"", ""Action"", ""Duration"", ""ExecutionId"", ""ResultCount"")
select r.""TableauViewId"", 2, old.""Duration"" * '1 millisecond'::interval, old.""Id"", old.""ResultCount""
from gatewayrequest r
where old.""GatewayRequestId"" = r.""Id""
and r.""TableauViewId"" is not null;

return old;

END
$BODY$;");
    }
  }
}
