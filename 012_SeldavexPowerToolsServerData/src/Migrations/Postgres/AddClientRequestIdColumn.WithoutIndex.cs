/*
 * Adds a nullable TableauClientRequestId column of up to 100 characters to
 * tableaudataqueryexecution, and Down removes it again; the designer partial records the model
 * with this column in place.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class AddClientRequestIdColumn : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows need no value; the 100-character limit matches the
            // model's HasMaxLength(100).
            migrationBuilder.AddColumn<string>(
                name: "TableauClientRequestId",
                table: "tableaudataqueryexecution",
                type: "character varying(100)",
                maxLength: 100,
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses any client request IDs already stored in it.
            migrationBuilder.DropColumn(
                name: "TableauClientRequestId",
                table: "tableaudataqueryexecution");
        }
    }
}
