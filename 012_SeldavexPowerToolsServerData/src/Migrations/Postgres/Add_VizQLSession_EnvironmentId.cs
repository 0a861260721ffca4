using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds the environment of a VizQL session: it is in the target model from FixTableauProcessHistoryData on and later migrations read and index it (IndexCleanup), but no migration added it (the difference between the models of TableauIdLongsToInts and FixTableauProcessHistoryData).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170404141602_Add_VizQLSession_EnvironmentId")]
    public partial class Add_VizQLSession_EnvironmentId : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(
                name: "EnvironmentId",
                table: "vizqlsession",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_EnvironmentId",
                table: "vizqlsession",
                column: "EnvironmentId");

            migrationBuilder.AddForeignKey(
                name: "FK_vizqlsession_serverenvironment_EnvironmentId",
                table: "vizqlsession",
                column: "EnvironmentId",
                principalTable: "serverenvironment",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
