using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres;

[DbContext(typeof(PostgresMasterServiceDbContext))]
[Migration("20220728155024_ChangeMinuteIntervalToMatchTableauServerRepository")]
public partial class ChangeMinuteIntervalToMatchTableauServerRepository : Migration
{
}
