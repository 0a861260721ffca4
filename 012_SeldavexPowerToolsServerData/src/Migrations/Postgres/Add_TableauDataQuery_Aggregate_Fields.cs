using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds the data query aggregate columns and the indexes ReworkAggregationTables drops: they are in the target model from AddRequestAggregationsToViews on and SetTableauDataQueryAggregateFieldDefaultValues fills them, but the stored copy of that migration adds only the view and journal columns (the difference between the models of Fix_VizQLSessionBatchUpsert_ParentVizQLSessionId and AddRequestAggregationsToViews).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20191231005858_Add_TableauDataQuery_Aggregate_Fields")]
    public partial class Add_TableauDataQuery_Aggregate_Fields : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<double>(
                name: "AvgExecutionDuration",
                table: "tableaudataquery",
                type: "double precision",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "AvgReturnedRows",
                table: "tableaudataquery",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "TotalExecutionDuration",
                table: "tableaudataquery",
                type: "double precision",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "TotalExecutions",
                table: "tableaudataquery",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "TotalReturnedRows",
                table: "tableaudataquery",
                type: "bigint",
                nullable: true);
            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_AvgExecutionDuration",
                table: "tableaudataquery",
                column: "AvgExecutionDuration");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_AvgReturnedRows",
                table: "tableaudataquery",
                column: "AvgReturnedRows");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_LastExecutedTimestampUtc",
                table: "tableaudataquery",
                column: "LastExecutedTimestampUtc");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
