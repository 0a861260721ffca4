using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20231201000000_DelegatedAuthAddAuthModeUserTable")]
    public partial class DelegatedAuthAddAuthModeUserTable
    {
        /// <summary>
        /// No schema change: no model of any migration, nor the newest model, has an authentication-mode column on
        /// the user table, and nothing undoes one.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
