using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds the parent of a VizQL session: it is in the target model from ExtractRefreshSiteIds on and later migrations fill and read it, but no migration added it (the difference between the models of Fill_Factor_Changes and ExtractRefreshSiteIds).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170301165242_Add_VizQLSession_ParentVizQLSessionId")]
    public partial class Add_VizQLSession_ParentVizQLSessionId : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<long>(
                name: "ParentVizQLSessionId",
                table: "vizqlsession",
                type: "bigint",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_ParentVizQLSessionId",
                table: "vizqlsession",
                column: "ParentVizQLSessionId");

            migrationBuilder.AddForeignKey(
                name: "FK_vizqlsession_vizqlsession_ParentVizQLSessionId",
                table: "vizqlsession",
                column: "ParentVizQLSessionId",
                principalTable: "vizqlsession",
                principalColumn: "Id");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
