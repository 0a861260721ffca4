/*
 * Adds a required Identifier text column, up to 512 characters, to the serverenvironment table,
 * and drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class ServerEnvironment_Identifier : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The empty-string default fills existing rows, since a non-nullable column cannot be
            // added to a populated table without one.
            migrationBuilder.AddColumn<string>(
                name: "Identifier",
                table: "serverenvironment",
                maxLength: 512,
                nullable: false,
                defaultValue: "");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any stored identifiers are lost here; re-applying Up restores only empty strings.
            migrationBuilder.DropColumn(
                name: "Identifier",
                table: "serverenvironment");
        }
    }
}
