/*
 * Reverses the server-health change on PostgreSQL. It drops the initial-load triggers and
 * functions on gatewayrequest and the serverhealthaggregation procedure, and recreates
 * rebuild_vizqlsessionsummary in a form that fills only the older summary columns. It then removes
 * the added tables, foreign key, index and columns through the migration builder. Steps run in the
 * listed order, so a dependent object is always dropped before the object it depends on.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class ServerHealth : Migration
    {
        /// <summary>
        /// Only the rollback is defined in this part of the class, and every step is a drop or a
        /// recreate.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {

            // Clears the default on InsertedAtUtc ahead of the history table being dropped further
            // down.
            migrationBuilder.Sql(
                @"
ALTER TABLE public.gatewayrequestinitialloadrequesthistory
    ALTER COLUMN ""InsertedAtUtc"" DROP DEFAULT;");

            // Each trigger goes before its function, because PostgreSQL refuses to drop a function
            // that a trigger still uses unless CASCADE is given. With suppressTransaction false,
            // the statement stays inside the migration's transaction.
            migrationBuilder.Sql(@"
DROP TRIGGER trg_gatewayrequest_initialloadrequest_history ON public.gatewayrequest;
DROP FUNCTION public.gatewayrequest_initialloadrequest_history();
", suppressTransaction: false);

            migrationBuilder.Sql(@"
DROP TRIGGER trg_gatewayrequest_initialloadrequest_categoryjournal ON public.gatewayrequest;
DROP FUNCTION public.gatewayrequest_gatewayrequest_initialloadrequestcategoryjournal();
", suppressTransaction: false);


            // The interval[] argument list is part of the name, since PostgreSQL identifies a
            // procedure by its argument types.
            migrationBuilder.Sql(@"DROP PROCEDURE public.aggregate_serverhealthaggregation(interval[]);"
                                    , suppressTransaction: false);

            // The trigger and its function are removed in separate calls, but in the same
            // dependency order.
            migrationBuilder.Sql(@"DROP TRIGGER trg_gatewayrequest_initialloadrequestcategory_sessionsummary ON public.gatewayrequest;",
                                    suppressTransaction: false);

           
            migrationBuilder.Sql(
            @"DROP FUNCTION public.gatewayrequest_initialloadrequestcategory_sessionsummary();", suppressTransaction: false);

            // Rows without a VizQLSessionId are skipped. SessionDuration is in milliseconds. For
            // example, a first start at 10:00:00 and a last end at 10:00:02.5 give (2.5) × 1000 =
            // 2500. The session-level journal is emptied because the summary has just been rebuilt
            // from scratch.
            migrationBuilder.Sql(@"
create or replace procedure rebuild_vizqlsessionsummary()
    language plpgsql
as
$$
begin
    create temp table tmp_vizqlsessionsummary
    as
        (
            SELECT g.""VizQLSessionId""         as ""VizQLSessionId"",
                   SUM(g.""Duration"")          AS duration,
                   count(*) as count,
                   Max(g.""TableauUsername"") as tableauusername,
                   Max(g.""TableauUserDomain"") as tableauuserdomain,
                   Max(g.""EndTimestampUtc"") as maxendtime,
                   Min(g.""StartTimestampUtc"") as minstarttime,
                   Max(g.""StartTimestampUtc"") as maxstarttime,
                   MAX(g.""Duration"") as maxduration
            from gatewayrequest g
            where g.""VizQLSessionId"" is not null
            group by g.""VizQLSessionId""
        );

            truncate table vizqlsessionsummary;
            INSERT
            INTO vizqlsessionsummary AS vs(""Id"",
                                            ""RequestDurationSum"",
                                            ""SessionDuration"",
                                            ""RequestCount"",
                                            ""LatestRequestStartTimestampUtc"",
                                            ""LongestRequestDuration"",
                                            ""TableauUsername"",
                                            ""TableauUserDomain"",
                                            ""StartTimestampUtc"",
                                            ""EndTimestampUtc"")
    SELECT ""VizQLSessionId"",
           duration,
           CAST((EXTRACT('epoch' FROM maxendtime) - EXTRACT('epoch' FROM minstarttime)) *
                1000 AS bigint)
               as sessionDuration,
           count,
           maxstarttime,
           maxduration,
           tableauusername,
           tableauuserdomain,
           minstarttime,
           maxendtime
    from tmp_vizqlsessionsummary;

            drop table tmp_vizqlsessionsummary;

            delete from gatewayrequestsessionleveljournal where true;
            end
                ;


$$;

            ");


            // The foreign key must go before initialloadrequestbaseline is dropped, because
            // PostgreSQL will not drop a table that a constraint still references. The name must
            // match the stored constraint exactly, including its last character.
            migrationBuilder.DropForeignKey(
                 name: "FK_gatewayrequest_initialloadrequestbaseline_InitialLoadReques~",
                 table: "gatewayrequest");

            migrationBuilder.DropTable(
                name: "gatewayrequestinitialloadrequestcategoryjournal");

            migrationBuilder.DropTable(
                name: "gatewayrequestinitialloadrequesthistory");

            migrationBuilder.DropTable(
                name: "initialloadrequestbaseline");

            migrationBuilder.DropTable(
                name: "serverhealthaggregation");

            // The index is dropped before its column. Dropping the column first would remove the
            // index implicitly, and this call would then fail.
            migrationBuilder.DropIndex(
                name: "IX_gatewayrequest_InitialLoadRequestBaselineId",
                table: "gatewayrequest");

            migrationBuilder.DropColumn(
                name: "WorstInitialLoadCategory",
                table: "vizqlsessionsummary");

            migrationBuilder.DropColumn(
                name: "InitialLoadRequestBaselineId",
                table: "gatewayrequest");

            migrationBuilder.DropColumn(
                name: "InitialLoadRequestCategory",
                table: "gatewayrequest");

            migrationBuilder.DropColumn(
                name: "InitialLoadRequestCategoryReason",
                table: "gatewayrequest");

            // This column is removed from the journal that the recreated procedure clears.
            migrationBuilder.DropColumn(
                name: "WorstInitialLoadCategory",
                table: "gatewayrequestsessionleveljournal");




            // The cleanup trigger on tableauview is dropped before its function, for the same
            // dependency reason as above.
            migrationBuilder.Sql(@"
DROP TRIGGER trg_tableauview_cleanup_gatewayrequestinitialloadrequesthistory on public.tableauview;
DROP FUNCTION public.cleanup_gatewayrequestinitialloadrequesthistory();
", suppressTransaction: false);

        }
    }
}
