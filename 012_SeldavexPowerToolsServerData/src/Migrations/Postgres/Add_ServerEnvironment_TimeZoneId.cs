/*
 * Entity Framework Core migration for the Postgres master service context that adds a nullable
 * text TimeZoneId column to the serverenvironment table and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20230228210721_Add_ServerEnvironment_TimeZoneId")]
    public partial class Add_ServerEnvironment_TimeZoneId : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get null and stay valid without a default value.
            migrationBuilder.AddColumn<string>(
                name: "TimeZoneId",
                table: "serverenvironment",
                type: "text",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses any stored TimeZoneId values, and reapplying Up brings
            // them back as null.
            migrationBuilder.DropColumn(
                name: "TimeZoneId",
                table: "serverenvironment");
        }
    }
}
