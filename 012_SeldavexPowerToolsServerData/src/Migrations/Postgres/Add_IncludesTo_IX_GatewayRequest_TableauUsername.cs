/*
 * Declares a migration whose Up and Down run no schema operations, so applying or reverting it
 * only updates the migrations history.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class Add_IncludesTo_IX_GatewayRequest_TableauUsername : Migration
    {
        /// <summary>
        /// Issues no SQL.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Issues no SQL either.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
