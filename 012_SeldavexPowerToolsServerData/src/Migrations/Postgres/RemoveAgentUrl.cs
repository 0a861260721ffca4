/*
 * Removes the Url column from the agent table on upgrade, and adds it back on rollback as a
 * required column of up to 4000 characters.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class RemoveAgentUrl : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Url",
                table: "agent");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The restored column is non-nullable, so existing rows get an empty string; the
            // values dropped by Up are not brought back.
            migrationBuilder.AddColumn<string>(
                name: "Url",
                table: "agent",
                type: "character varying(4000)",
                maxLength: 4000,
                nullable: false,
                defaultValue: "");
        }
    }
}
