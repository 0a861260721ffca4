using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Seldavex.PowerTools.Server.Data.Postgres;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    [DbContext(typeof(PostgresMasterServiceDbContext))]
    [Migration("20220809164050_ExtractHealthMonitoringMilestoneThree")]
    public partial class ExtractHealthMonitoringMilestoneThree : Migration
    {
        public ExtractHealthMonitoringMilestoneThree()
        {
        }
    }
}
