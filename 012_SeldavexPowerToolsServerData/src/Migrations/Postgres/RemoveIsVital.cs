/*
 * Drops the IsVital column from the tableauprocess table when applied, and restores it as a
 * non-null boolean when rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class RemoveIsVital : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "IsVital",
                table: "tableauprocess");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rows already in the table get false here, because a non-null column needs a value
            // for every existing row.
            migrationBuilder.AddColumn<bool>(
                name: "IsVital",
                table: "tableauprocess",
                nullable: false,
                defaultValue: false);
        }
    }
}
