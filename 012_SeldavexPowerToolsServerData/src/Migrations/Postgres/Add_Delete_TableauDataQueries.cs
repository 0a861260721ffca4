using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// Creates the two-argument data query cleanup procedure that TableauDataQueryCleanupErrorHandling drops and replaces, and that no migration created; the body is the one its Down restores.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220225203636_Add_Delete_TableauDataQueries")]
    public partial class Add_Delete_TableauDataQueries : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql(@"
CREATE OR REPLACE PROCEDURE public.delete_tableaudataqueries(
	older_than timestamp with time zone,
	INOUT totaldeleted integer)
LANGUAGE 'plpgsql'
AS $BODY$
DECLARE
    DECLARE lastransessionid           bigint := 0;
    DECLARE currentsessionbatch        bigint[];
    DECLARE maxsessionid               bigint := 0;
    DECLARE lastbatchdeleted           int    := 0 ;
BEGIN

    CREATE TEMP TABLE queries_to_delete AS (
        SELECT DISTINCT q.""Id"" AS queryid
        FROM tableaudataquery q
        WHERE q.""InsertedAtUtc"" < older_than
          AND NOT EXISTS(SELECT 1
                         FROM tableaudataqueryexecution ex
                         WHERE ex.""QueryId"" = q.""Id"")
        ORDER BY q.""Id"" ASC
    );

    maxsessionid := (SELECT MAX(queryid) FROM queries_to_delete)::bigint;

    LOOP
        EXIT WHEN lastransessionid >= maxsessionid OR maxsessionid IS NULL;

    currentsessionbatch := ARRAY(
            SELECT queryid::bigint
            FROM queries_to_delete
            WHERE queryid > lastransessionid
            LIMIT 10000)::BIGINT[];

        DELETE
        FROM tableaudataquery q
        WHERE q.""Id"" IN (SELECT * FROM unnest(currentsessionbatch));

        GET DIAGNOSTICS lastbatchdeleted = ROW_COUNT;
        totaldeleted = totaldeleted + lastbatchdeleted;

        lastransessionid := (SELECT Max(x) FROM unnest(currentsessionbatch) AS x);

        COMMIT AND CHAIN;

    END LOOP;

END;
$BODY$;");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("DROP PROCEDURE public.delete_tableaudataqueries(timestamp with time zone, integer);");
        }
    }
}
