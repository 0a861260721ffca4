using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <inheritdoc />
    public partial class Concurrent_User_Chart_Optimization : Migration
    {
    }
}
