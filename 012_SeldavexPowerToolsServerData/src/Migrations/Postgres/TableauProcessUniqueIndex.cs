using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class TableauProcessUniqueIndex : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ServerId lookups still use the new index's leading column.
            migrationBuilder.DropIndex(name: "IX_tableauprocess_ServerId", table: "tableauprocess");
            // Creating the unique index fails if any server already holds two tableauprocess rows
            // with the same Type and Index, so such duplicates must be cleared first. Processes are
            // renumbered within their server and type rather than deleted, since other tables refer to them.
            migrationBuilder.Sql(@"
UPDATE public.tableauprocess p
    SET ""Index"" = n.rn - 1
    FROM (SELECT ""Id"", row_number() OVER (PARTITION BY ""ServerId"", ""Type"" ORDER BY ""Index"", ""Id"") AS rn
          FROM public.tableauprocess) n
    WHERE p.""Id"" = n.""Id"" AND p.""Index"" <> n.rn - 1;
CREATE UNIQUE INDEX ""IX_tableauprocess_ServerId_Type_Index""
    ON public.tableauprocess USING btree
    (""ServerId"", ""Type"", ""Index"")
    TABLESPACE pg_default;
");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down restores the plain, non-unique ServerId index.
            migrationBuilder.DropIndex(name: "IX_tableauprocess_ServerId_Type_Index", table: "tableauprocess");
            migrationBuilder.CreateIndex(name:"IX_tableauprocess_ServerId", table: "tableauprocess", column: "ServerId");
        }
    }
}
