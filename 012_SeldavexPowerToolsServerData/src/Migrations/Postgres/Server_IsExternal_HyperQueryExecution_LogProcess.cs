using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The server's IsExternal flag and the Hyper query execution's log process: in the target model from DropServerPlatform on (the difference between the models of TriggerPasswordHashUpgrade and DropServerPlatform), but no migration added them.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220224000000_Server_IsExternal_HyperQueryExecution_LogProcess")]
    public partial class Server_IsExternal_HyperQueryExecution_LogProcess : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "IsExternal",
                table: "server",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "LogProcess",
                table: "hyperqueryexecution",
                type: "text",
                nullable: false,
                defaultValue: "");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(name: "LogProcess", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "IsExternal", table: "server");
        }
    }
}
