/*
 * Adds a required UTC insertion timestamp to the vizqlsession table and rebuilds the recursive
 * vizqlsessionroot view so every session row also carries its root session's insertion time. Up
 * adds the column before recreating the view, because the view's SQL selects that column. Down
 * drops the view first, since PostgreSQL refuses to drop a column a view depends on. It then drops
 * the column and recreates the view without the new field.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class Adding_InsertedAtTimeStampUtc_To_VizQLSession_Table_And_View : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The SQL default fills rows that already exist when the column is added, so the
            // non-null constraint holds; they all get the migration transaction's now() converted
            // to UTC.
            migrationBuilder.AddColumn<DateTime>(
                name: "InsertedAtTimeStampUtc",
                table: "vizqlsession",
                nullable: false,
                defaultValueSql: "now() at time zone 'utc'");

            // Drop and re-create the view to add new column
            migrationBuilder.Sql(@"drop view public.""vizqlsessionroot"";", false);
            // The anchor picks sessions with no parent and makes each its own root. The recursive
            // step attaches children of rows already found and copies the root's id and timestamps
            // down. Example: 1 has no parent, 2 has parent 1, 3 has parent 2; all three rows
            // report root 1 with session 1's end and insertion times. Sessions whose chain never
            // reaches a parentless row are left out.
            migrationBuilder.Sql(@"
                CREATE VIEW public.""vizqlsessionroot"" AS
                 WITH RECURSIVE rs AS(
                         SELECT vizqlsession.""Id"",
                            vizqlsession.""ParentVizQLSessionId"",
                            vizqlsession.""Id"" AS ""RootVizQLSessionId"",
                            vizqlsession.""EndTimestampUtc"" AS ""RootEndTimestampUtc"",
                            vizqlsession.""InsertedAtTimeStampUtc"" AS ""RootInsertedAtTimeStampUtc""
                           FROM vizqlsession
                          WHERE vizqlsession.""ParentVizQLSessionId"" IS NULL
                        UNION ALL
                         SELECT c.""Id"",
                            c.""ParentVizQLSessionId"",
                            p.""RootVizQLSessionId"",
                            p.""RootEndTimestampUtc"",
                            p.""RootInsertedAtTimeStampUtc""
                           FROM rs p
                             JOIN vizqlsession c ON p.""Id"" = c.""ParentVizQLSessionId""
                        )
                 SELECT rs.""Id"",
                    rs.""ParentVizQLSessionId"",
                    rs.""RootVizQLSessionId"",
                    rs.""RootEndTimestampUtc"",
                    rs.""RootInsertedAtTimeStampUtc""
                   FROM rs; ", false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drop and re-create the view without recent model updates
            migrationBuilder.Sql(@"drop view public.""vizqlsessionroot"";", false);

            migrationBuilder.DropColumn(
                name: "InsertedAtTimeStampUtc",
                table: "vizqlsession");

            // Rebuilds the view with only the root id and root end time, so it no longer
            // references the dropped column.
            migrationBuilder.Sql(@"
                CREATE VIEW public.""vizqlsessionroot"" AS
                 WITH RECURSIVE rs AS(
                         SELECT vizqlsession.""Id"",
                            vizqlsession.""ParentVizQLSessionId"",
                            vizqlsession.""Id"" AS ""RootVizQLSessionId"",
                            vizqlsession.""EndTimestampUtc"" AS ""RootEndTimestampUtc""
                           FROM vizqlsession
                          WHERE vizqlsession.""ParentVizQLSessionId"" IS NULL
                        UNION ALL
                         SELECT c.""Id"",
                            c.""ParentVizQLSessionId"",
                            p.""RootVizQLSessionId"",
                            p.""RootEndTimestampUtc""
                           FROM rs p
                             JOIN vizqlsession c ON p.""Id"" = c.""ParentVizQLSessionId""
                        )
                 SELECT rs.""Id"",
                    rs.""ParentVizQLSessionId"",
                    rs.""RootVizQLSessionId"",
                    rs.""RootEndTimestampUtc""
                   FROM rs;", false);
        }
    }
}
