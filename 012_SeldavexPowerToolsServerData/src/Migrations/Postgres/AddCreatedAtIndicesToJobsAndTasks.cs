/*
 * Adds non-unique indexes on the CreatedAt column of the tableautask and tableaubackgroundjob
 * tables, and removes them on rollback. EF Core runs Up when migrating forward and Down when
 * reverting, with the attributes binding this step to the Postgres context and fixing its place in
 * migration order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable
#pragma warning disable SA1300
namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220707205537_AddCreatedAtIndicesToJobsAndTasks")]
    public partial class AddCreatedAtIndicesToJobsAndTasks : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Non-unique, so any number of rows may share one CreatedAt value.
            migrationBuilder.CreateIndex(
                name: "IX_tableautask_CreatedAt",
                table: "tableautask",
                column: "CreatedAt",
                unique: false);

            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_CreatedAt",
                table: "tableaubackgroundjob",
                column: "CreatedAt",
                unique: false);
        }

        /// <summary>
        /// Drops the two indexes by the same names Up gave them; tables and rows are left intact.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_tableautask_CreatedAt",
                table: "tableautask");

            migrationBuilder.DropIndex(
                name: "IX_tableaubackgroundjob_CreatedAt",
                table: "tableaubackgroundjob");
        }
    }
}
