/*
 * Migration that widens the nullable ViewName column of temprequestview from 100 to 256
 * characters, and narrows it back on rollback.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class WidenTempRequestViewColumn : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the length limit grows and the column stays nullable, so existing rows keep
            // their values.
            migrationBuilder.AlterColumn<string>(
                name: "ViewName",
                table: "temprequestview",
                maxLength: 256,
                nullable: true,
                oldClrType: typeof(string),
                oldMaxLength: 100,
                oldNullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // In PostgreSQL this fails if any stored ViewName is longer than 100 characters.
            migrationBuilder.AlterColumn<string>(
                name: "ViewName",
                table: "temprequestview",
                maxLength: 100,
                nullable: true,
                oldClrType: typeof(string),
                oldMaxLength: 256,
                oldNullable: true);
        }
    }
}
