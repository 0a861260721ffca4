using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// A task history row belongs to its task: the target model of AddTableauTaskTables has an optional TaskId with no
    /// delete action, the model of RenameTableauRequestIdToTableauJobLuid and every later one a required TaskId whose
    /// rows are deleted with their task, but no migration made the change.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220517145342_TableauTaskHistory_TaskRequired")]
    public partial class TableauTaskHistory_TaskRequired : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(name: "FK_tableautaskhistory_tableautask_TaskId", table: "tableautaskhistory");

            migrationBuilder.AlterColumn<Guid>(
                name: "TaskId",
                table: "tableautaskhistory",
                type: "uuid",
                nullable: false,
                oldClrType: typeof(Guid),
                oldType: "uuid",
                oldNullable: true);

            migrationBuilder.AddForeignKey(
                name: "FK_tableautaskhistory_tableautask_TaskId",
                table: "tableautaskhistory",
                column: "TaskId",
                principalTable: "tableautask",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(name: "FK_tableautaskhistory_tableautask_TaskId", table: "tableautaskhistory");

            migrationBuilder.AlterColumn<Guid>(
                name: "TaskId",
                table: "tableautaskhistory",
                type: "uuid",
                nullable: true,
                oldClrType: typeof(Guid),
                oldType: "uuid");

            migrationBuilder.AddForeignKey(
                name: "FK_tableautaskhistory_tableautask_TaskId",
                table: "tableautaskhistory",
                column: "TaskId",
                principalTable: "tableautask",
                principalColumn: "Id");
        }
    }
}
