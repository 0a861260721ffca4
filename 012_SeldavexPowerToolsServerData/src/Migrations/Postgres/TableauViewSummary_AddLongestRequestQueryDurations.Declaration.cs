using Seldavex.PowerTools.Server.Data.Postgres;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class TableauViewSummary_AddLongestRequestQueryDurations : Migration
    {
    }
}
