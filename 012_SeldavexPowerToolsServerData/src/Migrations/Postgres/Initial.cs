/*
 * Reverts this migration's PostgreSQL schema by dropping each table it lists through EF Core's
 * migration builder, which turns each call into a DROP TABLE statement run in the order written.
 * Order is what matters when editing: PostgreSQL refuses to drop a table while a foreign key
 * elsewhere still references it, so a referencing table must come before the table it points at.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class Initial : Migration
    {
        /// <summary>
        /// Runs when the database is migrated back past this migration; nothing is copied out
        /// first, so every row in these tables is lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each name must match an existing table exactly, since the generated statement has no
            // IF EXISTS and a wrong name makes it fail.
            migrationBuilder.DropTable(
                name: "agent");

            migrationBuilder.DropTable(
                name: "colorswatch");

            migrationBuilder.DropTable(
                name: "incident");

            migrationBuilder.DropTable(
                name: "incidentsubscription");

            migrationBuilder.DropTable(
                name: "backgroundertask");

            migrationBuilder.DropTable(
                name: "performancevalue");

            migrationBuilder.DropTable(
                name: "protocolconstruct");

            migrationBuilder.DropTable(
                name: "servercpu");

            migrationBuilder.DropTable(
                name: "tableaudataquery");

            migrationBuilder.DropTable(
                name: "tableauusernametableaurequestid");

            migrationBuilder.DropTable(
                name: "tempviewrequestsession");

            migrationBuilder.DropTable(
                name: "tableaudatasource");

            migrationBuilder.DropTable(
                name: "tableauprocess");

            migrationBuilder.DropTable(
                name: "tableauprocesshistory");

            migrationBuilder.DropTable(
                name: "tableausiteuser");

            migrationBuilder.DropTable(
                name: "userinrole");

            migrationBuilder.DropTable(
                name: "incidenttrigger");

            migrationBuilder.DropTable(
                name: "notificationtype");

            migrationBuilder.DropTable(
                name: "servernetworkadapter");

            migrationBuilder.DropTable(
                name: "tableaudataconnection");

            migrationBuilder.DropTable(
                name: "gatewayrequest");

            migrationBuilder.DropTable(
                name: "role");

            // "user" is a reserved word in PostgreSQL; the provider quotes the identifiers it
            // emits, so it still works as a table name here.
            migrationBuilder.DropTable(
                name: "user");

            migrationBuilder.DropTable(
                name: "incidenttype");

            migrationBuilder.DropTable(
                name: "serversystemspecs");

            migrationBuilder.DropTable(
                name: "viewrequestgroup");

            migrationBuilder.DropTable(
                name: "colorpalette");

            migrationBuilder.DropTable(
                name: "incidenttypegroup");

            migrationBuilder.DropTable(
                name: "server");

            migrationBuilder.DropTable(
                name: "tableauview");

            migrationBuilder.DropTable(
                name: "tableauworkbook");

            migrationBuilder.DropTable(
                name: "tableauuser");

            migrationBuilder.DropTable(
                name: "tableauproject");

            migrationBuilder.DropTable(
                name: "tableausite");

            // Dropped last, so every table listed above is already gone and none of them can still
            // reference it.
            migrationBuilder.DropTable(
                name: "serverenvironment");
        }
    }
}
