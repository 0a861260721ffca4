using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Replaces the view request group and its temp session table with the VizQL session tables and points gateway requests at them: the target model changes so at tempRequestVizQLSession_TempTableauUsernameTableauRequestId_Indexes, whose Up only indexes the new temp table, and no migration made the change (the difference between the models of Add_TempProtocolContruct_Indexes and that migration; the gateway request index and foreign key keep their names until RenameViewRequestGroupStuff and MoreCascadeDeletions replace them).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20161116161341_ViewRequestGroupToVizQLSession")]
    public partial class ViewRequestGroupToVizQLSession : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_gatewayrequest_viewrequestgroup_ViewRequestGroupId",
                table: "gatewayrequest");

            migrationBuilder.DropTable(
                name: "tempviewrequestsession");

            migrationBuilder.DropTable(
                name: "viewrequestgroup");

            migrationBuilder.RenameColumn(
                name: "ViewRequestGroupId",
                table: "gatewayrequest",
                newName: "VizQLSessionId");

            migrationBuilder.CreateTable(
                name: "temprequestvizqlsession",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    TableauProcessId = table.Column<int>(type: "integer", nullable: true),
                    CreatedTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    IsUsed = table.Column<bool>(type: "boolean", nullable: false),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    TableauRequestId = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    TimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    VizQLSessionId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_temprequestvizqlsession", x => x.Id);
                    table.ForeignKey(
                        name: "FK_temprequestvizqlsession_tableauprocess_TableauProcessId",
                        column: x => x.TableauProcessId,
                        principalTable: "tableauprocess",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "vizqlsession",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    TableauProcessId = table.Column<int>(type: "integer", nullable: true),
                    TableauViewId = table.Column<long>(type: "bigint", nullable: true),
                    EndTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Hash = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    InitialLoadEndTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    StartTimestampUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    TableauUsername = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    Type = table.Column<byte>(type: "smallint", nullable: false),
                    VizQLSessionId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_vizqlsession", x => x.Id);
                    table.ForeignKey(
                        name: "FK_vizqlsession_tableauprocess_TableauProcessId",
                        column: x => x.TableauProcessId,
                        principalTable: "tableauprocess",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_vizqlsession_tableauview_TableauViewId",
                        column: x => x.TableauViewId,
                        principalTable: "tableauview",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_temprequestvizqlsession_TableauProcessId",
                table: "temprequestvizqlsession",
                column: "TableauProcessId");

            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_TableauProcessId",
                table: "vizqlsession",
                column: "TableauProcessId");

            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_TableauViewId",
                table: "vizqlsession",
                column: "TableauViewId");

            migrationBuilder.AddForeignKey(
                name: "FK_gatewayrequest_viewrequestgroup_ViewRequestGroupId",
                table: "gatewayrequest",
                column: "VizQLSessionId",
                principalTable: "vizqlsession",
                principalColumn: "Id");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
