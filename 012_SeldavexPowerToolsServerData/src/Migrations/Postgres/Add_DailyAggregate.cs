/*
 * Creates the dailyaggregate table in PostgreSQL, whose rows tie a project and a UTC date to
 * summed extract, query and view durations plus extract disk space, and removes it on rollback.
 * The Migration id orders it among the other migrations, and the partial class's designer half
 * supplies the model snapshot. Up builds the table, its key to tableauproject and two indexes;
 * Down drops it.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170203135705_Add_DailyAggregate")]
    public partial class Add_DailyAggregate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column is non-null; Id is a serial column, so PostgreSQL assigns it on insert.
            migrationBuilder.CreateTable(
                name: "dailyaggregate",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", Npgsql.EntityFrameworkCore.PostgreSQL.Metadata.NpgsqlValueGenerationStrategy.SerialColumn),
                    DateUtc = table.Column<DateTime>(nullable: false),
                    TableauProjectId = table.Column<long>(nullable: false),
                    TotalExtractDiskSpaceKB = table.Column<long>(nullable: false),
                    TotalExtractQueryDurationMilliseconds = table.Column<long>(nullable: false),
                    TotalExtractRefreshTaskDurationMilliseconds = table.Column<long>(nullable: false),
                    TotalQueryDurationMilliseconds = table.Column<long>(nullable: false),
                    TotalViewRequestDurationMilliseconds = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_dailyaggregate", x => x.Id);
                    // Deleting a tableauproject row also deletes its aggregate rows.
                    table.ForeignKey(
                        name: "FK_dailyaggregate_tableauproject_TableauProjectId",
                        column: x => x.TableauProjectId,
                        principalTable: "tableauproject",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_dailyaggregate_TableauProjectId",
                table: "dailyaggregate",
                column: "TableauProjectId");

            // The index leads with TableauProjectId then DateUtc, and it is not unique, so
            // duplicate project and date rows are still accepted.
            migrationBuilder.CreateIndex(
                name: "IX_dailyaggregate_TableauProjectId_DateUtc",
                table: "dailyaggregate",
                columns: new[] { "TableauProjectId", "DateUtc" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its keys and both indexes, so no DropIndex calls are
            // needed.
            migrationBuilder.DropTable(
                name: "dailyaggregate");
        }
    }
}
