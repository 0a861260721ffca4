/*
 * Moves the Postgres schema between two states. Up drops DataSourceName and DataSourceCaption from
 * tempprotocolconstruct and tableaudataquery, makes tableaudataquery.Hash nullable, clears every
 * hash and rebuilds the Hash index as a unique filtered index. Down adds the four columns back
 * empty and makes Hash required again. Both directions drop the same two foreign keys first and
 * recreate them with cascade delete once the column changes are done. BuildTargetModel in the
 * other half of this partial class describes the model that results after Up.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class RemoveQueryDataSourceNameAndCaption : Migration
    {
        /// <summary>
        /// Steps run in the order written, and the Hash steps depend on it: the column must allow
        /// NULL before it is cleared, and the index is rebuilt only after clearing.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This key and the next are recreated below with the same column, principal table and
            // cascade rule, so both constraints are absent only between these drops and the
            // AddForeignKey calls.
            migrationBuilder.DropForeignKey(
                name: "FK_extractfailureincidentcontext_extractrefresh_ExtractRefreshId",
                table: "extractfailureincidentcontext");

            migrationBuilder.DropForeignKey(
                name: "FK_slowqueryincidentcontext_tableaudataqueryexecution_TableauDataQueryExecutionId",
                table: "slowqueryincidentcontext");

            // Dropping a column discards its values, and Down recreates these columns empty, so
            // the old names and captions do not come back.
            migrationBuilder.DropColumn(
                name: "DataSourceCaption",
                table: "tempprotocolconstruct");

            migrationBuilder.DropColumn(
                name: "DataSourceName",
                table: "tempprotocolconstruct");

            migrationBuilder.DropColumn(
                name: "DataSourceCaption",
                table: "tableaudataquery");

            migrationBuilder.DropColumn(
                name: "DataSourceName",
                table: "tableaudataquery");

            // This must come before the UPDATE below, because while Hash is still NOT NULL,
            // setting it to NULL would fail.
            migrationBuilder.AlterColumn<string>(
                name: "Hash",
                table: "tableaudataquery",
                maxLength: 32,
                nullable: true,
                oldClrType: typeof(string),
                oldMaxLength: 32);

            migrationBuilder.AddForeignKey(
                name: "FK_extractfailureincidentcontext_extractrefresh_ExtractRefreshId",
                table: "extractfailureincidentcontext",
                column: "ExtractRefreshId",
                principalTable: "extractrefresh",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_slowqueryincidentcontext_tableaudataqueryexecution_TableauDataQueryExecutionId",
                table: "slowqueryincidentcontext",
                column: "TableauDataQueryExecutionId",
                principalTable: "tableaudataqueryexecution",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // The old index is dropped here and created again as a filtered index once every hash
            // is cleared.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataquery_Hash",
                table: "tableaudataquery");

            // Every row loses its hash, so hashes must be written again before any row can be
            // matched by one.
            migrationBuilder.Sql(@"UPDATE ""tableaudataquery"" SET ""Hash"" = NULL;");

            // The filter leaves NULL rows out of the index, so any number of rows can hold NULL.
            // Two rows with the same non-null hash, for example both "abc", are still rejected.
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_Hash",
                table: "tableaudataquery",
                column: "Hash",
                unique: true,
                filter: @"""Hash"" IS NOT NULL");
        }

        /// <summary>
        /// Down mirrors Up: it drops the foreign keys, restores the columns, fills any missing
        /// hashes before making Hash required, then recreates the keys.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_extractfailureincidentcontext_extractrefresh_ExtractRefreshId",
                table: "extractfailureincidentcontext");

            migrationBuilder.DropForeignKey(
                name: "FK_slowqueryincidentcontext_tableaudataqueryexecution_TableauDataQueryExecutionId",
                table: "slowqueryincidentcontext");

            // The column is added as nullable, so existing rows take NULL and need no default
            // value.
            migrationBuilder.AddColumn<string>(
                name: "DataSourceCaption",
                table: "tempprotocolconstruct",
                maxLength: 256,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DataSourceName",
                table: "tempprotocolconstruct",
                maxLength: 256,
                nullable: true);

            // This restores NOT NULL, so every tableaudataquery row must have a hash first. Up
            // leaves all rows NULL until hashes are written again, so each row still without one
            // gets the MD5 of its Id, which is unique like the Id.
            migrationBuilder.Sql(@"UPDATE ""tableaudataquery"" SET ""Hash"" = MD5(""Id""::text) WHERE ""Hash"" IS NULL;");

            migrationBuilder.AlterColumn<string>(
                name: "Hash",
                table: "tableaudataquery",
                maxLength: 32,
                nullable: false,
                oldClrType: typeof(string),
                oldMaxLength: 32,
                oldNullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DataSourceCaption",
                table: "tableaudataquery",
                maxLength: 256,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "DataSourceName",
                table: "tableaudataquery",
                maxLength: 256,
                nullable: true);

            // This recreates the key with the same definition Up gives it, so either direction
            // ends with the same cascade rules.
            migrationBuilder.AddForeignKey(
                name: "FK_extractfailureincidentcontext_extractrefresh_ExtractRefreshId",
                table: "extractfailureincidentcontext",
                column: "ExtractRefreshId",
                principalTable: "extractrefresh",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_slowqueryincidentcontext_tableaudataqueryexecution_TableauDataQueryExecutionId",
                table: "slowqueryincidentcontext",
                column: "TableauDataQueryExecutionId",
                principalTable: "tableaudataqueryexecution",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
