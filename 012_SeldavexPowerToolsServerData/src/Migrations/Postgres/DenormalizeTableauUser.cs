/*
 * Swaps the tableauuser and tableausiteuser tables, and the numeric keys that pointed at them, for
 * a username string stored directly on four tables. Up removes the old structure from the outside
 * in: foreign keys, then indexes, then key columns, then the two tables, and finally it adds the
 * string columns. Down runs the same steps in reverse, so each table and column exists before
 * anything that references it. No row data is carried across in either direction: the new string
 * columns start out null, and Down rebuilds both user tables empty.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class DenormalizeTableauUser : Migration
    {
        /// <summary>
        /// PostgreSQL will not drop a table while other tables' foreign keys still reference it, so
        /// every constraint into tableauuser is removed before the DropTable calls further down.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_gatewayrequest_tableauuser_TableauUserId",
                table: "gatewayrequest");

            migrationBuilder.DropForeignKey(
                name: "FK_tableauusernametableaurequestid_tableauuser_TableauUserId",
                table: "tableauusernametableaurequestid");

            migrationBuilder.DropForeignKey(
                name: "FK_tableaudatasource_tableauuser_OwnerId",
                table: "tableaudatasource");

            migrationBuilder.DropForeignKey(
                name: "FK_tableauworkbook_tableauuser_OwnerId",
                table: "tableauworkbook");

            // The indexes only served lookups on the key columns. They are dropped with the
            // columns that follow, which hold the four old references to tableauuser.
            migrationBuilder.DropIndex(
                name: "IX_tableauworkbook_OwnerId",
                table: "tableauworkbook");

            migrationBuilder.DropIndex(
                name: "IX_tableaudatasource_OwnerId",
                table: "tableaudatasource");

            migrationBuilder.DropIndex(
                name: "IX_tableauusernametableaurequestid_TableauUserId",
                table: "tableauusernametableaurequestid");

            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_TableauUserId",
                table: "gatewayrequest");

            migrationBuilder.DropColumn(
                name: "OwnerId",
                table: "tableauworkbook");

            migrationBuilder.DropColumn(
                name: "OwnerId",
                table: "tableaudatasource");

            migrationBuilder.DropColumn(
                name: "TableauUserId",
                table: "tableauusernametableaurequestid");

            migrationBuilder.DropColumn(
                name: "TableauUserId",
                table: "gatewayrequest");

            // tableausiteuser goes first because its own foreign key references tableauuser. In
            // the reverse order, dropping tableauuser would be rejected.
            migrationBuilder.DropTable(
                name: "tableausiteuser");

            migrationBuilder.DropTable(
                name: "tableauuser");

            // All four new columns are nullable strings of at most 256 characters. This matches
            // the OwnerUsername and TableauUsername column names and lengths in the target model.
            // Existing rows receive null, since no value is derived from the dropped tables.
            migrationBuilder.AddColumn<string>(
                name: "OwnerUsername",
                table: "tableauworkbook",
                maxLength: 256,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "OwnerUsername",
                table: "tableaudatasource",
                maxLength: 256,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "TableauUsername",
                table: "tableauusernametableaurequestid",
                maxLength: 256,
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "TableauUsername",
                table: "gatewayrequest",
                maxLength: 256,
                nullable: true);
        }

        /// <summary>
        /// Steps run in reverse of Up: string columns out, user tables in, key columns, indexes,
        /// then foreign keys. A constraint can only be added once both its column and its principal
        /// table exist.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "OwnerUsername",
                table: "tableauworkbook");

            migrationBuilder.DropColumn(
                name: "OwnerUsername",
                table: "tableaudatasource");

            migrationBuilder.DropColumn(
                name: "TableauUsername",
                table: "tableauusernametableaurequestid");

            migrationBuilder.DropColumn(
                name: "TableauUsername",
                table: "gatewayrequest");

            // tableauuser is rebuilt before tableausiteuser because the latter's foreign key needs
            // it as a principal table. Ids use a serial column, so PostgreSQL generates them on
            // insert.
            migrationBuilder.CreateTable(
                name: "tableauuser",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Email = table.Column<string>(maxLength: 256, nullable: true),
                    EnvironmentId = table.Column<int>(nullable: false),
                    FullName = table.Column<string>(maxLength: 512, nullable: true),
                    IsDeleted = table.Column<bool>(nullable: false),
                    IsPopulated = table.Column<bool>(nullable: false),
                    Username = table.Column<string>(maxLength: 256, nullable: true),
                    Hash = table.Column<string>(maxLength: 32, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauuser", x => x.Id);
                    // Deleting a serverenvironment row cascades to its tableauuser rows. Through
                    // the tableausiteuser and tableauusernametableaurequestid cascades, it then
                    // also removes their rows.
                    table.ForeignKey(
                        name: "FK_tableauuser_serverenvironment_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableausiteuser",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IsDefaultSitePrivate = table.Column<bool>(nullable: false),
                    SiteRoleId = table.Column<long>(nullable: true),
                    TableauSiteId = table.Column<long>(nullable: false),
                    TableauUserId = table.Column<long>(nullable: false),
                    TableauSiteUserLuid = table.Column<Guid>(maxLength: 36, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableausiteuser", x => x.Id);
                    // A site user row depends on both its site and its user. Removing either one
                    // cascades and deletes the row.
                    table.ForeignKey(
                        name: "FK_tableausiteuser_tableausite_TableauSiteId",
                        column: x => x.TableauSiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_tableausiteuser_tableauuser_TableauUserId",
                        column: x => x.TableauUserId,
                        principalTable: "tableauuser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // OwnerId is nullable on workbooks and data sources, so existing rows get null and
            // satisfy the Restrict keys added later without any cleanup.
            migrationBuilder.AddColumn<long>(
                name: "OwnerId",
                table: "tableauworkbook",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "OwnerId",
                table: "tableaudatasource",
                nullable: true);

            // This column is non-nullable, so PostgreSQL fills every existing row with the default
            // 0. No tableauuser row can have Id 0, because the table was just created empty. For
            // example, three existing mapping rows all receive TableauUserId 0, and the DELETE
            // before the foreign key removes all three.
            migrationBuilder.AddColumn<long>(
                name: "TableauUserId",
                table: "tableauusernametableaurequestid",
                nullable: false,
                defaultValue: 0L);

            // Unlike the mapping table, gatewayrequest gets a nullable key. Its existing rows hold
            // null, which the foreign key accepts, so no delete is needed here.
            migrationBuilder.AddColumn<long>(
                name: "TableauUserId",
                table: "gatewayrequest",
                nullable: true);

            // These indexes restore the ones Up dropped, and add indexes on both tableausiteuser
            // keys and on tableauuser.EnvironmentId.
            migrationBuilder.CreateIndex(
                name: "IX_tableauworkbook_OwnerId",
                table: "tableauworkbook",
                column: "OwnerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudatasource_OwnerId",
                table: "tableaudatasource",
                column: "OwnerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauusernametableaurequestid_TableauUserId",
                table: "tableauusernametableaurequestid",
                column: "TableauUserId");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_TableauUserId",
                table: "gatewayrequest",
                column: "TableauUserId");

            migrationBuilder.CreateIndex(
                name: "IX_tableausiteuser_TableauSiteId",
                table: "tableausiteuser",
                column: "TableauSiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableausiteuser_TableauUserId",
                table: "tableausiteuser",
                column: "TableauUserId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauuser_EnvironmentId",
                table: "tableauuser",
                column: "EnvironmentId");

            // Restrict means a tableauuser row cannot be deleted while any gateway request still
            // references it. Null references are unaffected.
            migrationBuilder.AddForeignKey(
                name: "FK_gatewayrequest_tableauuser_TableauUserId",
                table: "gatewayrequest",
                column: "TableauUserId",
                principalTable: "tableauuser",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            // Rows holding the placeholder 0 have no matching tableauuser and would block the key.
            migrationBuilder.Sql("DELETE FROM tableauusernametableaurequestid WHERE \"TableauUserId\" = 0;");

            // Cascade here means deleting a tableauuser also deletes its username-to-request
            // mapping rows, whereas gateway requests, workbooks and data sources use Restrict.
            migrationBuilder.AddForeignKey(
                name: "FK_tableauusernametableaurequestid_tableauuser_TableauUserId",
                table: "tableauusernametableaurequestid",
                column: "TableauUserId",
                principalTable: "tableauuser",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Workbook and data source owners use Restrict, like gateway requests. A referenced
            // user must be detached from these rows before it can be deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_tableaudatasource_tableauuser_OwnerId",
                table: "tableaudatasource",
                column: "OwnerId",
                principalTable: "tableauuser",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_tableauworkbook_tableauuser_OwnerId",
                table: "tableauworkbook",
                column: "OwnerId",
                principalTable: "tableauuser",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
