using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(Seldavex.PowerTools.Server.Data.Postgres.PostgresMasterServiceDbContext))]
    [Migration("20220714163444_TableauProcessStatusHistory")]
    public partial class TableauProcessStatusHistory : Migration
    {
    }
}
