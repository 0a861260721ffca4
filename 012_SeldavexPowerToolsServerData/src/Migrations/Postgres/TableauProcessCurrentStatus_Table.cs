using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The processes' current status by server, type and port: the target model of TableauProcessUniqueIndex has the table tableauprocesscurrentstatus and no longer has Port and Status on tableauprocess (Add_TableauProcess_Index gives the process its Index in their place), but no migration made the move. The current statuses are carried over.
    /// </summary>
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20210205184152_TableauProcessCurrentStatus_Table")]
    public partial class TableauProcessCurrentStatus_Table : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "tableauprocesscurrentstatus",
                columns: table => new
                {
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    Type = table.Column<short>(type: "smallint", nullable: false),
                    Port = table.Column<long>(type: "bigint", nullable: false),
                    Status = table.Column<byte>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauprocesscurrentstatus", x => new { x.ServerId, x.Type, x.Port });
                    table.ForeignKey(
                        name: "FK_tableauprocesscurrentstatus_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.Sql(@"
insert into tableauprocesscurrentstatus (""ServerId"", ""Type"", ""Port"", ""Status"")
select distinct on (""ServerId"", ""Type"", ""Port"") ""ServerId"", ""Type"", ""Port"", ""Status""
from tableauprocess
order by ""ServerId"", ""Type"", ""Port"", ""Id"" desc;");

            migrationBuilder.DropColumn(name: "Port", table: "tableauprocess");
            migrationBuilder.DropColumn(name: "Status", table: "tableauprocess");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<int>(name: "Port", table: "tableauprocess", type: "integer", nullable: false, defaultValue: 0);
            migrationBuilder.AddColumn<byte>(name: "Status", table: "tableauprocess", type: "smallint", nullable: false, defaultValue: (byte)0);
            migrationBuilder.DropTable(name: "tableauprocesscurrentstatus");
        }
    }
}
