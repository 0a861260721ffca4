/*
 * Switches the database default of the integer MinuteInterval column between 0 and 60: Up applies
 * 60 and Down restores 0, and the column stays non-nullable both ways.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class ChangeMinuteIntervalToMatchTableauServerRepository : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the default changes, so existing rows keep their stored values; the new 60
            // applies only to inserts that omit the column.
            migrationBuilder.AlterColumn<int>(
                name: "MinuteInterval", 
                table: "tableauschedulehistory", 
                nullable: false,
                defaultValue: 60,
                oldClrType: typeof(int),
                oldDefaultValue: 0
            );
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Mirrors Up with old and new defaults swapped, so rolling back leaves the column as
            // before.
            migrationBuilder.AlterColumn<int>(
                name: "MinuteInterval",
                table: "tableauschedulehistory",
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(int),
                oldDefaultValue: 60
            );
        }
    }
}
