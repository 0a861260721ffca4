using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds when a data query was inserted, set by the database: it is in the target model from AddAgentVersionColumns on (generated on add) and AllTimestampsToUtcTz and FixTimeZoneHandling alter it, but no migration added it (the difference between the models of ResetCalculateQueryDurationMigration and AddAgentVersionColumns; the default is the one FixTimeZoneHandling's Down restores).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20200310143304_Add_TableauDataQuery_InsertedAtUtc")]
    public partial class Add_TableauDataQuery_InsertedAtUtc : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<DateTime>(
                name: "InsertedAtUtc",
                table: "tableaudataquery",
                type: "timestamp without time zone",
                nullable: false,
                defaultValueSql: "timezone('utc'::text, now())");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(name: "InsertedAtUtc", table: "tableaudataquery");
        }
    }
}
