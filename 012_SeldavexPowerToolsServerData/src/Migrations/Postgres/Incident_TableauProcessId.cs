using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The incident's process: in the target model from addIsDeletedColumnToTableauProcess on (nullable, indexed, referencing tableauprocess), but no migration added it (the difference between the models of Add_DataSourceCaption and addIsDeletedColumnToTableauProcess).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161025134334_Incident_TableauProcessId")]
    public partial class Incident_TableauProcessId : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "TableauProcessId",
                table: "incident",
                type: "integer",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_incident_TableauProcessId",
                table: "incident",
                column: "TableauProcessId");

            migrationBuilder.AddForeignKey(
                name: "FK_incident_tableauprocess_TableauProcessId",
                table: "incident",
                column: "TableauProcessId",
                principalTable: "tableauprocess",
                principalColumn: "Id");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(name: "FK_incident_tableauprocess_TableauProcessId", table: "incident");
            migrationBuilder.DropIndex(name: "IX_incident_TableauProcessId", table: "incident");
            migrationBuilder.DropColumn(name: "TableauProcessId", table: "incident");
        }
    }
}
