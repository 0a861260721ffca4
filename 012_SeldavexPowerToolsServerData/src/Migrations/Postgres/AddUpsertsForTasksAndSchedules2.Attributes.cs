using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NpgsqlTypes;
using Seldavex.PowerTools.Server.Data.Postgres;
namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220607192038_AddUpsertsForTasksAndSchedules")]
    public partial class AddUpsertsForTasksAndSchedules2 : Migration { }
}
