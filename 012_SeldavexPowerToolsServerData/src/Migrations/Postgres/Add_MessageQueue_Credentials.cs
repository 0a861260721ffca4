using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds the agents' message queue credentials and the environments' message queue bootstrap tokens: they are in the target model from End_Orphaned_Incidents on and AllTimestampsToUtcTz converts the agent's credential timestamp, but no migration added them (the difference between the models of DeleteVizQLSessionCleanupNonAggregatedRows and End_Orphaned_Incidents).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210802214614_Add_MessageQueue_Credentials")]
    public partial class Add_MessageQueue_Credentials : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<DateTime>(
                name: "MessageQueueCredentialTimestampUtc",
                table: "agent",
                type: "timestamp without time zone",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "MessageQueueUsername",
                table: "agent",
                type: "text",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "messagequeuebootstraptoken",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    ExpirationUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    Value = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_messagequeuebootstraptoken", x => x.Id);
                    table.ForeignKey(
                        name: "FK_messagequeuebootstraptoken_serverenvironment_ServerEnvironmentId",
                        column: x => x.ServerEnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_messagequeuebootstraptoken_ServerEnvironmentId",
                table: "messagequeuebootstraptoken",
                column: "ServerEnvironmentId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(name: "messagequeuebootstraptoken");
            migrationBuilder.DropColumn(name: "MessageQueueUsername", table: "agent");
            migrationBuilder.DropColumn(name: "MessageQueueCredentialTimestampUtc", table: "agent");
        }
    }
}
