/*
 * An Entity Framework Core migration for the Postgres context: Up adds a nullable TimeZoneId text
 * column to the Environment table, and Down removes it again.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <inheritdoc />
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20230228210721_Add_ServerEnvironment_TimeZoneId")]
    public partial class Add_ServerEnvironment_TimeZoneId : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable and has no default, so rows that already exist get null for
            // TimeZoneId.
            migrationBuilder.AddColumn<string>(
                name: "TimeZoneId",
                table: "Environment",
                type: "text",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes every stored TimeZoneId value, and running Up again does
            // not bring them back.
            migrationBuilder.DropColumn(
                name: "TimeZoneId",
                table: "Environment");
        }
    }
}
