using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The retention procedure the query-execution repository calls (no earlier migration defines it).
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20231201000001_DeleteTableauDataQueryExecutionsProcedure")]
    public partial class DeleteTableauDataQueryExecutionsProcedure : Migration
    {
        /// <summary>
        /// Deletes the query executions that started before the given time and returns how many it deleted.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE public.delete_tableaudataqueryexecutions(olderthan timestamp with time zone, INOUT totaldeleted integer)
    LANGUAGE plpgsql
AS
$$
BEGIN
    DELETE FROM tableaudataqueryexecution WHERE ""StartTimestampUtc"" < olderthan;
    GET DIAGNOSTICS totaldeleted = ROW_COUNT;
END;
$$;");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("DROP PROCEDURE public.delete_tableaudataqueryexecutions(timestamp with time zone, integer);");
        }
    }
}
