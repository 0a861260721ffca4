/*
 * Reshapes the PostgreSQL schema so that task history rows belong to a schedule and background
 * jobs can point at task or schedule history. Up first empties tableautaskhistory and adds the new
 * columns. It then creates tableauschedule and its history table, indexes the new reference
 * columns, and only then adds the foreign keys, because several of them point at tables created
 * within the same method. Cascades run from serverenvironment to tableauschedule, then on to
 * schedule history and task history. A check constraint at the end keeps a task tied to a workbook
 * or a data source, not both.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220602171450_ExtractHealthMonitoringMilestoneTwo")]
    public partial class ExtractHealthMonitoringMilestoneTwo : Migration
    {
        /// <summary>
        /// Order matters here: the foreign key on tableautaskhistory.ScheduleId is added only after
        /// tableauschedule exists, and the delete must run before that key, so no old row can
        /// violate it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Task history rows now need a creation time and a schedule, which existing rows cannot
            // have: the schedule table is created empty below. They are removed first.
            migrationBuilder.Sql(@"DELETE FROM tableautaskhistory;");

            migrationBuilder.AddColumn<DateTime>(
                name: "CreatedAt",
                table: "tableautaskhistory",
                type: "timestamp with time zone",
                nullable: false);

            // Once linked below with a cascade, deleting a schedule deletes its task history. That
            // delete fails while any tableaubackgroundjob row still holds one of those history
            // ids, since that key has no delete action.
            migrationBuilder.AddColumn<Guid>(
                name: "ScheduleId",
                table: "tableautaskhistory",
                type: "uuid",
                nullable: false);

            // Rows inserted without a State get 0; the table is empty at this point, so the
            // default only matters for later inserts.
            migrationBuilder.AddColumn<int>(
                name: "State",
                table: "tableautaskhistory",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // Only nullability changes, from required to optional; existing uuid values are kept
            // as they are.
            migrationBuilder.AlterColumn<Guid>(
                name: "TableauTaskLuid",
                table: "tableautask",
                type: "uuid",
                nullable: true,
                oldClrType: typeof(Guid),
                oldType: "uuid");

            // Unlike on task history, these timestamps are nullable, so existing tableautask rows
            // keep working and simply hold null here.
            migrationBuilder.AddColumn<DateTime>(
                name: "CreatedAt",
                table: "tableautask",
                type: "timestamp with time zone",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "DataSourceId",
                table: "tableautask",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "DeletedAt",
                table: "tableautask",
                type: "timestamp with time zone",
                nullable: true);

            // The false default fills this column for every existing task, so all current tasks
            // count as not deleted.
            migrationBuilder.AddColumn<bool>(
                name: "IsDeleted",
                table: "tableautask",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<DateTime>(
                name: "UpdatedAt",
                table: "tableautask",
                type: "timestamp with time zone",
                nullable: true);

            // The check at the end tests num_nulls over WorkbookId and DataSourceId: both null
            // gives 2 and passes, one set gives 1 and passes, both set gives 0 and is rejected.
            migrationBuilder.AddColumn<long>(
                name: "WorkbookId",
                table: "tableautask",
                type: "bigint",
                nullable: true);

            // Both job references are optional. Unlike WorkbookId and DataSourceId, no check
            // constraint is added here to limit how many of them are set.
            migrationBuilder.AddColumn<Guid>(
                name: "ScheduleHistoryId",
                table: "tableaubackgroundjob",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "TaskHistoryId",
                table: "tableaubackgroundjob",
                type: "uuid",
                nullable: true);

            // Id comes from gen_random_uuid(), and CreatedAt and InsertedAt from now(), so an
            // insert may leave all three out. Deleting a server environment removes its schedules
            // and, through the later cascades, their schedule and task history.
            migrationBuilder.CreateTable(
                name: "tableauschedule",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    EnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    TableauScheduleId = table.Column<int>(type: "integer", nullable: false),
                    TableauScheduleLuid = table.Column<Guid>(type: "uuid", nullable: false),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false),
                    DeletedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()"),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauschedule", x => x.Id);
                    // Cascade on EnvironmentId: removing an environment row removes every schedule
                    // that refers to it.
                    table.ForeignKey(
                        name: "FK_tableauschedule_serverenvironment_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Holds per-schedule snapshots. Name is required text; all the integer settings
            // default to 0, and EndScheduleAt is the only optional one.
            migrationBuilder.CreateTable(
                name: "tableauschedulehistory",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false, defaultValueSql: "gen_random_uuid()"),
                    ScheduleId = table.Column<Guid>(type: "uuid", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    State = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    ScheduleType = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    DayOfWeekMask = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    DayOfMonthMask = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    StartAtMinute = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    MinuteInterval = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    EndAtMinute = table.Column<int>(type: "integer", nullable: false, defaultValue: 0),
                    EndScheduleAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()"),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "now()")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauschedulehistory", x => x.Id);
                    // Cascade, so a schedule's history rows go with it. That delete is blocked
                    // while a background job still references one of them through
                    // ScheduleHistoryId.
                    table.ForeignKey(
                        name: "FK_tableauschedulehistory_tableauschedule_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "tableauschedule",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PostgreSQL does not index referencing columns by itself, so each new foreign key
            // column is indexed here to keep joins and the delete checks on its parent fast.
            migrationBuilder.CreateIndex(
                name: "IX_tableautaskhistory_ScheduleId",
                table: "tableautaskhistory",
                column: "ScheduleId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautask_DataSourceId",
                table: "tableautask",
                column: "DataSourceId");

            migrationBuilder.CreateIndex(
                name: "IX_tableautask_WorkbookId",
                table: "tableautask",
                column: "WorkbookId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_ScheduleHistoryId",
                table: "tableaubackgroundjob",
                column: "ScheduleHistoryId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaubackgroundjob_TaskHistoryId",
                table: "tableaubackgroundjob",
                column: "TaskHistoryId");

            // The same schedule LUID may appear once per environment. The index has no filter, so
            // a soft-deleted row still occupies its pair, and inserting the same pair again fails.
            migrationBuilder.CreateIndex(
                name: "IX_tableauschedule_EnvironmentId_TableauScheduleLuid",
                table: "tableauschedule",
                columns: new[] { "EnvironmentId", "TableauScheduleLuid" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_tableauschedulehistory_ScheduleId",
                table: "tableauschedulehistory",
                column: "ScheduleId");

            // The full name would be 64 characters, one past PostgreSQL's 63-character identifier
            // limit, so it is cut to 62 characters plus a trailing tilde. Any later step that
            // drops or renames this key must use the cut name.
            migrationBuilder.AddForeignKey(
                name: "FK_tableaubackgroundjob_tableauschedulehistory_ScheduleHistory~",
                table: "tableaubackgroundjob",
                column: "ScheduleHistoryId",
                principalTable: "tableauschedulehistory",
                principalColumn: "Id");

            // With no delete action given, a task history row cannot be deleted while a job points
            // at it, and that includes deletes that cascade down from a schedule.
            migrationBuilder.AddForeignKey(
                name: "FK_tableaubackgroundjob_tableautaskhistory_TaskHistoryId",
                table: "tableaubackgroundjob",
                column: "TaskHistoryId",
                principalTable: "tableautaskhistory",
                principalColumn: "Id");

            // These keys also carry no delete action. A workbook or data source that a task still
            // points to cannot be removed until the task's content id is cleared.
            migrationBuilder.AddForeignKey(
                name: "FK_tableautask_tableaudatasource_DataSourceId",
                table: "tableautask",
                column: "DataSourceId",
                principalTable: "tableaudatasource",
                principalColumn: "Id");

            migrationBuilder.AddForeignKey(
                name: "FK_tableautask_tableauworkbook_WorkbookId",
                table: "tableautask",
                column: "WorkbookId",
                principalTable: "tableauworkbook",
                principalColumn: "Id");

            // This cascade chains with the one from serverenvironment, so deleting an environment
            // can reach task history two levels down.
            migrationBuilder.AddForeignKey(
                name: "FK_tableautaskhistory_tableauschedule_ScheduleId",
                table: "tableautaskhistory",
                column: "ScheduleId",
                principalTable: "tableauschedule",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // At most one of WorkbookId and DataSourceId may be set. Both columns were just added as
            // null for every existing tableautask row, so a task may have neither, but never both.
            migrationBuilder.AddCheckConstraint(
                name: "CHK_tableautask_content_fk_not_null",
                table: "tableautask",
                sql: "num_nulls(\"WorkbookId\", \"DataSourceId\") > 0",
                schema: "public");
        }
    }
}
