using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the hardware trigger state table: it is in the target model from Server_Name_Unique_Index on and later migrations change it, but no migration created it (the difference between the models of Add_DataSourceCaption and Server_Name_Unique_Index).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161012210224_Add_TempHardwareTriggerState")]
    public partial class Add_TempHardwareTriggerState : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "temphardwaretriggerstate",
                columns: table => new
                {
                    Id = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: false),
                    RunningIncidentId = table.Column<long>(type: "bigint", nullable: true),
                    TriggerEndTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    TriggerStartTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_temphardwaretriggerstate", x => x.Id);
                    table.ForeignKey(
                        name: "FK_temphardwaretriggerstate_incident_RunningIncidentId",
                        column: x => x.RunningIncidentId,
                        principalTable: "incident",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_temphardwaretriggerstate_RunningIncidentId",
                table: "temphardwaretriggerstate",
                column: "RunningIncidentId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
