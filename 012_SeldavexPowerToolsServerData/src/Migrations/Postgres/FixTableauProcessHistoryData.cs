/*
 * Migrates the Postgres schema so each tableau process row must belong to a server, and each
 * process history row must point to a process. Up deletes processes that have no server and
 * rebuilds the server foreign key as non-null with cascade delete. It then empties the history
 * table, changes ProcessId from long to int, and indexes it and links it to tableauprocess. Last,
 * it adds ParentPID. Down undoes these steps and truncates history as well, so history rows are
 * lost in both directions.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class FixTableauProcessHistoryData : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows with a null ServerId would make the NOT NULL change fail, so they are deleted
            // first.
            migrationBuilder.Sql("DELETE FROM \"tableauprocess\" WHERE \"ServerId\" IS NULL;");

            // The key is dropped around the column change and re-added with cascade, so deleting a
            // server now deletes its processes.
            migrationBuilder.DropForeignKey(
                name: "FK_tableauprocess_server_ServerId",
                table: "tableauprocess");

            migrationBuilder.AlterColumn<int>(
                name: "ServerId",
                table: "tableauprocess",
                nullable: false,
                oldClrType: typeof(int),
                oldNullable: true);

            migrationBuilder.AddForeignKey(
                name: "FK_tableauprocess_server_ServerId",
                table: "tableauprocess",
                column: "ServerId",
                principalTable: "server",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Emptying history before the new foreign key is added means no existing ProcessId
            // value can break the constraint. It also lets ParentPID be added as non-null without
            // a default.
            migrationBuilder.Sql("TRUNCATE TABLE \"tableauprocesshistory\";");

            migrationBuilder.AlterColumn<int>(
                name: "ProcessId",
                table: "tableauprocesshistory",
                nullable: false,
                oldClrType: typeof(long));

            migrationBuilder.CreateIndex(
                name: "IX_tableauprocesshistory_ProcessId",
                table: "tableauprocesshistory",
                column: "ProcessId");

            migrationBuilder.AddForeignKey(
                name: "FK_tableauprocesshistory_tableauprocess_ProcessId",
                table: "tableauprocesshistory",
                column: "ProcessId",
                principalTable: "tableauprocess",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddColumn<long>(
                name: "ParentPID",
                table: "tableauprocesshistory",
                nullable: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The server link goes back to nullable with restrict, which blocks deleting a server
            // that still has processes.
            migrationBuilder.DropForeignKey(
                name: "FK_tableauprocess_server_ServerId",
                table: "tableauprocess");

            migrationBuilder.AlterColumn<int>(
                name: "ServerId",
                table: "tableauprocess",
                nullable: true,
                oldClrType: typeof(int));

            migrationBuilder.AddForeignKey(
                name: "FK_tableauprocess_server_ServerId",
                table: "tableauprocess",
                column: "ServerId",
                principalTable: "server",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.Sql("TRUNCATE TABLE \"tableauprocesshistory\";");

            migrationBuilder.DropForeignKey(
                name: "FK_tableauprocesshistory_tableauprocess_ProcessId",
                table: "tableauprocesshistory");

            // The foreign key and index are removed before ProcessId is retyped back to long.
            migrationBuilder.DropIndex(
                name: "IX_tableauprocesshistory_ProcessId",
                table: "tableauprocesshistory");

            migrationBuilder.AlterColumn<long>(
                name: "ProcessId",
                table: "tableauprocesshistory",
                nullable: false,
                oldClrType: typeof(int));

            // Dropping ParentPID discards its values; the earlier truncate has already emptied the
            // table.
            migrationBuilder.DropColumn(
                name: "ParentPID",
                table: "tableauprocesshistory");
        }
    }
}
