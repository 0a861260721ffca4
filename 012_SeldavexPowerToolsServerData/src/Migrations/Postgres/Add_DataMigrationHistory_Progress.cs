using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds a data migration's progress (estimated percent complete, estimated time remaining, last update) and the user's data-migration-completed notice: they are in the target model from AddDataMigrationHistoryIsCompletedColumn on and AllTimestampsToUtcTz converts LastUpdatedAtUtc, but no migration added them (the difference between the models of UpsertVizqlSessionDataQueryDeadlocks and ResetCalculateQueryDurationMigration).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20200205011727_Add_DataMigrationHistory_Progress")]
    public partial class Add_DataMigrationHistory_Progress : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<decimal>(
                name: "EstimatedPercentComplete",
                table: "datamigrationhistory",
                type: "numeric",
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "EstimatedTimeRemaining",
                table: "datamigrationhistory",
                type: "interval",
                nullable: false,
                defaultValue: TimeSpan.Zero);

            migrationBuilder.AddColumn<DateTime>(
                name: "LastUpdatedAtUtc",
                table: "datamigrationhistory",
                type: "timestamp without time zone",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<bool>(
                name: "ShowDataMigrationCompletedNotification",
                table: "user",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(name: "ShowDataMigrationCompletedNotification", table: "user");
            migrationBuilder.DropColumn(name: "LastUpdatedAtUtc", table: "datamigrationhistory");
            migrationBuilder.DropColumn(name: "EstimatedTimeRemaining", table: "datamigrationhistory");
            migrationBuilder.DropColumn(name: "EstimatedPercentComplete", table: "datamigrationhistory");
        }
    }
}
