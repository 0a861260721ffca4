/*
 * Backfills the extract health threshold table with one row per server environment that has none,
 * using the Version1 system default values and marking each row as not user specified.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext (typeof(PostgresMasterServiceDbContext))]
    [Migration("20221005201258_AddExtractHealthThresholdForExistingEnvironments")]
    public partial class AddExtractHealthThresholdForExistingEnvironments : Migration
    {
        protected override void Up (MigrationBuilder migrationBuilder)
        {
            // The Version1 default supplies the four multiplier and hour values, which are
            // interpolated into the SQL below as literals.
            var existingThreshold = ExtractHealthSystemDefaultThreshold.Version1;

            // The not-in subquery skips environments that already have a threshold row, so running
            // the insert again adds no duplicates.
            migrationBuilder.Sql(
                $@"
insert into public.""extracthealththreshold"" (
    ""EnvironmentId"",
    ""IsUserSpecified"",
    ""YellowMultiplier"",
    ""YellowHours"",
    ""RedMultiplier"",
    ""RedHours"")
select ""Id"", false, {existingThreshold.YellowMultiplier}, {existingThreshold.YellowHours}, {existingThreshold.RedMultiplier}, {existingThreshold.RedHours}
from public.""serverenvironment"" e
where ""Id"" not in (select ""EnvironmentId"" from ""extracthealththreshold"");");
        }

        protected override void Down (MigrationBuilder migrationBuilder)
        {

        }
    }
}
