using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220801000000_ProcessDownIncidentContext")]
    public partial class ProcessDownIncidentContext
    {
        /// <summary>
        /// The difference between the previous migration's target model (ChangeMinuteIntervalToMatchTableauServerRepository)
        /// and this one's, less the status history table that TableauProcessStatusHistory creates: the process-down
        /// incident context table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "processdownincidentcontext",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    IncidentId = table.Column<long>(type: "bigint", nullable: false),
                    TableauProcessStatusHistoryId = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_processdownincidentcontext", x => x.Id);
                    table.ForeignKey(
                        name: "FK_processdownincidentcontext_incident_IncidentId",
                        column: x => x.IncidentId,
                        principalTable: "incident",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_processdownincidentcontext_tableauprocessstatushistory_Tabl~",
                        column: x => x.TableauProcessStatusHistoryId,
                        principalTable: "tableauprocessstatushistory",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_processdownincidentcontext_IncidentId",
                table: "processdownincidentcontext",
                column: "IncidentId");

            migrationBuilder.CreateIndex(
                name: "IX_processdownincidentcontext_TableauProcessStatusHistoryId",
                table: "processdownincidentcontext",
                column: "TableauProcessStatusHistoryId");
        }
    }
}
