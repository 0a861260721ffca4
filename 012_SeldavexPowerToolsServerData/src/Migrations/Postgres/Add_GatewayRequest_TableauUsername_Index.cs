using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the gateway request username and VizQL session hash indexes that Fill_Factor_Changes tunes and reindexes (Add_IncludesTo_IX_GatewayRequest_TableauUsername only extends the first, an empty Up on PostgreSQL); no migration created them.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20170208202214_Add_GatewayRequest_TableauUsername_Index")]
    public partial class Add_GatewayRequest_TableauUsername_Index : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_TableauUsername",
                table: "gatewayrequest",
                column: "TableauUsername");

            migrationBuilder.CreateIndex(
                name: "IX_vizqlsession_Hash",
                table: "vizqlsession",
                column: "Hash");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
