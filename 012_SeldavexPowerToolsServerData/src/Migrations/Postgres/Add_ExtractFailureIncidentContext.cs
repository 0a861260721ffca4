using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the extract-failure incident context table: it is in the target model from RemoveIsVital on and later migrations change it, but no migration created it (the difference between the models of ServerEnvironment_Identifier and RemoveIsVital).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20160926203457_Add_ExtractFailureIncidentContext")]
    public partial class Add_ExtractFailureIncidentContext : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "extractfailureincidentcontext",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ExtractRefreshId = table.Column<long>(type: "bigint", nullable: false),
                    IncidentId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_extractfailureincidentcontext", x => x.Id);
                    table.ForeignKey(
                        name: "FK_extractfailureincidentcontext_extractrefresh_ExtractRefreshId",
                        column: x => x.ExtractRefreshId,
                        principalTable: "extractrefresh",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_extractfailureincidentcontext_incident_IncidentId",
                        column: x => x.IncidentId,
                        principalTable: "incident",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_extractfailureincidentcontext_ExtractRefreshId",
                table: "extractfailureincidentcontext",
                column: "ExtractRefreshId");

            migrationBuilder.CreateIndex(
                name: "IX_extractfailureincidentcontext_IncidentId",
                table: "extractfailureincidentcontext",
                column: "IncidentId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
