using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Every deleted request, and every inserted or deleted query execution, is journalled: ReworkAggregationTables defines
    /// the functions (FixIncorrectTableNames, TableauDataQueryExecutionOnDeleteTriggerLogic and
    /// FixGatewayRequestJournalDecrement replace them later), but no migration attached them. The deletes are journalled
    /// before the row goes, so the request's executions and the execution's request are still there to read; an inserted
    /// execution after its before-insert trigger has computed its Duration.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20200409191006_ReworkAggregationTables_JournalTriggers")]
    public partial class ReworkAggregationTables_JournalTriggers : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"
CREATE TRIGGER trg_gatewayrequest_decrement_journal
    BEFORE DELETE ON public.gatewayrequest
    FOR EACH ROW EXECUTE FUNCTION public.gatewayrequest_journal_decrement();

CREATE TRIGGER trg_tableaudataqueryexecution_increment_journal
    AFTER INSERT ON public.tableaudataqueryexecution
    FOR EACH ROW EXECUTE FUNCTION public.queryexecution_journal_increment();

CREATE TRIGGER trg_tableaudataqueryexecution_decrement_journal
    BEFORE DELETE ON public.tableaudataqueryexecution
    FOR EACH ROW EXECUTE FUNCTION public.queryexecution_journal_decrement();");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"
DROP TRIGGER trg_tableaudataqueryexecution_decrement_journal ON tableaudataqueryexecution;
DROP TRIGGER trg_tableaudataqueryexecution_increment_journal ON tableaudataqueryexecution;
DROP TRIGGER trg_gatewayrequest_decrement_journal ON gatewayrequest;");
        }
    }
}
