using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20230227000000_DelegatedAuthAddAuthModeUserTable")]
    public partial class DelegatedAuthAddAuthModeUserTable
    {
        /// <summary>
        /// The user's authentication mode, which the model of Add_ServerEnvironment_TimeZoneId has and the model of
        /// AddClientRequestIdColumn lacks; existing users sign in locally (AuthenticationMode.Local = 0).
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "AuthenticationMode",
                table: "user",
                type: "integer",
                nullable: false,
                defaultValue: 0);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AuthenticationMode",
                table: "user");
        }
    }
}
