/*
 * Replaces the check constraint CHK_tableautask_content_fk_not_null on public.tableautask in
 * PostgreSQL. Each direction drops it by name and then re-adds it, so the name stays free.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#pragma warning disable 1591

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class UpdateTableauTaskContentConstraint : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The drop must come first because PostgreSQL rejects a second constraint of the same
            // name on one table.
            migrationBuilder.DropCheckConstraint(name: "CHK_tableautask_content_fk_not_null", table: "tableautask", schema: "public");

            // num_nulls counts null arguments. For WorkbookId=5 and DataSourceId=null the count is
            // 1 and the row passes. With both set the count is 0 and the row fails. Adding the
            // constraint checks rows already in the table.
            migrationBuilder.AddCheckConstraint(
                name: "CHK_tableautask_content_fk_not_null",
                table: "tableautask", schema: "public",
                sql: @"num_nulls(""WorkbookId"", ""DataSourceId"") > 0");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropCheckConstraint(name: "CHK_tableautask_content_fk_not_null", table: "tableautask", schema: "public");

            // Restores the rule ExtractHealthMonitoringMilestoneTwo adds: at most one id is set.
            migrationBuilder.AddCheckConstraint(
                name: "CHK_tableautask_content_fk_not_null",
                table: "tableautask", schema: "public",
                sql: @"num_nulls(""WorkbookId"", ""DataSourceId"") > 0");
        }
    }
}
