/*
 * Adds a nullable timestamp column, HistoryConfirmedAt, to the tableaubackgroundjob table with an
 * index on it, and reverses both steps on rollback. Entity Framework Core runs Up when migrating
 * forward and Down when reverting.
 */
namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using System;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Seldavex.PowerTools.Server.Data.Postgres;

    ///<inheritdoc/>
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220614222655_AddJobHistoryConfirmedAt")]
    public partial class AddJobHistoryConfirmedAt : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        ///<inheritdoc/>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows take null and need no default value.
            migrationBuilder.AddColumn<DateTime>(
                name: "HistoryConfirmedAt",
                table: "tableaubackgroundjob",
                type: "timestamp with time zone",
                nullable: true);

            // The index can only be created after the column it covers exists.
            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_HistoryConfirmedAt",
                table: "tableaubackgroundjob",
                column: "HistoryConfirmedAt");
        }

        ///<inheritdoc/>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index is dropped before its column, in the reverse order of Up.
            migrationBuilder.DropIndex(
                name: "IX_tableaubackgroundjob_HistoryConfirmedAt",
                table: "tableaubackgroundjob");

            // Dropping the column discards any timestamps already stored in it.
            migrationBuilder.DropColumn(
                name: "HistoryConfirmedAt",
                table: "tableaubackgroundjob");
        }
    }
}
