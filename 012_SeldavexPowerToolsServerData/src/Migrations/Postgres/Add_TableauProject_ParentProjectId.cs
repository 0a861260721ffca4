using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds the parent of a project: it is in the target model from Add_TempRequestView_TableauView_ForeignKey on and RemoveHashAndIsPopulatedColumns and PersonalSpaces use it, but no migration added it (the difference between the models of FixViewContentUrls and Add_TempRequestView_TableauView_ForeignKey, whose old parent id column no migration added either).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20190426124737_Add_TableauProject_ParentProjectId")]
    public partial class Add_TableauProject_ParentProjectId : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<long>(
                name: "ParentProjectId",
                table: "tableauproject",
                type: "bigint",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_tableauproject_ParentProjectId",
                table: "tableauproject",
                column: "ParentProjectId");

            migrationBuilder.AddForeignKey(
                name: "FK_tableauproject_tableauproject_ParentProjectId",
                table: "tableauproject",
                column: "ParentProjectId",
                principalTable: "tableauproject",
                principalColumn: "Id");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
