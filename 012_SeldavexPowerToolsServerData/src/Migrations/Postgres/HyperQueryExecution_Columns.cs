using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Gives the Hyper query execution table the columns of its target model: HyperQueryExecutionAndStubbing creates it with Command, ResultSuccess, ElapsedSeconds, ResultBytes and ResultRows, but its target model and every later one hold QueryHash, Spooling, PeakMemory, RowCount and ColumnCount, which HyperQueryExecution_Indexs indexes, and no migration made the change.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220103182859_HyperQueryExecution_Columns")]
    public partial class HyperQueryExecution_Columns : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(name: "Command", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "ResultSuccess", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "ElapsedSeconds", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "ResultBytes", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "ResultRows", table: "hyperqueryexecution");

            migrationBuilder.AddColumn<string>(name: "QueryHash", table: "hyperqueryexecution", type: "text", nullable: false, defaultValue: "");
            migrationBuilder.AddColumn<bool>(name: "Spooling", table: "hyperqueryexecution", type: "boolean", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<decimal>(name: "PeakMemory", table: "hyperqueryexecution", type: "decimal(18,4)", nullable: false, defaultValue: 0m);
            migrationBuilder.AddColumn<int>(name: "RowCount", table: "hyperqueryexecution", type: "integer", nullable: false, defaultValue: 0);
            migrationBuilder.AddColumn<int>(name: "ColumnCount", table: "hyperqueryexecution", type: "integer", nullable: false, defaultValue: 0);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(name: "ColumnCount", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "RowCount", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "PeakMemory", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "Spooling", table: "hyperqueryexecution");
            migrationBuilder.DropColumn(name: "QueryHash", table: "hyperqueryexecution");

            migrationBuilder.AddColumn<string>(name: "Command", table: "hyperqueryexecution", nullable: false, defaultValue: "");
            migrationBuilder.AddColumn<bool>(name: "ResultSuccess", table: "hyperqueryexecution", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<decimal>(name: "ElapsedSeconds", table: "hyperqueryexecution", type: "decimal(18,4)", nullable: false, defaultValue: 0m);
            migrationBuilder.AddColumn<int>(name: "ResultBytes", table: "hyperqueryexecution", nullable: false, defaultValue: 0);
            migrationBuilder.AddColumn<int>(name: "ResultRows", table: "hyperqueryexecution", nullable: false, defaultValue: 0);
        }
    }
}
