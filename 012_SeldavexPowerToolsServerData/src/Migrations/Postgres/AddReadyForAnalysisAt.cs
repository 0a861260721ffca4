/*
 * EF Core migration for the Postgres context: Up adds a nullable ReadyForAnalysisAt timestamp
 * column to the tableaubackgroundjob table, and Down drops it again.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220623160837_AddReadyForAnalysisAt")]
    public partial class AddReadyForAnalysisAt : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows get null and no default value is
            // needed.
            migrationBuilder.AddColumn<DateTime>("ReadyForAnalysisAt", "tableaubackgroundjob", "timestamp with time zone", nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes the column together with any values it holds.
            migrationBuilder.DropColumn("ReadyForAnalysisAt", "tableaubackgroundjob");
        }
    }
}
