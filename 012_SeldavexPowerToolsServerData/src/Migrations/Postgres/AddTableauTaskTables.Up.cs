using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220420000000_AddTableauTaskTables")]
    public partial class AddTableauTaskTables
    {
        /// <summary>
        /// The difference between the previous migration's target model (RemoveTableauEntityIdUniqueness) and this
        /// one's: the task and schedule tables that Down drops.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_extractrefresh_tableausite_SiteId",
                table: "extractrefresh");

            migrationBuilder.RenameColumn(
                name: "SiteId",
                table: "extractrefresh",
                newName: "WorkbookId");

            // IndexCleanup dropped IX_extractrefresh_SiteId, so the workbook index is created rather than renamed.
            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_WorkbookId",
                table: "extractrefresh",
                column: "WorkbookId");

            migrationBuilder.AddColumn<DateTime>(
                name: "CreatedAt",
                table: "tableaubackgroundjob",
                type: "timestamp with time zone",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionCategory",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionClass",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionLogSite",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ExceptionStatusCode",
                table: "tableaubackgroundjob",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "SiteId",
                table: "tableaubackgroundjob",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "TableauJobLuid",
                table: "tableaubackgroundjob",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "TaskId",
                table: "tableaubackgroundjob",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "DataSourceId",
                table: "extractrefresh",
                type: "bigint",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "tableautask",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    EnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    SiteId = table.Column<long>(type: "bigint", nullable: true),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    TableauTaskId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableautask", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableautask_serverenvironment_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_tableautask_tableausite_SiteId",
                        column: x => x.SiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "tableautaskhistory",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    TaskId = table.Column<Guid>(type: "uuid", nullable: true),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableautaskhistory", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableautaskhistory_tableautask_TaskId",
                        column: x => x.TaskId,
                        principalTable: "tableautask",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_SiteId",
                table: "tableaubackgroundjob",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_TaskId",
                table: "tableaubackgroundjob",
                column: "TaskId");

            migrationBuilder.CreateIndex(
                name: "IX_extractrefresh_DataSourceId",
                table: "extractrefresh",
                column: "DataSourceId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautask_EnvironmentId",
                table: "tableautask",
                column: "EnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautask_SiteId",
                table: "tableautask",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautaskhistory_TaskId",
                table: "tableautaskhistory",
                column: "TaskId");

            migrationBuilder.AddForeignKey(
                name: "FK_extractrefresh_tableaudatasource_DataSourceId",
                table: "extractrefresh",
                column: "DataSourceId",
                principalTable: "tableaudatasource",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_extractrefresh_tableauworkbook_WorkbookId",
                table: "extractrefresh",
                column: "WorkbookId",
                principalTable: "tableauworkbook",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_tableaubackgroundjob_tableausite_SiteId",
                table: "tableaubackgroundjob",
                column: "SiteId",
                principalTable: "tableausite",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_tableaubackgroundjob_tableautask_TaskId",
                table: "tableaubackgroundjob",
                column: "TaskId",
                principalTable: "tableautask",
                principalColumn: "Id");
        }
    }
}
