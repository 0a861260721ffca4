using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds the workbook request and query totals: they are in the target model from AddViewQueryAggregateFields on and ReworkAggregationTables drops them, but the stored copies of AddRequestAggregationsToViews and AddViewQueryAggregateFields add them only to views (the difference between the models of Fix_VizQLSessionBatchUpsert_ParentVizQLSessionId and AddViewQueryAggregateFields).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20200106220837_Add_TableauWorkbook_Aggregate_Fields")]
    public partial class Add_TableauWorkbook_Aggregate_Fields : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<long>(
                name: "TotalQueries",
                table: "tableauworkbook",
                type: "bigint",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "TotalQueryTime",
                table: "tableauworkbook",
                type: "double precision",
                nullable: true);

            migrationBuilder.AddColumn<double>(
                name: "TotalRequestDuration",
                table: "tableauworkbook",
                type: "double precision",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "TotalRequests",
                table: "tableauworkbook",
                type: "bigint",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
