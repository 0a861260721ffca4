/*
 * Undoes this migration on PostgreSQL by dropping two tables, two triggers, a function and two
 * procedures with raw SQL.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class ExtractHealthMonitoringMilestoneFour : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("extractrefreshsummary");
            migrationBuilder.DropTable("tableaubackgroundjobextractrefreshleveljournal");

            // Each trigger is dropped through its host table, so extractrefresh and
            // tableaubackgroundjob must still exist when this runs.
            migrationBuilder.Sql(@"DROP TRIGGER ""trg_extractrefresh_extractjournalaftertrigger"" ON public.extractrefresh;");
            migrationBuilder.Sql(@"DROP TRIGGER ""trg_tableaubackgroundjob_extractjournalaftertrigger"" ON public.tableaubackgroundjob;");

            // Without an argument list, PostgreSQL finds the routine by name alone, and the drop
            // fails if that name is overloaded.
            migrationBuilder.Sql(@"DROP FUNCTION public.tableaubackgroundjobextractrefreshleveljournal_updatejournal;");
            migrationBuilder.Sql(@"DROP PROCEDURE public.rebuild_extractrefreshsummary();");
            migrationBuilder.Sql(@"DROP PROCEDURE public.aggregate_extractrefreshsummary;");
        }
    }
}
