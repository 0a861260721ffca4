using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Adds the hash of a temporary request-to-view row: it is in the target model from Add_Temp_Request_View_Indexes on and RemoveHashAndIsPopulatedColumns drops it, but no migration added it (the difference between the models of UpdateUpsertQueryExplicitLocking and Add_Temp_Request_View_Indexes), and the upsert row type that carries it, which later migrations alter and no migration created.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20191016204451_Add_TempRequestView_Hash")]
    public partial class Add_TempRequestView_Hash : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "Hash",
                table: "temprequestview",
                type: "character varying(32)",
                maxLength: 32,
                nullable: true);

            // The row type the request-to-view upsert takes (TempRequestViewUpsert); RemoveHashAndIsPopulatedColumns drops
            // its Hash and AllTimestampsToUtcTz retypes its timestamp.
            migrationBuilder.Sql(@"
CREATE TYPE public.temprequestviewupsert AS
(
    ""ServerEnvironmentId"" integer,
    ""TableauRequestId"" character varying(100),
    ""TimestampUtc"" timestamp without time zone,
    ""SiteContentUrl"" character varying(4000),
    ""SiteName"" character varying(256),
    ""WorkbookContentUrl"" character varying(4000),
    ""ViewContentUrl"" character varying(4000),
    ""ViewName"" character varying(256),
    ""TableauViewId"" bigint,
    ""Hash"" character varying(32)
);");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
