using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the extract refresh table: it is in the target model from Add_SlowViewIncidentContext on and ExtractRefreshSiteIds changes it, but no migration created it (the difference between the models of TableauProcessHistory_StartArgument_To_Text and Add_SlowViewIncidentContext).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160819160453_Add_ExtractRefresh")]
    public partial class Add_ExtractRefresh : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "extractrefresh",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    TaskId = table.Column<long>(type: "bigint", nullable: false),
                    TableauEntityId = table.Column<long>(type: "bigint", nullable: false),
                    TableauEntityName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    TableauEntityType = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_extractrefresh", x => x.Id);
                    table.ForeignKey(
                        name: "FK_extractrefresh_backgroundertask_TaskId",
                        column: x => x.TaskId,
                        principalTable: "backgroundertask",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_TaskId",
                table: "extractrefresh",
                column: "TaskId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
