using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the slow-query incident context table: it is in the target model from Server_Name_Unique_Index on and Normalize_Queries drops its index, but no migration created it (the difference between the models of Add_DataSourceCaption and Server_Name_Unique_Index).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161012210225_Add_SlowQueryIncidentContext")]
    public partial class Add_SlowQueryIncidentContext : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "slowqueryincidentcontext",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IncidentId = table.Column<long>(type: "bigint", nullable: false),
                    TableauDataQueryId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_slowqueryincidentcontext", x => x.Id);
                    table.ForeignKey(
                        name: "FK_slowqueryincidentcontext_incident_IncidentId",
                        column: x => x.IncidentId,
                        principalTable: "incident",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_slowqueryincidentcontext_tableaudataquery_TableauDataQueryId",
                        column: x => x.TableauDataQueryId,
                        principalTable: "tableaudataquery",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_slowqueryincidentcontext_IncidentId",
                table: "slowqueryincidentcontext",
                column: "IncidentId");

            migrationBuilder.CreateIndex(
                name: "IX_slowqueryincidentcontext_TableauDataQueryId",
                table: "slowqueryincidentcontext",
                column: "TableauDataQueryId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
