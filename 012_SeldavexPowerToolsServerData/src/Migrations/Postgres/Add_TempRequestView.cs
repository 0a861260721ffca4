using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the temporary request-to-view table: it is in the target model from Fix_Duration_Trigger_Overflow on and Fill_Factor_Changes tunes it, but no migration created it (the difference between the models of Add_User_SecurityStamp and Fix_Duration_Trigger_Overflow).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170202170540_Add_TempRequestView")]
    public partial class Add_TempRequestView : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "temprequestview",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    CreatedTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    IsUsed = table.Column<bool>(type: "boolean", nullable: false),
                    SiteContentUrl = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true),
                    TableauRequestId = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    TableauViewId = table.Column<long>(type: "bigint", nullable: true),
                    TimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    ViewContentUrl = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true),
                    ViewName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    WorkbookContentUrl = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_temprequestview", x => x.Id);
                    table.ForeignKey(
                        name: "FK_temprequestview_serverenvironment_ServerEnvironmentId",
                        column: x => x.ServerEnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_temprequestview_ServerEnvironmentId",
                table: "temprequestview",
                column: "ServerEnvironmentId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
