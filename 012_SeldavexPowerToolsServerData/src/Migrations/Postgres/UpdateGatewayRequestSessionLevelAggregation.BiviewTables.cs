/*
 * An Entity Framework Core migration for the Postgres context that reshapes how biview request and
 * request session rows are linked. Up removes the nullable link column on biview_request_session
 * along with its key and index, renames session_id to gateway_session_id, and adds a two-column
 * cascading foreign key from biview_request to biview_request_session. Down undoes these steps in
 * reverse order. Neither direction copies link values between the old and new schemes.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210303211608_UpdateGatewayRequestSessionLevelAggregation")]
    public partial class UpdateGatewayRequestSessionLevelAggregation : Migration
    {
        /// <summary>
        /// Steps run in dependency order: the foreign key goes first, then its index, then the
        /// column both rely on, so that no remaining object still references a dropped one.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key may exist under either name, depending on how the schema was built.
            migrationBuilder.Sql(
                "ALTER TABLE \"biview_request_session\" DROP CONSTRAINT IF EXISTS \"FK_biview_RequestRequestSessionIdid_request_session\";");
            // IF EXISTS lets both drops run safely whichever of the two names is actually present,
            // and also when neither is.
            migrationBuilder.Sql(
                "ALTER TABLE \"biview_request_session\" DROP CONSTRAINT IF EXISTS \"FK_biview_request_session_biview_request_RequestRequestSession~\";");

            migrationBuilder.DropIndex(
                name: "IX_biview_request_session_RequestRequestSessionIdid",
                table: "biview_request_session");

            migrationBuilder.DropColumn(
                name: "RequestRequestSessionIdid",
                table: "biview_request_session");

            // Only the column name changes, so its existing values stay in place.
            migrationBuilder.RenameColumn(
                name: "session_id",
                table: "biview_request_session",
                newName: "gateway_session_id");

            migrationBuilder.RenameIndex(
                name: "IX_biview_request_session_id",
                table: "biview_request_session",
                newName: "IX_biview_request_session_gateway_session_idprocess_worker");

            // Indexes the same column pair that the new foreign key below uses on biview_request.
            migrationBuilder.CreateIndex(
                name: "IX_biview_request_id_request_session_id",
                table: "biview_request",
                columns: new[] { "id", "request_session_id" });

            // With Cascade, deleting a biview_request_session row also deletes every
            // biview_request row whose id and request_session_id match it.
            migrationBuilder.AddForeignKey(
                name: "FK_biview_request_biview_request_session_id_request_session",
                table: "biview_request",
                columns: new[] { "id", "request_session_id" },
                principalTable: "biview_request_session",
                principalColumns: new[] { "id", "request_session_id" },
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Drops the new key before its index, then restores the old names, column, index and key.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_biview_request_biview_request_session_id_request_session",
                table: "biview_request");

            migrationBuilder.DropIndex(
                name: "IX_biview_request_id_request_session_id",
                table: "biview_request");

            migrationBuilder.RenameColumn(
                name: "gateway_session_id",
                table: "biview_request_session",
                newName: "session_id");

            migrationBuilder.RenameIndex(
                name: "IX_biview_request_session_gateway_session_idprocess_worker",
                table: "biview_request_session",
                newName: "IX_biview_request_session_id");

            migrationBuilder.AddColumn<long>(
                name: "RequestRequestSessionIdid",
                table: "biview_request_session",
                type: "bigint",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_biview_request_session_RequestRequestSessionIdid",
                table: "biview_request_session",
                column: "RequestRequestSessionIdid");

            // No onDelete is given, so this key uses the Entity Framework default of NoAction
            // rather than cascading.
            migrationBuilder.AddForeignKey(
                name: "FK_biview_request_session_biview_request_RequestRequestSession~",
                table: "biview_request_session",
                column: "RequestRequestSessionIdid",
                principalTable: "biview_request",
                principalColumn: "id");
        }
    }
}
