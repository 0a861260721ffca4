/*
 * Widens StartArguments in tableauprocesshistory to unbounded text, and Down restores the
 * 2048-character limit.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class TableauProcessHistory_StartArgument_To_Text : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column stays nullable, so rows without arguments keep their nulls.
            migrationBuilder.AlterColumn<string>(
                name: "StartArguments",
                table: "tableauprocesshistory",
                nullable: true,
                type: "text");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Values longer than 2048 characters, which Up allows, will not fit the narrowed
            // column.
            migrationBuilder.AlterColumn<string>(
                name: "StartArguments",
                table: "tableauprocesshistory",
                nullable: true,
                maxLength: 2048);
        }
    }
}
