using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The initial-load baseline's value column: Median in the model of ServerHealthFixSessionNullException, Baseline in the model of DeleteQueryConnectionTypeDataMigration and every later one, but no migration renamed it.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220103182442_InitialLoadRequestBaseline_Baseline")]
    public partial class InitialLoadRequestBaseline_Baseline : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(name: "Median", table: "initialloadrequestbaseline", newName: "Baseline");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(name: "Baseline", table: "initialloadrequestbaseline", newName: "Median");
        }
    }
}
