/*
 * This migration rewrites, for five monitoring tables, a PL/pgSQL trigger function that sets a
 * row's Duration to the whole milliseconds between its start and end timestamps. Up builds one
 * CREATE OR REPLACE statement per table and runs it as raw SQL.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class Fix_BackgrounderTask_Duration_Function : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            UpForTable(migrationBuilder, "GatewayRequest");
            UpForTable(migrationBuilder, "TableauDataQueryExecution");
            UpForTable(migrationBuilder, "BackgrounderTask");
            UpForTable(migrationBuilder, "Incident");
            UpForTable(migrationBuilder, "VizQLSession");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        private void UpForTable(MigrationBuilder migrationBuilder, string tableName)
        {
            // The quoted function name keeps its case exactly, so lowercasing fixes the name, for
            // example "gatewayrequest_Duration".
            tableName = tableName.ToLowerInvariant();

            migrationBuilder.Sql(BuildNewTriggerSqlForTable(tableName), false);
        }
        private string BuildNewTriggerSqlForTable(string tableName)
        {
            // For example, a start of 10:00:00.000 and an end of 10:00:02.500 give an epoch
            // difference of 2.5, which times 1000 casts to the bigint 2500. A null timestamp makes
            // Duration null.
            return
$@"
CREATE OR REPLACE FUNCTION ""{tableName}_Duration""()
RETURNS trigger AS
$BODY$
BEGIN

    NEW.""Duration"" = CAST((EXTRACT('epoch' FROM NEW.""EndTimestampUtc"") - EXTRACT('epoch' FROM NEW.""StartTimestampUtc"")) * 1000 AS bigint);
    RETURN NEW;

END
$BODY$
LANGUAGE plpgsql IMMUTABLE;
";
        }
    }
}
