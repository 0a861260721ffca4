/*
 * Makes hyperqueryexecution.VizQLSessionId nullable, matching the long? property in the model
 * snapshot, and Down makes it required again. Both directions follow the same order: drop the
 * foreign key, alter the column, then add the foreign key back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class HyperQueryExecution_VizqlSessionNullable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first so that the column is never altered while a key
            // still refers to it.
            migrationBuilder.DropForeignKey(
                name: "FK_hyperqueryexecution_vizqlsession_VizQLSessionId",
                table: "hyperqueryexecution");

            migrationBuilder.AlterColumn<long>(
                name: "VizQLSessionId",
                table: "hyperqueryexecution",
                type: "bigint",
                nullable: true,
                oldClrType: typeof(long),
                oldType: "bigint");

            // The key is added back with the same name and cascade delete. Rows whose value is
            // null point to no session and are not checked against vizqlsession.
            migrationBuilder.AddForeignKey(
                name: "FK_hyperqueryexecution_vizqlsession_VizQLSessionId",
                table: "hyperqueryexecution",
                column: "VizQLSessionId",
                principalTable: "vizqlsession",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_hyperqueryexecution_vizqlsession_VizQLSessionId",
                table: "hyperqueryexecution");

            // The non-nullable form declares 0 as the column default.
            migrationBuilder.AlterColumn<long>(
                name: "VizQLSessionId",
                table: "hyperqueryexecution",
                type: "bigint",
                nullable: false,
                defaultValue: 0L,
                oldClrType: typeof(long),
                oldType: "bigint",
                oldNullable: true);

            migrationBuilder.AddForeignKey(
                name: "FK_hyperqueryexecution_vizqlsession_VizQLSessionId",
                table: "hyperqueryexecution",
                column: "VizQLSessionId",
                principalTable: "vizqlsession",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
