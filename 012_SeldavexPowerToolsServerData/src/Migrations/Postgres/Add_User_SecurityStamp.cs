/*
 * Up adds the nullable SecurityStamp column, up to 64 characters, to the user table, and Down
 * drops it again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class Add_User_SecurityStamp : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows need no default value.
            migrationBuilder.AddColumn<string>(
                name: "SecurityStamp",
                table: "user",
                maxLength: 64,
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "SecurityStamp",
                table: "user");
        }
    }
}
