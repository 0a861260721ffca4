#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    using Seldavex.PowerTools.Server.Data.Postgres;

    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220715172410_fixupserttableaubackgroundjobs")]
    public partial class fixupserttableaubackgroundjobs : Migration
    {
    }
}
