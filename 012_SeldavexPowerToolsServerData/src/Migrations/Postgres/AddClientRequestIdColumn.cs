/*
 * Adds a nullable text column of up to 100 characters to the tableaudataqueryexecution table with
 * a btree index on it, and Down removes both again in reverse order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class AddClientRequestIdColumn : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "TableauClientRequestId",
                table: "tableaudataqueryexecution",
                type: "character varying(100)",
                maxLength: 100,
                nullable: true);

            // Raw SQL creates the index with an explicit default collation and fill factor 90,
            // which leaves a tenth of each index page free.
            migrationBuilder.Sql(@"
CREATE INDEX ""IX_tableaudataqueryexecution_TableauClientRequestId""
  ON tableaudataqueryexecution
  USING btree
  (""TableauClientRequestId"" COLLATE pg_catalog.""default"")
  WITH(FILLFACTOR= 90);
");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index is dropped first because dropping the column in PostgreSQL would already
            // remove the index, and this drop would then fail.
            migrationBuilder.DropIndex(
                name: "IX_tableaudataqueryexecution_TableauClientRequestId");

            migrationBuilder.DropColumn(
                name: "TableauClientRequestId",
                table: "tableaudataqueryexecution");
        }
    }
}
